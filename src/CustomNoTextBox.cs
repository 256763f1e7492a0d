/*
 * A WPF text box that selects all its text on focus, keeps the first mouse click from clearing
 * that selection, and tints its background while the pointer hovers. Typing or leaving resets the
 * background to one shared value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace WelvaVia
{
    public class CustomNoTextBox : TextBox
    {
        static CustomNoTextBox()
        {
            // Points default style lookup at a style keyed by this type rather than the TextBox
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomNoTextBox), new FrameworkPropertyMetadata(typeof(CustomNoTextBox)));
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);


            CustomNoTextBox textbox = (CustomNoTextBox)e.OriginalSource;

        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            CustomNoTextBox textbox = (CustomNoTextBox)e.OriginalSource;
            // Keyboard focus and the click handler below both land here, so every way into the box
            // selects the whole text.
            textbox.SelectAll();

        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // Once focused, clicks pass through to normal caret placement so the user can edit
            // inside the text.
            if (IsFocused)
            {
                return;
            }

            // Make sure the click doesn't deselect the box text

            e.Handled = true;

            CustomNoTextBox textbox = (CustomNoTextBox)e.Source;
            // Focusing here runs OnGotFocus, and its selection holds because the click was marked
            // handled.
            textbox.Focus();
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            CustomNoTextBox textbox = (CustomNoTextBox)e.OriginalSource;
            textbox.Background = CustomInputBox.ColorChange_Html("#ADD8E6");

        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            CustomNoTextBox textbox = (CustomNoTextBox)e.OriginalSource;
            textbox.Background = CustomInputBox.ColorChange_Html("#FFFFFF");
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            CustomNoTextBox textbox = (CustomNoTextBox)e.OriginalSource;
            // Typing while the pointer is still over the box drops the hover tint.
            textbox.Background = CustomInputBox.ColorChange_Html("#FFFFFF");

        }      
    }
}
