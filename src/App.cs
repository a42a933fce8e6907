using System.Windows;

namespace Transparent {
    public partial class App : Application {
    }
}
