/*
 * Dialog for choosing which signals go into the log output. The constructor builds one
 * CustomLogCheckBox per signal in each group: IN, OUT, FLAG, Multi, ETHER, TP, TIMER, COUNTER and
 * FREE, then SERIAL, BARCODETEXT, FREETEXT and BARCODE. It seeds each box from
 * MainWindow.m_CommonData.logOutSettingData and mirrors that state into a private working copy.
 * B_Checked and B_Unchecked keep the working copy in step with the boxes by decoding each box's
 * Type and Id. The shared setting changes only when OK stores the working copy; Cancel closes and
 * leaves the shared setting as it was.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// LogSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LogSettingWindow : Window
    {
        /// <summary>
        /// Working copy edited while the dialog is open. The constructor copies in every Selected
        /// flag it visits from the shared setting, so a box the user never touches keeps its
        /// earlier value when OK publishes this object. Only the Selected flags are mirrored here.
        /// </summary>
        private WelvaVia.LogOutSettingData temp_logOutSettingData = new LogOutSettingData();
        public LogSettingWindow()
        {
            InitializeComponent();
            // The binding context is the shared data object, the same object the constructor reads
            // the current selections from.
            DataContext = MainWindow.m_CommonData;

            // Every group loop below follows one pattern. Name is 1-based for display, Id is the
            // 0-based array index the handlers use, and Type picks the array. For n = 0 here this
            // gives Name IN1, Id 0 and strName signalIN[0].strName. The loop runs
            // CommonData.IN_NUM times and so creates no boxes when that count is zero.
            for (int n = 0; n < WelvaVia.CommonData.IN_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "IN" + (n + 1).ToString();
                B.Height = 30;
                // strName and strMemo are path-like strings naming element n of signalIN in the
                // shared data. For n = 3 they read signalIN[3].strName and signalIN[3].strMemo.
                B.strName = "signalIN[" + n.ToString() + "].strName";
                B.strMemo = "signalIN[" + n.ToString() + "].strMemo";
                // Type 0 is the code that both handlers map back to signalIN.
                B.Type = 0;
                B.Id = n;
                // IsChecked is set before the Checked and Unchecked handlers are attached, so this
                // first assignment does not run B_Checked. The working copy is filled by hand on
                // the next line instead.
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalIN[n].Selected;
                // The cast reads back the value just assigned, which leaves the working copy equal
                // to the shared setting for this signal.
                temp_logOutSettingData.signalIN[n].Selected = (bool)B.IsChecked;
                B.Checked += B_Checked;
                B.Unchecked += B_Unchecked;
                On_InButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.OUT_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "OUT" + (n + 1).ToString();
                B.Height = 30;
                // Type 1 routes this box to signalOUT in both handlers.
                B.Type = 1;
                B.Id = n;
                B.strName = "signalOUT[" + n.ToString() + "].strName";
                B.strMemo = "signalOUT[" + n.ToString() + "].strMemo";
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalOUT[n].Selected;
                temp_logOutSettingData.signalOUT[n].Selected = (bool)B.IsChecked;
                B.Checked += B_Checked;
                B.Unchecked += B_Unchecked;
                On_OutButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.FLAG_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "FLAG" + (n + 1).ToString();
                B.Height = 30;
                // Type 2 routes this box to signalFLAG in both handlers.
                B.Type = 2;
                B.Id = n;
                B.strName = "signalFLAG[" + n.ToString() + "].strName";
                B.strMemo = "signalFLAG[" + n.ToString() + "].strMemo";
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalFLAG[n].Selected;
                temp_logOutSettingData.signalFLAG[n].Selected = (bool)B.IsChecked;
                B.Checked += B_Checked;
                B.Unchecked += B_Unchecked;
                On_FlgButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.MULTI_BIT_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "Multi" + (n + 1).ToString();
                B.Height = 30;
                // Type 3 routes this box to signalMulti in both handlers.
                B.Type = 3;
                B.Id = n;
                B.strName = "signalMulti[" + n.ToString() + "].strName";
                B.strMemo = "signalMulti[" + n.ToString() + "].strMemo";
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalMulti[n].Selected;
                temp_logOutSettingData.signalMulti[n].Selected = (bool)B.IsChecked;
                B.Checked += B_Checked;
                B.Unchecked += B_Unchecked;
                On_MultiButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.ETHER_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "ETHER" + (n + 1).ToString();
                B.Height = 30;
                B.strName = "signalETHER[" + n.ToString() + "].strName";
                B.strMemo = "signalETHER[" + n.ToString() + "].strMemo";
                // ETHER uses Type 6 even though it is the fifth group built. The Type codes are
                // not in build order, so case 6 in both handlers must stay tied to this value.
                B.Type = 6;
                B.Id = n;
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalETHER[n].Selected;
                // Checked is attached here before the working copy is written. IsChecked was
                // already set on the previous line, though, so no handler runs during setup. The
                // same holds for the TP and TIMER loops.
                B.Checked += B_Checked;
                temp_logOutSettingData.signalETHER[n].Selected = (bool)B.IsChecked;
                B.Unchecked += B_Unchecked;
                On_EtherButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.TP_NUM; n++)
            {
                CustomLogCheckBox B = new CustomLogCheckBox();
                B.Name = "TP" + (n + 1).ToString();
                B.Height = 30;
                B.strName = "signalTP[" + n.ToString() + "].strName";
                B.strMemo = "signalTP[" + n.ToString() + "].strMemo";
                // TP uses Type 5, one below ETHER's code although TP is built after it.
                B.Type = 5;
                B.Id = n;
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalTP[n].Selected;
                B.Checked += B_Checked;
                temp_logOutSettingData.signalTP[n].Selected = (bool)B.IsChecked;
                B.Unchecked += B_Unchecked;
                On_TPButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.TIMER_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "TIMER" + (n + 1).ToString();
                B.Height = 30;
                // TIMER uses Type 7.
                B.Type = 7;
                B.Id = n;
                B.strName = "signalTIMER[" + n.ToString() + "].strName";
                B.strMemo = "signalTIMER[" + n.ToString() + "].strMemo";
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalTIMER[n].Selected;
                B.Checked += B_Checked;
                temp_logOutSettingData.signalTIMER[n].Selected = (bool)B.IsChecked;
                B.Unchecked += B_Unchecked;
                On_TimerButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.COUNTER_NUM; n++)
            {
                CustomLogCheckBox B = new CustomLogCheckBox();
                B.Name = "COUNTER" + (n + 1).ToString();
                B.Height = 30;
                // COUNTER uses Type 8.
                B.Type = 8;
                B.Id = n;
                B.strName = "signalCOUNTER[" + n.ToString() + "].strName";
                B.strMemo = "signalCOUNTER[" + n.ToString() + "].strMemo";
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[n].Selected;
                temp_logOutSettingData.signalCOUNTER[n].Selected = (bool)B.IsChecked;
                B.Checked += B_Checked;
                B.Unchecked += B_Unchecked;
                On_CounterButtonList1.Items.Add(B);
            }
            for (int n = 0; n < WelvaVia.CommonData.FREE_NUM; n++)
            {
                WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                B.Name = "FREE" + (n + 1).ToString();
                B.Height = 30;
                // FREE uses Type 4 although it is the last of the single-list groups built.
                B.Type = 4;
                B.Id = n;
                B.strName = "signalFREE[" + n.ToString() + "].strName";
                B.strMemo = "signalFREE[" + n.ToString() + "].strMemo";
                B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalFREE[n].Selected;
                temp_logOutSettingData.signalFREE[n].Selected = (bool)B.IsChecked;
                B.Checked += B_Checked;
                B.Unchecked += B_Unchecked;
                On_FreeButtonList1.Items.Add(B);
            }
            {
                // The four loops in this block all add their boxes to On_SerialButtonList1. That
                // one list therefore shows SERIAL, BARCODETEXT, FREETEXT and BARCODE boxes, in
                // that order. The surrounding braces only scope the loops.
                for (int n = 0; n < WelvaVia.CommonData.SERIAL_NUM; n++)
                {
                    WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                    B.Name = "SERIAL" + (n + 1).ToString();
                    B.Height = 30;
                    // Type 9 routes this box to signalSERIAL in both handlers.
                    B.Type = 9;
                    B.Id = n;
                    B.strName = "signalSERIAL[" + n.ToString() + "].strName";
                    B.strMemo = "signalSERIAL[" + n.ToString() + "].strMemo";
                    B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalSERIAL[n].Selected;
                    temp_logOutSettingData.signalSERIAL[n].Selected = (bool)B.IsChecked;
                    B.Checked += B_Checked;
                    B.Unchecked += B_Unchecked;
                    On_SerialButtonList1.Items.Add(B);
                }
                for (int n = 0; n < WelvaVia.CommonData.BARCODETEXT_NUM; n++)
                {
                    WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                    B.Name = "BARCODETEXT" + (n + 1).ToString();
                    B.Height = 30;
                    // BARCODETEXT uses Type 11 and shares the serial list rather than having its
                    // own.
                    B.Type = 11;
                    B.Id = n;
                    B.strName = "signalBARCODETEXT[" + n.ToString() + "].strName";
                    B.strMemo = "signalBARCODETEXT[" + n.ToString() + "].strMemo";
                    B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[n].Selected;
                    temp_logOutSettingData.signalBARCODETEXT[n].Selected = (bool)B.IsChecked;
                    B.Checked += B_Checked;
                    B.Unchecked += B_Unchecked;
                    On_SerialButtonList1.Items.Add(B);
                }
                for (int n = 0; n < WelvaVia.CommonData.FREETEXT_NUM; n++)
                {
                    WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                    B.Name = "FREETEXT" + (n + 1).ToString();
                    B.Height = 30;
                    // FREETEXT uses Type 12, the highest code either handler recognises.
                    B.Type = 12;
                    B.Id = n;
                    B.strName = "signalFREETEXT[" + n.ToString() + "].strName";
                    B.strMemo = "signalFREETEXT[" + n.ToString() + "].strMemo";
                    B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[n].Selected;
                    temp_logOutSettingData.signalFREETEXT[n].Selected = (bool)B.IsChecked;
                    B.Checked += B_Checked;
                    B.Unchecked += B_Unchecked;
                    On_SerialButtonList1.Items.Add(B);
                }
                for (int n = 0; n < WelvaVia.CommonData.BARCODE_SET_NUM; n++)
                {
                    WelvaVia.CustomLogCheckBox B = new WelvaVia.CustomLogCheckBox();
                    B.Name = "BARCODE" + (n + 1).ToString();
                    B.Height = 30;
                    // BARCODE uses Type 10 although it is built after the types 11 and 12. Its
                    // boxes come last in the serial list.
                    B.Type = 10;
                    B.Id = n;
                    B.strName = "signalBARCODE[" + n.ToString() + "].strName";
                    B.strMemo = "signalBARCODE[" + n.ToString() + "].strMemo";
                    B.IsChecked = MainWindow.m_CommonData.logOutSettingData.signalBARCODE[n].Selected;
                    temp_logOutSettingData.signalBARCODE[n].Selected = (bool)B.IsChecked;
                    B.Checked += B_Checked;
                    B.Unchecked += B_Unchecked;
                    On_SerialButtonList1.Items.Add(B);
                }
            }
        }
        /// <summary>
        /// Clears the working-copy flag for the box that was unchecked. The sender cast holds
        /// because only the boxes built in the constructor subscribe to this handler. Type picks
        /// the signal array and Id indexes it; for example, Type 8 with Id 4 clears
        /// signalCOUNTER[4].Selected. A Type with no case changes nothing.
        /// </summary>
        private void B_Unchecked(object sender, RoutedEventArgs e)
        {
            // The case order here does not matter, but each Type code must map to the same array
            // the constructor used for it. Otherwise a box would update another group's entry at
            // the same index.
            switch (((CustomLogCheckBox)sender).Type)
            {
                case (0):
                    temp_logOutSettingData.signalIN[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (1):
                    temp_logOutSettingData.signalOUT[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (2):
                    temp_logOutSettingData.signalFLAG[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (3):
                    temp_logOutSettingData.signalMulti[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (7):
                    temp_logOutSettingData.signalTIMER[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (8):
                    temp_logOutSettingData.signalCOUNTER[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (4):
                    temp_logOutSettingData.signalFREE[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (6):
                    temp_logOutSettingData.signalETHER[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (5):
                    temp_logOutSettingData.signalTP[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (10):
                    temp_logOutSettingData.signalBARCODE[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (9):
                    temp_logOutSettingData.signalSERIAL[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (11):
                    temp_logOutSettingData.signalBARCODETEXT[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
                case (12):
                    temp_logOutSettingData.signalFREETEXT[((CustomLogCheckBox)sender).Id].Selected = false;
                    break;
            }
        }

        /// <summary>
        /// Counterpart of B_Unchecked that sets the flag to true. Both switches must list the same
        /// Type-to-array pairs as the constructor.
        /// </summary>
        private void B_Checked(object sender, RoutedEventArgs e)
        {
            switch (((CustomLogCheckBox)sender).Type)
            {
                case (0):
                    temp_logOutSettingData.signalIN[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (1):
                    temp_logOutSettingData.signalOUT[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (2):
                    temp_logOutSettingData.signalFLAG[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (3):
                    temp_logOutSettingData.signalMulti[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (7):
                    temp_logOutSettingData.signalTIMER[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (8):
                    temp_logOutSettingData.signalCOUNTER[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (4):
                    temp_logOutSettingData.signalFREE[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (6):
                    temp_logOutSettingData.signalETHER[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (5):
                    temp_logOutSettingData.signalTP[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (10):
                    temp_logOutSettingData.signalBARCODE[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (9):
                    temp_logOutSettingData.signalSERIAL[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (11):
                    temp_logOutSettingData.signalBARCODETEXT[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
                case (12):
                    temp_logOutSettingData.signalFREETEXT[((CustomLogCheckBox)sender).Id].Selected = true;
                    break;
            }
        }
        /// <summary>
        /// Closes without writing anything back, so every toggle made since the dialog opened goes
        /// no further than temp_logOutSettingData.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // Publishes the working copy as the shared log setting. This is the only place the
            // dialog assigns to MainWindow.m_CommonData.
            MainWindow.m_CommonData.logOutSettingData = temp_logOutSettingData;
            this.Close();
        }

        /// <summary>
        /// Flips the toggle control named Barcode from the XAML. IsChecked is a nullable bool, so
        /// an indeterminate (null) state stays null under the lifted ! operator.
        /// </summary>
        private void Barcode3_Click(object sender, RoutedEventArgs e)
        {
            Barcode.IsChecked = !Barcode.IsChecked;
        }
    }
}
