/*
 * A radio button that takes its look from its own default style and carries one brush that can be
 * read or replaced under either of two names.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WelvaVia
{
    public class FlatButton: RadioButton
    {
        /// <summary>
        /// Reading or setting this property reads or replaces the public SolidColorBrush field
        /// below.
        /// </summary>
        public System.Windows.Media.SolidColorBrush b_Checked
        {
            get { return this.SolidColorBrush; }
            set { this.SolidColorBrush = value; }
        }
        public System.Windows.Media.SolidColorBrush SolidColorBrush = new System.Windows.Media.SolidColorBrush();

        static FlatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FlatButton),
                new FrameworkPropertyMetadata(typeof(FlatButton)));
        }

    }
}
