using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// Drag grip at the left of a program row. The flag list starts a drag only when the press
    /// lands on this element itself (MainWindow checks e.OriginalSource), so it has no children
    /// and always a background, which makes it the hit-test target.
    /// </summary>
    public class DragBorder : Border
    {
        public DragBorder()
        {
            Width = 8;
            Background = Brushes.Gray;
            Cursor = Cursors.SizeAll;
            VerticalAlignment = VerticalAlignment.Stretch;
        }
    }
}
