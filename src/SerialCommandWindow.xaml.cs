/*
 * Builds a command string of limited length from clicked character buttons, keeping the raw text
 * in _SendCommand and an insertion index in _CursolNo that every edit reads and moves. The
 * constructor fills the character lists from the tables in Common and wires every button to one
 * insert handler. Backspace, clear, the cursor buttons and the arrow keys change the buffer or the
 * index, and each change ends in TextChange. OK publishes the buffer through the SendCommand
 * dependency property and Cancel sets it to null, so a caller reads that property after the window
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// SerialCommandWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SerialCommandWindow : Window
    {
        /// <summary>
        /// Insertion index into the raw buffer, kept between 0 and _SendCommand.Length.
        /// </summary>
        private int _CursolNo;
        /// <summary>
        /// Upper limit on the buffer length, so a Max of 0 blocks all input.
        /// </summary>
        private int _Maxnum;
        public string SendCommand
        {
            get { return (string)GetValue(SendCommandProperty); }

            set { SetValue(SendCommandProperty, value); }
        }
        /// <summary>
        /// Holds the result after closing: the buffer on OK, null on Cancel.
        /// </summary>
        public static readonly DependencyProperty SendCommandProperty = DependencyProperty.Register("SendCommand", typeof(string), typeof(SerialCommandWindow));
        /// <summary>
        /// Working buffer; SendCommand is only set from it when OK is pressed.
        /// </summary>
        private string _SendCommand = "";
        /// <summary>
        /// Kind 1 hides the numeric codes and keeps only the &lt;HT&gt;, &lt;CR&gt; and &lt;LF&gt;
        /// control characters, and any nonzero Kind collapses AtnerGrid to zero width.
        /// </summary>
        public SerialCommandWindow(string _Com, int Max, int Kind)
        {
            InitializeComponent();
            this.Resources = Common.main.Resources;
            _SendCommand = _Com;
            // Example: an initial command "AB" puts the cursor at 2, after the last character.
            _CursolNo = _Com.Length;

            TextChange();

            MaxNum.Text = Max.ToString();
            _Maxnum = Max;
            // Each label table and byte table match by index; Code is the inserted character,
            // Text1 the label and Text2 the decimal value.
            for (int i = 0; i < Common.D_ASCII_CONTROL_CHARACTOR.Count(); i++)
            {
                CommandButton ltb = new CommandButton();
                ltb.Code = Convert.ToChar(Common.D_ASCII_CONTROL_CHARACTOR_byte[i]);
                ltb.Text1 = Common.D_ASCII_CONTROL_CHARACTOR[i];
                ltb.Text2 = Common.D_ASCII_CONTROL_CHARACTOR_byte[i].ToString();
                if (Kind == 1)
                {
                    ltb.Text2 = "";
                    // With Kind 1 every other control character is skipped and gets no button.
                    if (Common.D_ASCII_CONTROL_CHARACTOR[i] != "<HT>" && Common.D_ASCII_CONTROL_CHARACTOR[i] != "<CR>" && Common.D_ASCII_CONTROL_CHARACTOR[i] != "<LF>")
                    {
                        continue;
                    }
                }
                ltb.Click += new RoutedEventHandler(Button_Click1);
                Cchar_ListBox.Items.Add(ltb);
            }

            for (int i = 0; i < Common.D_ASCII_SYMBOL_CHARACTOR.Count(); i++)
            {
                CommandButton ltb = new CommandButton();
                ltb.Code = Convert.ToChar(Common.D_ASCII_SYMBOL_CHARACTOR_byte[i]);
                ltb.Text1 = Common.D_ASCII_SYMBOL_CHARACTOR[i];
                ltb.Text2 = Common.D_ASCII_SYMBOL_CHARACTOR_byte[i].ToString();
                if (Kind == 1)
                {
                    ltb.Text2 = "";
                }
                ltb.Click += new RoutedEventHandler(Button_Click1);
                Symbol_ListBox.Items.Add(ltb);
            }

            for (int i = 0; i < Common.D_ASCII_NUMBER_CHARACTOR.Count(); i++)
            {
                CommandButton ltb = new CommandButton();
                ltb.Code = Convert.ToChar(Common.D_ASCII_NUMBER_CHARACTOR_byte[i]);
                ltb.Text1 = Common.D_ASCII_NUMBER_CHARACTOR[i];
                ltb.Text2 = Common.D_ASCII_NUMBER_CHARACTOR_byte[i].ToString();
                if (Kind == 1)
                {
                    ltb.Text2 = "";
                }
                ltb.Click += new RoutedEventHandler(Button_Click1);
                Number_ListBox.Items.Add(ltb);
            }

            for (int i = 0; i < Common.D_ASCII_U_ALPHA_CHARACTOR.Count(); i++)
            {
                CommandButton ltb = new CommandButton();
                ltb.Code = Convert.ToChar(Common.D_ASCII_U_ALPHA_CHARACTOR_byte[i]);
                ltb.Text1 = Common.D_ASCII_U_ALPHA_CHARACTOR[i];
                ltb.Text2 = Common.D_ASCII_U_ALPHA_CHARACTOR_byte[i].ToString();
                if (Kind == 1)
                {
                    ltb.Text2 = "";
                }
                ltb.Click += new RoutedEventHandler(Button_Click1);
                UAlpha_ListBox.Items.Add(ltb);
            }
            for (int i = 0; i < Common.D_ASCII_L_ALPHA_CHARACTOR.Count(); i++)
            {
                CommandButton ltb = new CommandButton();
                ltb.Code = Convert.ToChar(Common.D_ASCII_L_ALPHA_CHARACTOR_byte[i]);
                ltb.Text1 = Common.D_ASCII_L_ALPHA_CHARACTOR[i];
                ltb.Text2 = Common.D_ASCII_L_ALPHA_CHARACTOR_byte[i].ToString();
                if (Kind == 1)
                {
                    ltb.Text2 = "";
                }
                ltb.Click += new RoutedEventHandler(Button_Click1);
                LAlpha_ListBox.Items.Add(ltb);
            }

            // Unlike the other lists, this one ignores Kind, so its byte values always show.
            for (int i = 0; i < Common.D_ASCII_Ather_CHARACTOR.Count(); i++)
            {
                CommandButton ltb = new CommandButton();
                ltb.Code = Convert.ToChar(Common.D_ASCII_Ather_CHARACTOR_byte[i]);
                ltb.Text1 = Common.D_ASCII_Ather_CHARACTOR[i];
                ltb.Text2 = Common.D_ASCII_Ather_CHARACTOR_byte[i].ToString();
                ltb.Click += new RoutedEventHandler(Button_Click1);
                Ather_ListBox.Items.Add(ltb);
            }
            if (Kind != 0)
            {
                AtnerGrid.Width = new GridLength(0);
            }
        }
        /// <summary>
        /// Shared handler for every character button: inserts that button's Code at the cursor and
        /// moves the cursor past it. Example: buffer "AC" with cursor 1, clicking B gives "ABC"
        /// with cursor 2.
        /// </summary>
        private void Button_Click1(object sender, RoutedEventArgs e)
        {
            // A full buffer ignores the click rather than truncating.
            if (_SendCommand.Length < _Maxnum)
            {
                _SendCommand = _SendCommand.Insert(_CursolNo, (((CommandButton)sender).Code).ToString());
                if (_CursolNo <= _SendCommand.Length)
                    _CursolNo++;
                TextChange();
            }
        }
        /// <summary>
        /// BACKSPACEボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Deletes the character before the cursor, and does nothing at cursor 0. Example:
            // "ABC" with cursor 2 becomes "AC" with cursor 1.
            if (_SendCommand.Length > 0)
            {
                if (_CursolNo > 0)
                {
                    _SendCommand = _SendCommand.Remove(_CursolNo - 1, 1);
                    _CursolNo--;
                    TextChange();
                }
            }
        }
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            //入力コマンドの値を返値にして当画面を閉じる。
            SendCommand = _SendCommand;
            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            //戻値をnullにして当画面を閉じる
            SendCommand = null;
            this.Close();
        }

        /// <summary>
        /// Empties the buffer and puts the cursor back at the start.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            _SendCommand = "";
            _CursolNo = 0;
            TextChange();
        }
        /// <summary>
        /// Redraws the text box and count from the buffer and restores the caret; every edit calls
        /// it, since the box is never edited directly.
        /// </summary>
        private void TextChange()
        {
            txtCommand.Text = Common.AsciiToStrConv(_SendCommand);
            txtCount.Text = _SendCommand.Length.ToString();
            txtCommand.Focus();
            // The caret goes after the converted prefix rather than at the raw index, so it
            // follows the displayed text.
            string txtselectstart = Common.AsciiToStrConv(_SendCommand.Substring(0, _CursolNo));

            txtCommand.SelectionStart = txtselectstart.Length;
        }
        private void txtCommand_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marks every key as handled, so typing never changes the box; only Left and Right
            // move the cursor, clamped to the buffer.
            e.Handled = true;
            if (e.Key == Key.Right)
            {
                if (_CursolNo < _SendCommand.Length)
                {
                    _CursolNo++;
                }
                TextChange();
            }
            else if (e.Key == Key.Left)
            {
                if (_CursolNo > 0)
                {
                    _CursolNo--;
                }
                TextChange();
            }
        }
        private void txtCommand_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Swallows mouse presses so a click cannot move the caret away from _CursolNo.
            e.Handled = true;
        }



        /// <summary>
        /// On-screen left button, same as the Left key.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_CursolNo > 0)
            {
                _CursolNo--;
            }
            TextChange();
        }

        /// <summary>
        /// On-screen right button, same as the Right key.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            if (_CursolNo < _SendCommand.Length)
            {
                _CursolNo++;
            }
            TextChange();
        }

        private void txtCommand_SelectionChanged(object sender, RoutedEventArgs e)
        {

        }
    }
}
