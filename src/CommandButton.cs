using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// Key of the serial command keyboard: Text1 is the key caption (e.g. "&lt;CR&gt;"), Text2 the
    /// character code under it, and Code the character the key inserts.
    /// </summary>
    public class CommandButton : Button
    {
        /// <summary>
        /// The defaults are empty strings, so an unset caption or code line shows blank rather than
        /// null.
        /// </summary>
        public static readonly DependencyProperty Text1Property =
            DependencyProperty.Register("Text1", typeof(string), typeof(CommandButton), new PropertyMetadata(""));
        public string Text1
        {
            get { return (string)GetValue(Text1Property); }
            set { SetValue(Text1Property, value); }
        }

        public static readonly DependencyProperty Text2Property =
            DependencyProperty.Register("Text2", typeof(string), typeof(CommandButton), new PropertyMetadata(""));
        public string Text2
        {
            get { return (string)GetValue(Text2Property); }
            set { SetValue(Text2Property, value); }
        }

        /// <summary>
        /// 押したときに入力する文字
        /// </summary>
        public char Code { get; set; }

        public CommandButton()
        {
            // Both text lines bind with Source = this, so they follow Text1 and Text2 whatever the
            // DataContext is. Assigning Content anywhere else replaces this two-line layout.
            StackPanel panel = new StackPanel();
            TextBlock caption = new TextBlock() { HorizontalAlignment = HorizontalAlignment.Center };
            caption.SetBinding(TextBlock.TextProperty, new Binding("Text1") { Source = this });
            // The code line is drawn at size 9 under the caption.
            TextBlock code = new TextBlock() { HorizontalAlignment = HorizontalAlignment.Center, FontSize = 9 };
            code.SetBinding(TextBlock.TextProperty, new Binding("Text2") { Source = this });
            panel.Children.Add(caption);
            panel.Children.Add(code);
            Content = panel;
            MinWidth = 40;
            Margin = new Thickness(1);
        }
    }
}
