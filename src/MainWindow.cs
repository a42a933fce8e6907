/*
 * Draws a grid of gray lines over the window. The start method clears the grid panel, rereads four
 * settings from text boxes, and adds one rectangle for each vertical and each horizontal line,
 * positioned by its margin. It runs once at construction and again when OK is pressed, which also
 * hides the settings panel; Edit shows that panel again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Text.RegularExpressions;

namespace Transparent {
    public partial class MainWindow : Window {
        /// <summary>
        /// Current settings; each keeps its last accepted value when its box holds unparsable or
        /// too-small text.
        /// </summary>
        private int horizontalStep = 10;
        private int verticalStep = 10;
        private int thickness = 1;
        private int count = 1000;

        public MainWindow() {
            // This must run before start, which reads the named boxes and the grid.
            InitializeComponent();
            start();
        }

        private void close_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void box_KeyDown(object sender, KeyEventArgs e) {
        }

        private void box_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            // Marks the input handled, so it is dropped, when any non-digit appears; this also
            // drops minus signs.
            e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
        }

        private void ok_Click(object sender, RoutedEventArgs e) {
            start();
            setting.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Returns the parsed value only when it is at least min; otherwise it returns current. For
        /// example, "0" with min 1, or a number too large for int, keeps current.
        /// </summary>
        private static int readValue(TextBox box, int current, int min) {
            int value;
            if (int.TryParse(box.Text, out value) && value >= min)
                return value;
            return current;
        }

        private void start() {
            grid.Children.Clear();
            // Passing int.MinValue as min accepts any integer that parses.
            count = readValue(countBox, count, int.MinValue);
            thickness = readValue(thicknessBox, thickness, int.MinValue);
            // A minimum of 1 keeps the loops below always advancing.
            horizontalStep = readValue(horizontalStepBox, horizontalStep, 1);
            verticalStep = readValue(verticalStepBox, verticalStep, 1);
            // Draws one vertical line at x = 1, 1+step, … while x ≤ count × step, so count lines,
            // but stops at the screen's edge, as lines past it are never seen; long keeps
            // count × step from overflowing.
            for (long i = 1; i <= System.Math.Min((long)count * horizontalStep, SystemParameters.VirtualScreenWidth); i += horizontalStep) {
                // With no width and left alignment, the rectangle narrows to its stroke and shows
                // as a full-height line at x = i.
                var r = new Rectangle();
                r.StrokeThickness = thickness;
                r.Stroke = Brushes.Gray;
                r.HorizontalAlignment = HorizontalAlignment.Left;
                r.Margin = new Thickness(i, 0, 0, 0);
                grid.Children.Add(r);
            }
            // For example, count 1000 and step 10 bound y by the smaller of 10000 and the screen
            // height.
            for (long i = 1; i <= System.Math.Min((long)count * verticalStep, SystemParameters.VirtualScreenHeight); i += verticalStep) {
                var r = new Rectangle();
                r.StrokeThickness = thickness;
                r.Stroke = Brushes.Gray;
                r.VerticalAlignment = VerticalAlignment.Top;
                r.Margin = new Thickness(0, i, 0, 0);
                grid.Children.Add(r);
            }
        }

        private void edit_Click(object sender, RoutedEventArgs e) {
            setting.Visibility = Visibility.Visible;
        }
    }
}
