/*
 * A templated text field bound through the Text property, with an index and a SimOperation
 * reference attached. Typing is filtered to ASCII letters, digits, space and a fixed set of
 * symbols. On losing focus, the whole text is checked against the same set and a 50-character
 * limit; any failure shows a message and clears the text before the binding source is updated.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// Sim_Ope_Text.xaml の相互作用ロジック
    /// </summary>
    public class Sim_Ope_Text : Control
    {
        // コンストラクタ
        public Sim_Ope_Text()
        {
        }

        // デバイス系の列挙型
        public enum Sim_Ope_Text_Type
        {
            Master,  // マスタ
            TP,      // TP
            Ether,   // Ether
        }

        /// <summary>
        /// The property is registered under the name "Text", so bindings and styles use "Text" even
        /// though the field has a different name.
        /// </summary>
        public static readonly DependencyProperty ContentLabelProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(Sim_Ope_Text));

        public string Text
        {
            get
            {
                return (string)GetValue(ContentLabelProperty);
            }
            set
            {
                SetValue(ContentLabelProperty, value);
            }
        }

        // オペレーションデータ上のインデックス番号
        private int _Index;

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        
        public static readonly DependencyProperty ItemTypeProperty =
            DependencyProperty.Register("ItemType", typeof(int), typeof(Sim_Ope_Text));

        public int ItemType
        {
            get
            {
                return (int)GetValue(ItemTypeProperty);
            }
            set
            {
                SetValue(ItemTypeProperty, value);
            }
        }

        private SimOperation _simOperation;
        public SimOperation simOperation { get { return _simOperation; } set { _simOperation = value; } }

        static Sim_Ope_Text()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Sim_Ope_Text),
                 new FrameworkPropertyMetadata(typeof(Sim_Ope_Text)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain a TextBox named "テキスト"; otherwise the cast gives null and
            // the next line throws.
            TextBox textbox = this.GetTemplateChild("テキスト") as TextBox;
            textbox.PreviewTextInput += new TextCompositionEventHandler(textBoxPrice_PreviewTextInput);
            textbox.LostFocus += Text_LostFocus;

            // ItemType has no registered default, so it is 0 unless set, and an unset control is
            // therefore read-only.
            if (ItemType == 0)   //Itemの種類が0の時 //Item数が10の時の#通番に編集不可をさせるため
            {
                textbox.IsEnabled = false;
            }
        }

        /// <summary>
        /// Setting Handled to true drops the typed chunk, so text with any character outside the
        /// class is never inserted.
        /// </summary>
        private void textBoxPrice_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 半角英数字入力のみ・記号入力可//%#&'()[=~|@`{]}:;./\_-!?^+*<>, スペース
            e.Handled = !(new System.Text.RegularExpressions.Regex("^[0-9a-zA-Z%#&'()=~|@`\\{}:;.\\\\,\\][>< _^!-/+$*?]+$"))
            .IsMatch(e.Text);
        }

        /// <summary>
        /// Text that got past the keystroke filter is rechecked here as a whole.
        /// </summary>
        private void Text_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = (TextBox)sender;

            //テキストが空のケースに対応
            if (textbox.Text != "")
            {
                //入力範囲の文字以外を除去
                bool isMatch = (new System.Text.RegularExpressions.Regex("^[0-9a-zA-Z%#&'()=~|@`\\{}:;.\\\\,\\][ ><_^!-/+$*?]+$")).IsMatch(textbox.Text);
                // A failed match clears the text, so the length check below then sees 0 characters
                // and stays silent.
                if (!isMatch)
                {
                    Common.main.MessageBox_Ex_Window(0, 0, FindResource("範囲外の文字が入力されています。").ToString());
                    textbox.Text = "";
                }

                // For example, 51 allowed characters show the length message and leave the box
                // empty, while exactly 50 pass.
                if (textbox.Text.Length > 50)
                {
                    Common.main.MessageBox_Ex_Window(0, 0, FindResource("文字数が多いです。").ToString());
                    textbox.Text = "";
                }
                // The binding took the typed text before this check; hand on what is left
                textbox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
        }
    }
}
