/*
 * Dialog that collects a maker, kind and model for a serial machine entry in temp, which is the
 * window's DataContext. OK requires all three fields and then checks them against the machine XML
 * in the per-user application data folder, copying that file from the current directory first if
 * it is missing. If an entry with the same three values exists, the user is asked whether to
 * overwrite it. RetData is set only on acceptance and m_Update only on a confirmed overwrite, and
 * the caller reads both after the dialog closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace WelvaVia.Forms
{
    /// <summary>
    /// SerialMachineExport.xaml の相互作用ロジック
    /// </summary>
    public partial class SerialMachineExport : Window
    {
        /// <summary>
        /// All three fields start as empty strings, so the emptiness check in BtnOK_Click compares
        /// against "" without a null check.
        /// </summary>
        [Serializable]
        public class MachineClass
        {
            #region メーカー
            string _Maker = "";
            public string Maker
            {
                set { _Maker = value; }
                get { return _Maker; }
            }
            #endregion

            #region 種別
            string _Kind = "";
            public string Kind
            {
                set { _Kind = value; }
                get { return _Kind; }
            }
            #endregion

            #region 機器名
            string _Model = "";
            public string Model
            {
                set { _Model = value; }
                get { return _Model; }
            }
            #endregion

            /// <summary>
            /// 名前を変える階層（Func_Serial_set_MachinSelect_Window の Flag: 0 メーカー, 1 種別, 2 機器名）
            /// </summary>
            public enum Change_Class_Type
            {
                Maker = 0,
                Kind = 1,
                Model = 2,
            }
        }

        /// <summary>
        /// Stays null unless OK passes both checks, which lets the caller tell acceptance from
        /// cancel.
        /// </summary>
        public MachineClass RetData = null;                     // 戻り値
        public bool m_Update = false;

        public MachineClass temp = new MachineClass();

        public SerialMachineExport()
        {
            InitializeComponent();
            // The dialog edits temp in place, and on success RetData points to this same object.
            this.DataContext = temp;
            txtMaker.Focus();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty field shows a message and leaves the dialog open.
            if (temp.Kind != "" && temp.Maker != "" && temp.Model != "")
            {
                // A declined overwrite makes xmlCheck return false, so the dialog stays open for
                // edits.
                if (xmlCheck())
                {
                    RetData = temp;
                    this.Close();     
                }
            }
            else
            {
                Common.main.MessageBox_Ex_Window((int)Message_Icon.Information,0, FindResource("すべての項目を入力してください。").ToString());
            }
            
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void txtMaker_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enterキーが押されていたら、Tabキーを押したことにする
                KeyEventArgs ev2 = new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, Key.Tab);
                ev2.RoutedEvent = Keyboard.KeyDownEvent;

                // Feeds a synthetic Tab through the input pipeline so that Enter moves focus like
                // Tab; the original Enter event is not marked handled.
                InputManager.Current.ProcessInput(ev2);
            }
        }

        private bool xmlCheck()
        {
            bool b_ret = true;

            //アプリケーションデータフォルダのパスを取得
            string fp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            fp = fp + "\\EVRELIO\\SiOX_Programmer\\" + Common.D_XML_MASHINE_FOLDER;
            // On first use the folder is created (this does nothing if it already exists) and the
            // bundled XML is copied in from the working directory.
            if (File.Exists(fp + "\\" + Common.D_XML_MASHINE) == false)
            {
                System.IO.Directory.CreateDirectory(fp);
                //XMLコピー
                var copyFrom = System.Environment.CurrentDirectory + "\\" + Common.D_XML_MASHINE;
                var copyTo = fp + "\\" + Common.D_XML_MASHINE;
                File.Copy(copyFrom, copyTo, true);
            }
            fp = fp + "\\" + Common.D_XML_MASHINE;


            // Load throws if the file is missing or malformed.
            XElement xe = XElement.Load(fp);

            var s = xe.Elements("Machine")
                .Select(item => item);

            foreach (var item in s)
            {
                // A match needs all three values to be exactly equal, and a Machine element
                // lacking any of these children throws here.
                if ((item.Element("Name").Value == temp.Model) && (item.Element("Maker").Value == temp.Maker) && (item.Element("Kind").Value == temp.Kind))
                {
                    // Both branches break, so only the first match is considered; with no match
                    // the method returns true.
                    if (Common.main.MessageBox_Ex_Window((int)Message_Icon.変更, 0, FindResource("入力された機器名は既に登録されています。上書きしますか？").ToString()))
                    {
                        this.m_Update = true;
                        b_ret = true;
                        break;
                    }
                    else
                    {
                        b_ret = false;
                        break;
                    }
                }
            }
            return b_ret;
        }
    }
}
