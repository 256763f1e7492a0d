using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Data;

using System.Text.RegularExpressions;

using System.Windows.Documents.Serialization;
using Microsoft.Win32;
using System.IO;
using System.Windows.Threading;

namespace WelvaVia
{
    /// <summary>
    /// UserSD_Read.xaml の相互作用ロジック
    /// </summary>
    public partial class UserSD_Read : UserControl
    {
        /// <summary>
        /// Rows received from the device, one CSV line each. The save button refuses to write while
        /// this is empty, and both clearing the table and filling the grid empty it.
        /// </summary>
        public List<string> strReceiveData = new List<string>();
        public UserSD_Read()
        {
            InitializeComponent();

            ClearTable();

            logCondition.Resources = this.Resources;

            logFreeText_Setting.FreeText_lst.DataContext = MainWindow.m_CommonData.logFreeTextSettingData.set_1block;


        } // public UserSD_Read()

        /// <summary>
        /// Clears the grid through the clear button's handler with null arguments, so it also
        /// empties the received rows and the shared SDByte.
        /// </summary>
        public void reflesh()
        {
            // 1Block記録
            logCondition.reflesh();

            // テーブルクリア
            btnClear_Click(null, null);
        } // public void reflesh()

        public void reflesh_lang()
        {
            logCondition.reflesh_lang();
        } // public void reflesh_lang()

        /// <summary>
        /// テーブルクリア
        /// </summary>
        public void ClearTable()
        {
            // DataGrid作成
            DataTable dt = new DataTable();

            // 描画用
            List<MyDataModel> item = new List<MyDataModel>();

            // Fixed placeholder of 20 columns by 20 empty rows, so the grid keeps its shape before
            // any read.
            SDDataGrid.Columns.Clear();
            // 空列（20列）
            for (int iCnt = 0; iCnt < 20;iCnt++)
            {
                // Each column binds to one index of the row's Data array; an index past a shorter
                // array shows as an empty cell.
                SDDataGrid.Columns.Add(new DataGridTextColumn { Header = "Data", Binding = new Binding("Data[" + iCnt + "]") });
            } // for (int iCnt = 0; iCnt < 20; iCnt++)

            // 空行（20行）による下駄
            for (int iCnt = 0; iCnt < 20;iCnt++)
            {
                item.Add(new MyDataModel { Data = new string[20] });
            } // for (int iCnt = 0; iCnt < 20; iCnt++)

            // 描画
            SDDataGrid.ItemsSource = item;

            // 読込データをクリア
            MainWindow.m_CommonData.SDByte = "";

        } // public void ClearTable()

        /// <summary>
        /// ObservableCollection → DataGrid変換
        /// </summary>
        /// <param name="coll"></param>
        public void CollectionToDataTable(ObservableCollection<string[]> coll)
        {
            // Sort descriptions from an earlier sort are dropped so they don't act on the new
            // columns.
            SDDataGrid.Items.SortDescriptions.Clear();

            List<MyDataModel> item = new List<MyDataModel>();
            SDDataGrid.Columns.Clear();

            int iMaxLen = 0;
            // The column count is the length of the longest row, so ragged rows all fit. For rows
            // of 3, 7 and 5 fields this gives 7 columns. An empty collection gives no columns and
            // no rows.
            for (int iCnt = 0; iCnt < coll.Count; iCnt++)
            {
                if (iMaxLen < coll[iCnt].Length)
                {
                    iMaxLen = coll[iCnt].Length;
                } // if (iMaxLen < coll[iCnt].Length)
            } // for (int iCnt = 0; iCnt < coll.Count; iCnt++)

            for (int iCnt = 0; iCnt < iMaxLen; iCnt++)
            {
                SDDataGrid.Columns.Add(new DataGridTextColumn { Header = "Data", Binding = new Binding("Data[" + iCnt + "]") });
            } // for (int iCnt = 0; iCnt < iMaxLen; iCnt++)
            for (int iCnt = 0; iCnt < coll.Count; iCnt++)
            {
                item.Add(new MyDataModel { Data = coll[iCnt] });
            } // for (int iCnt = 0; iCnt < coll.Count; iCnt++)

            // The received rows are cleared right after display, so CSV saving sees only lines
            // added to strReceiveData after this call.
            SDDataGrid.ItemsSource = item;

            // 受信データをクリア
            strReceiveData.Clear();
        } // public void CollectionToDataTable(ObservableCollection<string[]> coll)

        /// <summary>
        /// 保存ボタン選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            // リストなし
            if(strReceiveData.Count == 0)
            {
                MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, this.FindResource("読込みデータがありません。").ToString());

                // 終了
                return;
            } // if(strReceiveData.Count == 0)

            // CSV保存
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // The default name is a timestamp down to milliseconds, so repeated saves suggest
            // distinct names.
            dialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".csv";
            dialog.Filter = "CSV File(*.csv)|*.csv";
            if (dialog.ShowDialog() == true)
            {
                //ファイルへ出力
                WriteCsv(dialog.FileName, strReceiveData);

                MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.none, this.FindResource("保存を完了しました。").ToString());
            }

        } // private void btnSave_Click(object sender, MouseButtonEventArgs e)

        /// <summary>
        /// CSV書き込み
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="lines"></param>
        /// <param name="append"></param>
        /// <param name="encode"></param>
        private void WriteCsv(string filename, IEnumerable<string> lines, bool append = false, string encode = "shift-jis")
        {
            // With append false an existing file is overwritten. The file is written in shift-jis
            // unless another encoding name is passed.
            using (var sw = new StreamWriter(filename, append, Encoding.GetEncoding(encode)))
            {
                foreach (var line in lines)
                {
                    sw.WriteLine(line);
                }
            }
        } // private void WriteCsv(string filename, IEnumerable<string> lines, bool append = false, string encode = "shift-jis")

        /// <summary>
        /// クリアボタン選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, MouseButtonEventArgs e)
        {
            // 受信データ初期化
            strReceiveData.Clear();

            // テーブルクリア
            ClearTable();

        } // private void btnClear_Click(object sender, MouseButtonEventArgs e)

        /// <summary>
        /// データ読み込み
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, MouseButtonEventArgs e)
        {
            // NO指定判定
            ReadNo re = new ReadNo();

            // When the check box is off, No1 and No2 stay 0 and Ena is false, so the range below
            // is neither checked nor used.
            re.Ena = chkSelect.IsChecked.Value;
            if(re.Ena == true)
            {
                // 読込みNo.設定エラー
                if (txtNo1.Text == "0")
                {
                    // Record numbers start at 1, so a typed 0 is raised to 1. A value like "00" is
                    // not caught here.
                    txtNo1.Text = "1";
                } // if (txtNo1.Text == "0")

                // 数値確認(1)
                int iNo1 = 0;
                // With No.2 left empty, a single record is read (No2 = No1). Otherwise No.2 must
                // be at least No.1, and an equal pair is allowed.
                int iNo2 = 0;

                // Input filtering allows digits only, but a value too large for int, or an empty
                // box, still fails to parse here.
                if (int.TryParse(txtNo1.Text, out iNo1) == false)
                {
                    MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, this.FindResource("読み込みNo.1の設定を確認してください。").ToString());

                    return;
                } // if(int.TryParse(txtNo1.Text, out iNo1) == false)

                // 記録開始終了設定
                if(txtNo2.Text != "")
                {
                    // 数値確認(2)
                    if (int.TryParse(txtNo2.Text, out iNo2) == false)
                    {
                        MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, this.FindResource("読み込みNo.2の設定を確認してください。").ToString());

                        return;
                    } // if (int.TryParse(txtNo2.Text, out iNo2) == false)

                    // 記録開始終了設定正常性チェック
                    if (iNo1 > iNo2)
                    {
                        MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, this.FindResource("読み込みNo.2がNo.1よりも大きくなるよう設定してください。").ToString());

                        return;
                    } // if(iNo1 > iNo2)
                }
                else
                {
                    // No.2の書き込みがない
                    iNo2 = iNo1;
                } // if(txtNo2.Text != "")

                // 格納
                re.No1 = iNo1;
                re.No2 = iNo2;
            } // if(re.Ena == true)

            // 選択しているWindowを取得
            MainWindow mWin = (MainWindow)Window.GetWindow(this);

            // ステータスバー表示をリセット
            MainWindow.m_CommonData.StatusBarMsg = "";

            // 別スレッドにて動作(UI用)
            var task = new Task(() =>
            {
                // SDデータ読込み
                mWin.SDdata_Read_All(this, re);
            });
            // The read runs off the UI thread, so SDdata_Read_All is handed this control and the
            // range to report back to.
            task.Start();

        } // private void btnRead_Click(object sender, MouseButtonEventArgs e)

        /// <summary>
        /// 表示用容量文字列生成
        /// </summary>
        /// <param name="size"></param>
        /// <param name="scale"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public static String ToReadableSize(double size, int scale = 0, int standard = 1024)
        {
            // Divides by the base until the value fits or GB is reached. With the default base,
            // 1536 gives "1.5 KB" and 1024 stays "1024 byte" because the test is <=. A size of 0
            // prints "0 byte", since the ".##" format would give an empty number.
            var units = new[] { "byte", "KB", "MB", "GB" };
            //全単位を精査し終えた or sizeが基準以下になったら終了
            if (scale == units.Length - 1 || size <= standard)
            {
                if (size == 0)
                    return 0 + " " + units[scale];
                else
                    return size.ToString(".##") + " " + units[scale];
            }
            // Each step moves up one unit, so the recursion runs at most three times.
            return ToReadableSize(size / standard, scale + 1, standard);
        } // public static String ToReadableSize(double size, int scale = 0, int standard = 1024)

        private void Button_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void btnDelete_Click(object sender, MouseButtonEventArgs e)
        {
            // 選択しているWindowを取得
            MainWindow mWin = (MainWindow)Window.GetWindow(this);

            // データ削除
            mWin.SDdata_Delete();
        } // private void btnDelete_Click(object sender, MouseButtonEventArgs e)

        private void btnTest_Click(object sender, MouseButtonEventArgs e)
        {
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Blocks any typed text that is not all digits. This doesn't cover pasted text.
            e.Handled = !new Regex("^[0-9]+$").IsMatch(e.Text);
        }

        /// <summary>
        /// MessageBoxEx表示
        /// </summary>
        /// <param name="OKCancel"></param>
        /// <param name="Err"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool MessageBox_Ex_Window(int OKCancel, int Err, string str)
        {
            bool Result_YesNo = false;
            // Shows the box modally, owned by this control's window, with this control's resources
            // so localized strings resolve. It returns the box's takeout value.
            MessageBoxEX MsgBox = new MessageBoxEX(new MessageBoxEX.Message_class() { OKCancel_Type = OKCancel, Err_Type = Err, Message = str });
            MsgBox.Resources = this.Resources;

            MsgBox.Owner = Window.GetWindow(this);
            MsgBox.ShowDialog();
            if (MsgBox.takeout == false)
            {
                Result_YesNo = false; // Error, Warning  ::: No
            }
            else
            {
                Result_YesNo = true; // Information, Question   ::: Yes
            }
            return Result_YesNo;
        }


        /// <summary>
        /// Read range passed to the device read. Ena selects a record range from No1 to No2, both
        /// inclusive.
        /// </summary>
        public class ReadNo
        {
            public bool Ena { get; set; }
            public int No1 { get; set; }
            public int No2 { get; set; }    
        } // public class ReadNo

        /// <summary>
        /// One grid row. Columns bind to Data by index.
        /// </summary>
        public class MyDataModel
        {
            public string[] Data { get; set; }
        } // public class MyDataModel

        private void txtNo1_KeyDown(object sender, KeyEventArgs e)
        {
            // Key.Returnがパースされた場合
            if (e.Key == Key.Return)
            {
                // エンター押下をタブへ変更
                KeyEventArgs ke = new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, Key.Tab);
                // Re-injects Enter as a Tab key press, so focus moves on from No.1 the way Tab
                // would.
                ke.RoutedEvent = Keyboard.KeyDownEvent;
                InputManager.Current.ProcessInput(ke);
            } // if (e.Key == Key.Return)
        } // private void txtNo1_KeyDown(object sender, KeyEventArgs e)

        private void txtNo2_KeyDown(object sender, KeyEventArgs e)
        {
            // Key.Returnがパースされた場合
            if (e.Key == Key.Return)            
            {
                // 読込みボタン動作をエミュ
                btnRead_Click(null, null);
            } // if (e.Key == Key.Return)
        } // private void txtNo2_KeyDown(object sender, KeyEventArgs e)
    } // public partial class UserSD_Read : UserControl
} // namespace WelvaVia
