/*
 * A pencil icon control that hides itself on rows whose label contains one of several resource
 * texts. On mouse-up it passes itself to the enclosing window's PicPencil_MouseDown, if that
 * window is one of five known window types. The row label comes from the nearest CustomSelectlist
 * ancestor, or otherwise from a CustomBookmarklist ancestor, so the template must sit inside one
 * of them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    public class Pen : Control
    {
        static Pen()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Pen),
                new FrameworkPropertyMetadata(typeof(Pen)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // ペンの処理
            this.MouseUp += PicPencil_MouseUp;

            // The nearest CustomSelectlist ancestor is tried first; when there is none, a
            // CustomBookmarklist ancestor must exist, or reading its label fails.
            CustomSelectlist csl = VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(this);
            string text = "";
            if (csl == null)
            {
                //CBLの場合
                text = VisualTreeHelperWrapper.FindAncestor<CustomBookmarklist>(this).LabelContent.ToString();
            }
            else
            {
                text = csl.ContentLabel.ToString();
            }


            // Each key is resolved with FindResource, which throws if the key is missing, and the
            // label is matched by substring. For example, any label that merely contains the
            // resolved "Log" text hides the pencil.
            if ((text.Contains(this.FindResource("次のﾌｧﾝｸｼｮﾝ").ToString()))         ||
                (text.Contains(this.FindResource("Barcode").ToString()))             ||
                (text.Contains(this.FindResource("SeriErr").ToString()))             ||
                (text.Contains(this.FindResource("-").ToString()))                   ||
                (text.Contains(this.FindResource("RUN").ToString()))                 ||
                (text.Contains(this.FindResource("時間").ToString()))                ||
                (text.Contains(this.FindResource("Log").ToString()))
                )
            {
                
                // Hidden keeps the pencil's layout space, so the row's columns stay aligned.
                this.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The window type name must match exactly, so subclasses and other windows ignore the
        /// click.
        /// </summary>
        private void PicPencil_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The owning window is found by walking up from the clicked pen.
            Window win = VisualTreeHelperWrapper.FindAncestor<Window>((Pen)sender);

            // If the window matches none of the five names, the click does nothing.
            if (win.GetType().Name == "SelItemWindow2")
            {
                ((SelItemWindow2)win).PicPencil_MouseDown((Pen)sender);
            }
            else if (win.GetType().Name == "SelItemWindow_off")
            {
                ((SelItemWindow_off)win).PicPencil_MouseDown((Pen)sender);
            }
            else if (win.GetType().Name == "SelItemLogWindow")
            {
                ((SelItemLogWindow)win).PicPencil_MouseDown((Pen)sender);
            }
            else if (win.GetType().Name == "SelItemWindow_All")
            {
                ((SelItemWindow_All)win).PicPencil_MouseDown((Pen)sender);
            }
            else if (win.GetType().Name == "SelItemWindow_Memo")
            {
                ((SelItemWindow_Memo)win).PicPencil_MouseDown((Pen)sender);
            }
        }
    }
}
