/*
 * Implements a modal picker in which the user chooses one signal or function item for a program
 * slot and gets it back through NewselItem. OK hands back the edited working copy and Cancel hands
 * back null. The constructor takes the stored item for the requested slot and builds two list
 * controls for each category from MainWindow.m_CommonData, one plain and one whose name ends in an
 * underscore. It then marks the current choice, lays out the bookmark columns and restores the
 * last tab. The public methods update the working item, the column layout shared through
 * Common.m_lstSelection and Common.m_lstSelection_b, or the stored memos. Window size and
 * maximised state persist in application settings.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
	/// <summary>
	/// SelItemWindow2.xaml の相互作用ロジック
	/// </summary>
	public partial class SelItemWindow2 : Window
	{
		/// <summary>
		/// Win32 entry point that reads a window attribute; used with GWL_STYLE to fetch the
		/// current style bits.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
		/// <summary>
		/// Win32 entry point that writes a window attribute; used to store the style with the
		/// system-menu bit removed.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// GWL_STYLE selects the window-style word. WS_SYSMENU is the system-menu style bit, and
		/// without it the title bar shows no system menu and no caption buttons.
		/// </summary>
		private const int GWL_STYLE = -16;
		private const int WS_SYSMENU = 0x80000;

		/// <summary>
		/// Runs once the native window exists. A WindowInteropHelper handle read in the constructor
		/// would still be zero, so the style change has to happen here.
		/// </summary>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			// The HWND is valid at this point because the base call has completed source
			// initialisation.
			IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
			int style = GetWindowLong(handle, GWL_STYLE);
			// Only the system-menu bit is cleared, and every other style bit is written back
			// unchanged.
			style = style & ~WS_SYSMENU;
			SetWindowLong(handle, GWL_STYLE, style);
		}

		//OKボタンを押したら、この変数にかえる
		private SelectedItem _NewselItem;

		//OKボタンを押したら、この変数にかえる
		public SelectedItem NewselItem
		{
			// Callers read this after the window closes. BtnOK_Click leaves the working item in it
			// and BtnCancel_Click sets it to null. Closing any other way leaves the working item
			// as edited so far.
			get { return _NewselItem; }
			set { _NewselItem = value; }
		}

		//読み出した時点での変数
		private SelectedItem _selItem = new SelectedItem();

		/// <summary>
		/// Stays false until the constructor finishes, so that tab changes raised while the window
		/// is built are not written back to Common.m_nTab_Selection. One such change comes from
		/// restoring the saved tab.
		/// </summary>
		private bool m_ConstFlg = false;

		/// <summary>
		/// The item, the layout and the enabled state all depend on _dispType. OnSelItem1 reads
		/// selItemOnItem1 and any other value reads selItemOnItem2. OnSelItem2 also disables every
		/// function category from FREE down to LOG.
		/// </summary>
		public SelItemWindow2(SelItemWindow.DispType _dispType, ProgramData _programData, CustomInputBox box)
		{
			InitializeComponent();

			#region スタイルを取得
			// 該当のウィンドウからリソースを取得。ここを宣言しないとスタイルが引き継げない。
			this.Resources = Window.GetWindow(box).Resources;
			#endregion

			// Only sets Width and Height and queues a maximise for Loaded, so it can run before
			// the lists are built.
			RecoverWindowBounds();

			// tmp keeps the stored item and is checked again at the end to decide whether the
			// ON/OFF panel starts disabled.
			SelectedItem tmp;
			if (_dispType == SelItemWindow.DispType.OnSelItem1)
			{
				tmp = _programData.selItemOnItem1;
			}
			else
			{
				tmp = _programData.selItemOnItem2;
			}
			// All later edits go to the object returned here. SeleChanged and CkeckChanged change
			// it in place.
			_NewselItem = CopyHelper.DeepCopy(tmp);

			//選択・ブックマークリストアイテムを横並びで作る！
			//バインドリストに設定して、ブックマークリストに設定する

			//1.Run＆Init
			ObservableCollection<bindClass> lst = new ObservableCollection<bindClass>();
			// The RUN list holds three fixed, name-only entries. Their positions 0, 1 and 2 are
			// the indices SelectedIndexDisplay marks for Off, Time_RUN_On and Time_RUN_Off, and
			// SeleChanged decodes them the same way.
			bindClass bind = new bindClass();
			bind.LabelText = this.FindResource("-").ToString();
			bind.OnlyName = true;
			lst.Add(bind);
			bind = new bindClass();
			bind.LabelText = this.FindResource("RUN").ToString();
			bind.OnlyName = true;
			lst.Add(bind);
			bind = new bindClass();
			bind.LabelText = this.FindResource("INIT").ToString();
			bind.OnlyName = true;
			lst.Add(bind);
			// Both controls receive the same collection instance. A bindClass whose memo changes
			// is therefore shown changed in both lists once they refresh.
			lstList_RUN.SelListItems = lst;
			lstList_RUN_.SelListItem = lst;

			//2.IN
			ObservableCollection<bindClass> lstIN = new ObservableCollection<bindClass>();
			// Each numbered entry carries a zero-based No, a one-based prefix and the memo and
			// name from the matching signal array. For example, i = 0 gives No 0 and No_Disp "1:".
			// The array must hold at least IN_NUM entries, or the index throws.
			for (int i = 0; i < CommonData.IN_NUM; i++)
			{
				bindClass bindIN = new bindClass();
				bindIN.No = i;
				// Set explicitly here; the other numbered categories rely on the bool default of
				// false.
				bindIN.OnlyName = false;
				bindIN.No_Disp = (i + 1).ToString() + ":";
				bindIN.LabelMemo = MainWindow.m_CommonData.signalIN[i].strMemo;
				// LabelText starts null, and concatenating null with a string gives just that
				// string, so the label is the signal name alone.
				bindIN.LabelText += MainWindow.m_CommonData.signalIN[i].strName;
				lstIN.Add(bindIN);
			}
			lstList_IN.SelListItems = lstIN;
			lstList_IN_.SelListItem = lstIN;

			//3.OUT
			ObservableCollection<bindClass> lstOUT = new ObservableCollection<bindClass>();
			// Same pattern as IN, sized by OUT_NUM and filled from signalOUT.
			for (int i = 0; i < CommonData.OUT_NUM; i++)
			{
				bindClass bindOUT = new bindClass();
				bindOUT.No = i;
				bindOUT.No_Disp = (i + 1).ToString() + ":";
				bindOUT.LabelMemo = MainWindow.m_CommonData.signalOUT[i].strMemo;
				bindOUT.LabelText += MainWindow.m_CommonData.signalOUT[i].strName;
				lstOUT.Add(bindOUT);
			}
			lstList_OUT.SelListItems = lstOUT;
			lstList_OUT_.SelListItem = lstOUT;

			//4.FLAG
			ObservableCollection<bindClass> lstFlag = new ObservableCollection<bindClass>();
			// Same pattern, sized by FLAG_NUM and filled from signalFLAG.
			for (int i = 0; i < CommonData.FLAG_NUM; i++)
			{
				bindClass bindFlag = new bindClass();
				bindFlag.No = i;
				bindFlag.No_Disp = (i + 1).ToString() + ":";
				bindFlag.LabelMemo = MainWindow.m_CommonData.signalFLAG[i].strMemo;
				bindFlag.LabelText += MainWindow.m_CommonData.signalFLAG[i].strName;
				lstFlag.Add(bindFlag);
			}
			lstList_FLAG.SelListItems = lstFlag;
			lstList_FLAG_.SelListItem = lstFlag;

			//NEW !!5.TP
			ObservableCollection<bindClass> lstTP = new ObservableCollection<bindClass>();
			// Same pattern, sized by TP_NUM and filled from signalTP.
			for (int i = 0; i < CommonData.TP_NUM; i++)
			{
				bindClass bindTP = new bindClass();
				bindTP.No = i;
				bindTP.No_Disp = (i + 1).ToString() + ":";
				bindTP.LabelMemo = MainWindow.m_CommonData.signalTP[i].strMemo;
				bindTP.LabelText += MainWindow.m_CommonData.signalTP[i].strName;
				lstTP.Add(bindTP);
			}
			lstList_TP.SelListItems = lstTP;
			lstList_TP_.SelListItem = lstTP;

			//6.ETHER
			ObservableCollection<bindClass> lstEther = new ObservableCollection<bindClass>();
			// Same pattern, sized by ETHER_NUM and filled from signalETHER.
			for (int i = 0; i < CommonData.ETHER_NUM; i++)
			{
				bindClass bindEther = new bindClass();
				bindEther.No = i;
				bindEther.No_Disp = (i + 1).ToString() + ":";
				bindEther.LabelMemo = MainWindow.m_CommonData.signalETHER[i].strMemo;
				bindEther.LabelText += MainWindow.m_CommonData.signalETHER[i].strName;
				lstEther.Add(bindEther);
			}
			lstList_Ether.SelListItems = lstEther;
			lstList_Ether_.SelListItem = lstEther;

			//7.MULTI_BIT
			ObservableCollection<bindClass> lstMultiSelBit = new ObservableCollection<bindClass>();
			// Same pattern, sized by MULTI_BIT_NUM and filled from signalMulti.
			for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
			{
				bindClass bindMultiSelBit = new bindClass();
				bindMultiSelBit.No = i;
				bindMultiSelBit.No_Disp = (i + 1).ToString() + ":";
				bindMultiSelBit.LabelMemo = MainWindow.m_CommonData.signalMulti[i].strMemo;
				bindMultiSelBit.LabelText += MainWindow.m_CommonData.signalMulti[i].strName;
				lstMultiSelBit.Add(bindMultiSelBit);
			}
			lstList_MULTI.SelListItems = lstMultiSelBit;
			lstList_MULTI_.SelListItem = lstMultiSelBit;

			//8FREE
			ObservableCollection<bindClass> lstFree = new ObservableCollection<bindClass>();
			for (int i = 0; i < CommonData.FREE_NUM; i++)
			{
				bindClass bindFree = new bindClass();
				bindFree.No = i;
				// In the second slot every entry of this category is built disabled. The same rule
				// is repeated for TIMER, COUNTER, SERIAL, SERIALERROR, JIKOKU, TPJIKOKU, BARCODE
				// and LOG. That leaves RUN, IN, OUT, FLAG, TP, ETHER and MULTI as the only
				// selectable categories there.
				if (_dispType == SelItemWindow.DispType.OnSelItem2)
				{
					bindFree.ItemEnabled = false;
				}
				bindFree.No_Disp = (i + 1).ToString() + ":";
				bindFree.LabelMemo = MainWindow.m_CommonData.signalFREE[i].strMemo;
				bindFree.LabelText += MainWindow.m_CommonData.signalFREE[i].strName;
				lstFree.Add(bindFree);
			}
			lstList_FREE.SelListItems = lstFree;
			lstList_FREE_.SelListItem = lstFree;
			// The two control types name the text switch differently (TextVisibled and
			// TextVisible). Both are cleared so that neither copy of a disabled category shows its
			// text.
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_FREE.TextVisibled = false;
				lstList_FREE_.TextVisible = false;
			}

			//10.TIMER
			ObservableCollection<bindClass> lstTimer = new ObservableCollection<bindClass>();
			// Same numbered pattern as FREE, sized by TIMER_NUM; entries are disabled in the
			// second slot.
			for (int i = 0; i < CommonData.TIMER_NUM; i++)
			{
				bindClass bindTimer = new bindClass();
				bindTimer.No = i;
				if (_dispType == SelItemWindow.DispType.OnSelItem2)
				{
					bindTimer.ItemEnabled = false;
				}
				bindTimer.No_Disp = (i + 1).ToString() + ":";
				bindTimer.LabelMemo = MainWindow.m_CommonData.signalTIMER[i].strMemo;
				bindTimer.LabelText += MainWindow.m_CommonData.signalTIMER[i].strName;
				lstTimer.Add(bindTimer);
			}
			lstList_TIMER.SelListItems = lstTimer;
			lstList_TIMER_.SelListItem = lstTimer;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_TIMER.TextVisibled = false;
				lstList_TIMER_.TextVisible = false;
			}

			//10.COUNTER
			ObservableCollection<bindClass> lstCounter = new ObservableCollection<bindClass>();
			// Same numbered pattern, sized by COUNTER_NUM and filled from signalCOUNTER.
			for (int i = 0; i < CommonData.COUNTER_NUM; i++)
			{
				bindClass bindCounter = new bindClass();
				bindCounter.No = i;
				if (_dispType == SelItemWindow.DispType.OnSelItem2)
				{
					bindCounter.ItemEnabled = false;
				}
				bindCounter.No_Disp = (i + 1).ToString() + ":";
				bindCounter.LabelMemo = MainWindow.m_CommonData.signalCOUNTER[i].strMemo;
				bindCounter.LabelText += MainWindow.m_CommonData.signalCOUNTER[i].strName;
				lstCounter.Add(bindCounter);
			}
			lstList_COUNTER.SelListItems = lstCounter;
			lstList_COUNTER_.SelListItem = lstCounter;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_COUNTER.TextVisibled = false;
				lstList_COUNTER_.TextVisible = false;
			}

			//12.SERIAL
			ObservableCollection<bindClass> lstSerial = new ObservableCollection<bindClass>();
			// Same numbered pattern, sized by SERIAL_NUM and filled from signalSERIAL.
			for (int i = 0; i < CommonData.SERIAL_NUM; i++)
			{
				bindClass bindSerial = new bindClass();
				bindSerial.No = i;
				if (_dispType == SelItemWindow.DispType.OnSelItem2)
				{
					bindSerial.ItemEnabled = false;
				}
				bindSerial.No_Disp = (i + 1).ToString() + ":";
				bindSerial.LabelMemo = MainWindow.m_CommonData.signalSERIAL[i].strMemo;
				bindSerial.LabelText += MainWindow.m_CommonData.signalSERIAL[i].strName;
				lstSerial.Add(bindSerial);
			}
			lstList_SERIAL.SelListItems = lstSerial;
			lstList_SERIAL_.SelListItem = lstSerial;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_SERIAL.TextVisibled = false;
				lstList_SERIAL_.TextVisible = false;
			}

			//12.SERIALERROR
			ObservableCollection<bindClass> lstSerialerror = new ObservableCollection<bindClass>();
			// Four fixed entries. Positions 0 to 3 line up with ErrSERIAL, ErrSERIALTIMEOUT,
			// ErrSERIALMECHA and ErrSERIALANS in both SelectedIndexDisplay and SeleChanged, so
			// reordering them means changing both methods.
			bindClass bindSerialerror1 = new bindClass();
			bindSerialerror1.LabelText = this.FindResource("CutErr").ToString();
			bindSerialerror1.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindSerialerror1.ItemEnabled = false;
			}
			lstSerialerror.Add(bindSerialerror1);

			bindClass bindSerialerror2 = new bindClass();
			bindSerialerror2.LabelText = this.FindResource("TimeoutErr").ToString();
			bindSerialerror2.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindSerialerror2.ItemEnabled = false;
			}
			lstSerialerror.Add(bindSerialerror2);

			bindClass bindSerialerror3 = new bindClass();
			bindSerialerror3.LabelText = this.FindResource("MechaErr").ToString();
			bindSerialerror3.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindSerialerror3.ItemEnabled = false;
			}
			lstSerialerror.Add(bindSerialerror3);

			bindClass bindSerialerror4 = new bindClass();
			bindSerialerror4.LabelText = this.FindResource("シリアル受信").ToString();
			bindSerialerror4.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindSerialerror4.ItemEnabled = false;
			}
			lstSerialerror.Add(bindSerialerror4);

			lstList_SERIALERROR.SelListItems = lstSerialerror;
			lstList_SERIALERROR_.SelListItem = lstSerialerror;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_SERIALERROR.TextVisibled = false;
				lstList_SERIALERROR_.TextVisible = false;
			}

			//13.JIKOKU
			ObservableCollection<bindClass> lstJikoku = new ObservableCollection<bindClass>();
			// Same numbered pattern, sized by JIKOKU_NUM and filled from signalJIKOKU.
			for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
			{
				bindClass bindJikoku = new bindClass();
				bindJikoku.No = i;
				if (_dispType == SelItemWindow.DispType.OnSelItem2)
				{
					bindJikoku.ItemEnabled = false;
				}
				bindJikoku.No_Disp = (i + 1).ToString() + ":";
				bindJikoku.LabelMemo = MainWindow.m_CommonData.signalJIKOKU[i].strMemo;
				bindJikoku.LabelText += MainWindow.m_CommonData.signalJIKOKU[i].strName;
				lstJikoku.Add(bindJikoku);
			}
			lstList_JIKOKU.SelListItems = lstJikoku;
			lstList_JIKOKU_.SelListItem = lstJikoku;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_JIKOKU.TextVisibled = false;
				lstList_JIKOKU_.TextVisible = false;
			}

			//15.TPJIKOKU TP時刻
			ObservableCollection<bindClass> lstTPJikoku = new ObservableCollection<bindClass>();
			// Same numbered pattern, sized by TPJIKOKU_NUM and filled from signalTPJIKOKU.
			for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
			{
				bindClass bindTPJikoku = new bindClass();
				bindTPJikoku.No = i;
				if (_dispType == SelItemWindow.DispType.OnSelItem2)
				{
					bindTPJikoku.ItemEnabled = false;
				}
				bindTPJikoku.No_Disp = (i + 1).ToString() + ":";
				bindTPJikoku.LabelMemo = MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo;
				bindTPJikoku.LabelText += MainWindow.m_CommonData.signalTPJIKOKU[i].strName;
				lstTPJikoku.Add(bindTPJikoku);
			}
			lstList_TPJIKOKU.SelListItems = lstTPJikoku;
			lstList_TPJIKOKU_.SelListItem = lstTPJikoku;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_TPJIKOKU.TextVisibled = false;
				lstList_TPJIKOKU_.TextVisible = false;
			}

			//16.BARCODE
			ObservableCollection<bindClass> lstBarcode = new ObservableCollection<bindClass>();
			// Eight fixed entries. Positions 0 and 1 map to BC with nID 0 and 1, and position 2
			// maps to BC_Run. Positions 3 and 4 map to BtnClear and BtnClear1, 5 and 6 to
			// BtnMemoryClear and BtnMemoryClear1, and 7 to Err_MojiorErr.
			bindClass bindBarcode1 = new bindClass();
			// The label is the resource text followed by the digit, so the first two entries
			// differ only by a trailing "1" or "2".
			bindBarcode1.LabelText = this.FindResource("BarMatch").ToString() + 1.ToString();
			bindBarcode1.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode1.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode1);
			bindClass bindBarcode2 = new bindClass();
			bindBarcode2.LabelText = this.FindResource("BarMatch").ToString() + 2.ToString();
			bindBarcode2.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode2.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode2);
			bindClass bindBarcode3 = new bindClass();
			bindBarcode3.LabelText = this.FindResource("BarScan").ToString();
			bindBarcode3.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode3.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode3);

			bindClass bindBarcode4 = new bindClass();
			// These two labels come from signalBarcodeClear rather than from resources, so they
			// show whatever names that array holds. The array needs at least two entries.
			bindBarcode4.LabelText = MainWindow.m_CommonData.signalBarcodeClear[0].strName;
			bindBarcode4.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode4.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode4);

			bindClass bindBarcode5 = new bindClass();
			bindBarcode5.LabelText = MainWindow.m_CommonData.signalBarcodeClear[1].strName;
			bindBarcode5.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode5.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode5);

			bindClass bindBarcode6 = new bindClass();
			bindBarcode6.LabelText = this.FindResource("バーコードテキストクリア").ToString();
			bindBarcode6.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode6.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode6);

			bindClass bindBarcode7 = new bindClass();
			bindBarcode7.LabelText = this.FindResource("バーコード登録クリア").ToString();
			bindBarcode7.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode7.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode7);

			bindClass bindBarcode8 = new bindClass();
			bindBarcode8.LabelText = this.FindResource("バーコード切り出し失敗").ToString();
			bindBarcode8.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindBarcode8.ItemEnabled = false;
			}
			lstBarcode.Add(bindBarcode8);

			lstList_BARCODE.SelListItems = lstBarcode;
			lstList_BARCODE_.SelListItem = lstBarcode;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_BARCODE.TextVisibled = false;
				lstList_BARCODE_.TextVisible = false;
			}

			//17.LOG
			ObservableCollection<bindClass> lstLOG = new ObservableCollection<bindClass>();
			// A single entry, so position 0 is the only index that maps to Logerr.
			bindClass bindLOG = new bindClass();
			bindLOG.LabelText = this.FindResource("ログエラー").ToString();
			bindLOG.OnlyName = true;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				bindLOG.ItemEnabled = false;
			}
			lstLOG.Add(bindLOG);
			lstList_LOG.SelListItems = lstLOG;
			lstList_LOG_.SelListItem = lstLOG;
			if (_dispType == SelItemWindow.DispType.OnSelItem2)
			{
				lstList_LOG.TextVisibled = false;
				lstList_LOG_.TextVisible = false;

			}

			// Marks the stored choice first, then places the category grids in their columns,
			// restores the last tab and sets the star icons. Only after all of that is the flag
			// raised, so later tab changes are remembered.
			SelectedIndexDisplay();
			SelectionDisplay();
			tabAll.SelectedIndex = (int)Common.m_nTab_Selection;
			IconVisible();
			m_ConstFlg = true;

			// The listed types are the ones for which SeleChanged leaves bOnOff false, so the
			// ON/OFF panel opens disabled for them. The test uses the stored item tmp.
			if (tmp.nType == (int)SelectedItem.nTypeON.BC_Run ||
				tmp.nType == (int)SelectedItem.nTypeON.Timer ||
				tmp.nType == (int)SelectedItem.nTypeON.Count ||
				tmp.nType == (int)SelectedItem.nTypeON.Serial_RW ||
				tmp.nType == (int)SelectedItem.nTypeON.Time_Jikoku ||
				tmp.nType == (int)SelectedItem.nTypeON.TPTimeRUN ||
				tmp.nType == (int)SelectedItem.nTypeON.ErrSERIAL ||
				tmp.nType == (int)SelectedItem.nTypeON.ErrSERIALMECHA ||
				tmp.nType == (int)SelectedItem.nTypeON.ErrSERIALTIMEOUT ||
				tmp.nType == (int)SelectedItem.nTypeON.ErrSERIALANS ||
				tmp.nType == (int)SelectedItem.nTypeON.Logerr ||
				tmp.nType == (int)SelectedItem.nTypeON.Err_MojiorErr ||
				tmp.nType == (int)SelectedItem.nTypeON.BC ||
				tmp.nType == (int)SelectedItem.nTypeON.BtnClear ||
				tmp.nType == (int)SelectedItem.nTypeON.BtnClear1 ||
				tmp.nType == (int)SelectedItem.nTypeON.BtnMemoryClear ||
				tmp.nType == (int)SelectedItem.nTypeON.BtnMemoryClear1)
			{
				pnlONOFF.IsEnabled = false;
			}
		}

		/// <summary>
		/// Marks the stored choice again after the first render; the constructor's call runs before
		/// the window's content has rendered.
		/// </summary>
		private void Window_ContentRendered(object sender, EventArgs e)
		{
			SelectedIndexDisplay();
		}

		/// <summary>
		/// Walks the category slots in lstNumOn order, where 0 is RUN and 12 is BARCODE. It shows a
		/// category's star when its flag in Common.m_lstSelection_b is set and collapses it
		/// otherwise. An index above 12 matches no case and only touches the unattached control
		/// created at the top of the loop.
		/// </summary>
		private void IconVisible()
		{
			for (int i = 0; i < Common.m_lstSelection.Count; i++)
			{
				CustomSelectlist csd = new CustomSelectlist();
				switch (i)
				{
					case 0:
						csd = lstList_RUN;
						break;
					case 1:
						csd = lstList_IN;
						break;
					case 2:
						csd = lstList_OUT;
						break;
					case 3:
						csd = lstList_FLAG;
						break;
					case 6:
						csd = lstList_MULTI;
						break;
					case 5:
						csd = lstList_Ether;
						break;
					case 4:
						csd = lstList_TP;
						break;
					case 8:
						csd = lstList_TIMER;
						break;
					case 9:
						csd = lstList_COUNTER;
						break;
					case 7:
						csd = lstList_FREE;
						break;
					case 10:
						csd = lstList_SERIAL;
						break;
					case 11:
						csd = lstList_JIKOKU;
						break;
					case 12:
						csd = lstList_BARCODE;
						break;
				}

				if (Common.m_lstSelection_b[i])
				{
					csd.StarEnabled = System.Windows.Visibility.Visible;
				}
				else
				{
					csd.StarEnabled = System.Windows.Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Reflects _NewselItem in the lists. Int32 data of 1 checks ON and 2 checks OFF; other
		/// values and non-integer data leave the radios alone. Numbered types then mark position
		/// nID in their category, and fixed types mark their fixed position. For example, an In
		/// item with nID 5 marks row 5 in both IN lists.
		/// </summary>
		private void SelectedIndexDisplay()
		{
			if (_NewselItem != null)
			{
				// GetType is called on nData, so nData must not be null whenever _NewselItem is
				// set.
				if (_NewselItem.nData.GetType().Name == "Int32")
				{
					if ((int)_NewselItem.nData == 1)
					{
						rdoON.IsChecked = true;
					}
					else if ((int)_NewselItem.nData == 2)
					{
						rdoOFF.IsChecked = true;
					}
				}
				// Off, Time_RUN_On and Time_RUN_Off map to the three fixed RUN rows in their build
				// order.
				if (_NewselItem.nType == (int)SelectedItem.nTypeON.Off)//0 オフ
				{
					lstList_RUN.txtSet(0);
					lstList_RUN_.txtSet(0);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Time_RUN_On)
				{
					lstList_RUN.txtSet(1);
					lstList_RUN_.txtSet(1);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Time_RUN_Off)
				{
					lstList_RUN.txtSet(2);
					lstList_RUN_.txtSet(2);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.In)
				{
					lstList_IN.txtSet(_NewselItem.nID);
					lstList_IN_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Out)
				{
					lstList_OUT.txtSet(_NewselItem.nID);
					lstList_OUT_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Flg)
				{
					lstList_FLAG.txtSet(_NewselItem.nID);
					lstList_FLAG_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.TPSW)
				{
					lstList_TP.txtSet(_NewselItem.nID);
					lstList_TP_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.ETHER)
				{
					lstList_Ether.txtSet(_NewselItem.nID);
					lstList_Ether_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Timer)
				{
					lstList_TIMER.txtSet(_NewselItem.nID);
					lstList_TIMER_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Count)
				{
					lstList_COUNTER.txtSet(_NewselItem.nID);
					lstList_COUNTER_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Time_Jikoku)
				{
					lstList_JIKOKU.txtSet(_NewselItem.nID);
					lstList_JIKOKU_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.TPTimeRUN)
				{
					lstList_TPJIKOKU.txtSet(_NewselItem.nID);
					lstList_TPJIKOKU_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Multi)
				{
					lstList_MULTI.txtSet(_NewselItem.nID);
					lstList_MULTI_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Free_S)
				{
					lstList_FREE.txtSet(_NewselItem.nID);
					lstList_FREE_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Serial_RW)
				{
					lstList_SERIAL.txtSet(_NewselItem.nID);
					lstList_SERIAL_.txtSet(_NewselItem.nID);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.BC)
				{
					// A BC item whose signal name contains "SER" is marked in the SERIAL lists;
					// any other BC item is marked in BARCODE at its nID, which is 0 or 1 for the
					// two match entries.
					if (_NewselItem.signalitem.strName.Contains("SER"))
					{
						lstList_SERIAL.txtSet(_NewselItem.nID);
						lstList_SERIAL_.txtSet(_NewselItem.nID);
					}
					else
					{
						lstList_BARCODE.txtSet(_NewselItem.nID);
						lstList_BARCODE_.txtSet(_NewselItem.nID);
					}
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.BC_Run)
				{
					// Positions 2 to 7 of the barcode list are fixed, so these types mark constant
					// rows, not nID.
					lstList_BARCODE.txtSet(2);
					lstList_BARCODE_.txtSet(2);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.BtnClear)
				{
					lstList_BARCODE.txtSet(3);
					lstList_BARCODE_.txtSet(3);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.BtnClear1)
				{
					lstList_BARCODE.txtSet(4);
					lstList_BARCODE_.txtSet(4);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.BtnMemoryClear)
				{
					lstList_BARCODE.txtSet(5);
					lstList_BARCODE_.txtSet(5);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.BtnMemoryClear1)
				{
					lstList_BARCODE.txtSet(6);
					lstList_BARCODE_.txtSet(6);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Err_MojiorErr)
				{
					lstList_BARCODE.txtSet(7);
					lstList_BARCODE_.txtSet(7);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.Logerr)
				{
					// The LOG and serial-error lists hold only fixed rows, so these branches mark
					// constant positions 0 to 3.
					lstList_LOG.txtSet(0);
					lstList_LOG_.txtSet(0);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.ErrSERIAL)
				{
					lstList_SERIALERROR.txtSet(0);
					lstList_SERIALERROR_.txtSet(0);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.ErrSERIALTIMEOUT)
				{
					lstList_SERIALERROR.txtSet(1);
					lstList_SERIALERROR_.txtSet(1);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.ErrSERIALMECHA)
				{
					lstList_SERIALERROR.txtSet(2);
					lstList_SERIALERROR_.txtSet(2);
				}
				else if (_NewselItem.nType == (int)SelectedItem.nTypeON.ErrSERIALANS)
				{
					lstList_SERIALERROR.txtSet(3);
					lstList_SERIALERROR_.txtSet(3);
				}
			}
		}

		/// <summary>
		/// 表示状態の更新
		/// </summary>
		private void SelectionDisplay()
		{
			// Moves each category's Addlst grid into the grdSelection column stored in
			// Common.m_lstSelection[i]. For example, a stored value of 2 at slot 0 puts the RUN
			// grid in column 2. A column is opened to 1* only when that category's visibility flag
			// is set; hidden categories keep the width given in XAML.
			bool bDispExist = false;
			for (int i = 0; i < Common.m_lstSelection.Count; i++)
			{
				//align
				Grid ss = new Grid();
				switch (i)
				{
					case 0:
						ss = AddlstRun;
						break;
					case 1:
						ss = AddlstIN;
						break;
					case 2:
						ss = AddlstOUT;
						break;
					case 3:
						ss = AddlstFLG;
						break;
					case 6:
						ss = AddlstMULTI;
						break;
					case 5:
						ss = AddlstEther;
						break;
					case 4:
						ss = AddlstTP;
						break;
					case 8:
						ss = AddlstTMER;
						break;
					case 9:
						ss = AddlstCOUNTER;
						break;
					case 7:
						ss = AddlstFREE;
						break;
					case 10:
						ss = AddlstSERIAL;
						break;
					case 11:
						ss = AddlstJIKOKU;
						break;
					case 12:
						ss = AddlstBARCODE;
						break;
				}
				// The index map must hold distinct column numbers within the grid's column count,
				// or grids overlap or the column lookup throws.
				Grid.SetColumn(ss, Common.m_lstSelection[i]);
				if (Common.m_lstSelection_b[i])
				{
					grdSelection.ColumnDefinitions[Common.m_lstSelection[i]].Width = new GridLength(1.0, GridUnitType.Star);
					bDispExist = true;
				}
			}
			// The placeholder border starts visible at 0.3* in the lstNumOn.Border column and is
			// removed only if at least one category is shown.
			selBorder.Visibility = Visibility.Visible;
			grdSelection.ColumnDefinitions[(int)lstNumOn.Border].Width = new GridLength(0.3, GridUnitType.Star);
			if (bDispExist)
			{
				selBorder.Visibility = Visibility.Collapsed;
				grdSelection.ColumnDefinitions[(int)lstNumOn.Border].Width = new GridLength(0, GridUnitType.Star);
			}
		}

		/// <summary>
		/// Returns the first child whose Grid.Column equals column, or null when none does.
		/// Children that never set Grid.Column read the default 0 and therefore match column 0.
		/// </summary>
		private static UIElement GetControlInGridCokumn(Grid grid, int column)
		{
			foreach (UIElement element in grid.Children)
			{
				if ((int)element.GetValue(Grid.ColumnProperty) == column)
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Swaps a bookmarked category with the nearest shown category to its left. ItemNo indexes
		/// Common.m_lstSelection to find the current column. For example, with the source in column
		/// 3, column 2 at 0* and column 1 at 1*, the two grids swap columns 3 and 1. Nothing moves
		/// when no column to the left is open.
		/// </summary>
		public void LeftMove(CustomBookmarklist customBookmarklist)
		{
			int sourceNum = Common.m_lstSelection[customBookmarklist.ItemNo];

			//移動対象がリスト状態かCustomSelectlist状態かわからないので、一応grid状態に持ち込む
			Grid sourceGrid = VisualTreeHelperWrapper.FindAncestor<Grid>(customBookmarklist);
			if (!sourceGrid.Name.Contains("Addlst"))
			{
				sourceGrid = VisualTreeHelperWrapper.FindAncestor<Grid>(sourceGrid);
			}

			int destNum = -1;
			GridLength gl = new GridLength(0, GridUnitType.Star);
			// Only a width exactly equal to 0 star counts as closed. A zero-pixel column is
			// treated as open.
			for (int i = sourceNum - 1; i >= 0; i--)
			{
				if (grdSelection.ColumnDefinitions[i].Width != gl)
				{
					destNum = i;
					break;
				}
			}

			if (destNum != -1)
			{
				Grid destGrid = GetControlInGridCokumn(grdSelection, destNum) as Grid;
				if (destGrid != null)
				{
					// Column widths stay with the column definitions. Only the two children move,
					// and the index map is swapped to match.
					Grid.SetColumn(sourceGrid, destNum);
					Grid.SetColumn(destGrid, sourceNum);
					// The else-if matters: without it, an entry just changed from sourceNum to
					// destNum would be changed straight back to sourceNum in the same pass.
					for (int i = 0; i < Common.m_lstSelection.Count; i++)
					{
						if (Common.m_lstSelection[i] == sourceNum)
						{
							Common.m_lstSelection[i] = destNum;
						}
						else if (Common.m_lstSelection[i] == destNum)
						{
							Common.m_lstSelection[i] = sourceNum;
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirror of LeftMove that scans rightward. The scan stops below
		/// Common.m_lstSelection.Count, so column numbers in the map must stay below that count.
		/// </summary>
		public void RightMove(CustomBookmarklist customBookmarklist)
		{
			int sourceNum = Common.m_lstSelection[customBookmarklist.ItemNo];

			//移動対象がリスト状態かCustomSelectlist状態かわからないので、一応grid状態に持ち込む
			Grid sourceGrid = VisualTreeHelperWrapper.FindAncestor<Grid>(customBookmarklist);
			if (!sourceGrid.Name.Contains("Addlst"))
			{
				sourceGrid = VisualTreeHelperWrapper.FindAncestor<Grid>(sourceGrid);
			}

			int destNum = -1;
			GridLength gl = new GridLength(0, GridUnitType.Star);
			// Searches to the right for the nearest column whose width is not exactly 0 star.
			for (int i = sourceNum + 1; i < Common.m_lstSelection.Count; i++)
			{
				if (grdSelection.ColumnDefinitions[i].Width != gl)
				{
					destNum = i;
					break;
				}
			}

			if (destNum != -1)
			{
				Grid destGrid = GetControlInGridCokumn(grdSelection, destNum) as Grid;
				if (destGrid != null)
				{
					Grid.SetColumn(sourceGrid, destNum);
					Grid.SetColumn(destGrid, sourceNum);
					for (int i = 0; i < Common.m_lstSelection.Count; i++)
					{
						if (Common.m_lstSelection[i] == sourceNum)
						{
							Common.m_lstSelection[i] = destNum;
						}
						else if (Common.m_lstSelection[i] == destNum)
						{
							Common.m_lstSelection[i] = sourceNum;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows or hides category nNo, in lstNumOn order. Convert.ToInt32 turns the flag into a
		/// width of 1* or 0*. The placeholder is then shown at 0.3* and removed as soon as any flag
		/// is true. Hiding the last shown category leaves every flag false, so the placeholder
		/// stays.
		/// </summary>
		public void Display(int nNo, bool bVis)
		{
			Common.m_lstSelection_b[nNo] = bVis;
			grdSelection.ColumnDefinitions[Common.m_lstSelection[nNo]].Width = new GridLength(Convert.ToInt32(bVis), GridUnitType.Star);
			selBorder.Visibility = Visibility.Visible;
			grdSelection.ColumnDefinitions[(int)lstNumOn.Border].Width = new GridLength(0.3, GridUnitType.Star);
			for (int i = 0; i < Common.m_lstSelection_b.Count; i++)
			{
				if (Common.m_lstSelection_b[i])
				{
					selBorder.Visibility = Visibility.Collapsed;
					grdSelection.ColumnDefinitions[(int)lstNumOn.Border].Width = new GridLength(0, GridUnitType.Star);
					return;
				}
			}
		}

		/// <summary>
		/// The window bounds are saved before the base method raises Closing, so they are stored
		/// even if a Closing handler later cancels.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			SaveWindowBounds();

			base.OnClosing(e);
		}

		/// <summary>
		/// Save the window size and position.
		/// </summary>
		private void SaveWindowBounds()
		{
			// The maximised state is recorded first. The window is then switched to Normal before
			// Width and Height are read, so the saved size is the restored size, not the maximised
			// one.
			WelvaVia.Properties.Settings settings = WelvaVia.Properties.Settings.Default;
			settings.WindowMaximized_SelItemWindow = (this.WindowState == WindowState.Maximized);
			this.WindowState = WindowState.Normal;
			settings.WindowWidth_SelItemWindow = this.Width;
			settings.WindowHeight_SelItemWindow = this.Height;
			// Writes the user settings so the next opening of this window can restore them.
			settings.Save();
		}

		/// <summary>
		/// Applies a saved width or height only when it is positive and fits the current work area.
		/// For example, a saved width of 2000 on a 1920-wide work area is ignored and the XAML
		/// width kept. Maximising waits for Loaded because this runs inside the constructor.
		/// </summary>
		private void RecoverWindowBounds()
		{
			WelvaVia.Properties.Settings settings = WelvaVia.Properties.Settings.Default;
			if (settings.WindowWidth_SelItemWindow > 0)
			{
				if (settings.WindowWidth_SelItemWindow <= System.Windows.SystemParameters.WorkArea.Width)
				{
					this.Width = settings.WindowWidth_SelItemWindow;
				}
			}
			if (settings.WindowHeight_SelItemWindow > 0)
			{
				if (settings.WindowHeight_SelItemWindow <= System.Windows.SystemParameters.WorkArea.Height)
				{
					this.Height = settings.WindowHeight_SelItemWindow;
				}
			}
			if (settings.WindowMaximized_SelItemWindow)
			{
				this.Loaded += delegate (object o, RoutedEventArgs e) { this.WindowState = WindowState.Maximized; };
			}
		}

		private void imgPencil_MouseDown(object sender, MouseButtonEventArgs e)
		{
			MessageBox.Show("MouseDown");
		}

		/// <summary>
		/// Enter pressed anywhere in the window acts as OK while btnOK is enabled. The preview
		/// stage sees the key before the focused control does. BtnOK_Click does not use its
		/// arguments, so passing nulls is harmless.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Key == Key.Return && btnOK.IsEnabled)
			{
				BtnOK_Click(null, null);
			}
		}

		/// <summary>
		/// Hides the category behind the given bookmark list, then collapses the star on its
		/// selection list. Cases 0 to 10 use lstCountOn values, which match lstNumOn up to Serial,
		/// and Jikoku and Barcode use lstNumOn values 11 and 12. Any other ItemNo only touches a
		/// new unattached control.
		/// </summary>
		public void Icon_Delete(CustomBookmarklist customBookmarklist)
		{
			FavoriteReturn(customBookmarklist.ItemNo);

			CustomSelectlist csd = new CustomSelectlist();

			switch (customBookmarklist.ItemNo)
			{
				case (int)lstCountOn.Run://0
					csd = lstList_RUN;
					break;
				case (int)lstCountOn.In://1
					csd = lstList_IN;
					break;
				case (int)lstCountOn.Out://2
					csd = lstList_OUT;
					break;
				case (int)lstCountOn.Flg://3
					csd = lstList_FLAG;
					break;
				case (int)lstCountOn.TP://4
					csd = lstList_TP;
					break;
				case (int)lstCountOn.Ether://5
					csd = lstList_Ether;
					break;
				case (int)lstCountOn.MultiSel://6
					csd = lstList_MULTI;
					break;
				case (int)lstCountOn.Free://7
					csd = lstList_FREE;
					break;
				case (int)lstCountOn.Counter://9
					csd = lstList_COUNTER;
					break;
				case (int)lstCountOn.Timer://8
					csd = lstList_TIMER;
					break;
				case (int)lstCountOn.Serial://10
					csd = lstList_SERIAL;
					break;
				case (int)lstNumOn.Jikoku://11
					csd = lstList_JIKOKU;
					break;
				case (int)lstNumOn.Barcode://12
					csd = lstList_BARCODE;
					break;
			}

			csd.StarEnabled = Visibility.Collapsed;
		}

		/// <summary>
		/// Removing a favourite is the same as calling Display with the flag false.
		/// </summary>
		public void FavoriteReturn(int nDelNo)
		{
			Display(nDelNo, false);
		}

		/// <summary>
		/// Rebuilds _NewselItem from a category (lstCountOn value) and a row position, and ignores
		/// -1. Numbered categories take nID from the row and the signal from m_CommonData; fixed
		/// rows get a resource name. nData follows the convention 1 ON, 2 OFF, ValueData for Timer,
		/// Counter and Serial, BarcodeData for the two match rows, and 1 elsewhere. bOnOff decides
		/// whether the ON/OFF panel is usable.
		/// </summary>
		public void SeleChanged(int ItemListCount, int n_SelectedIndex)
		{
			bool bOnOff = false;
			if (n_SelectedIndex != -1)
			{
				if (ItemListCount == (int)lstCountOn.Run)
				{
					// Row 0 is the "-" entry: type Off with nID 0 and data 0, and bOnOff stays
					// false so the panel is disabled.
					if (n_SelectedIndex == 0)
					{
						#region "-"の場合
						SignalItem signal = new SignalItem();
						signal.strName = "-";
						_NewselItem.nType = (int)SelectedItem.nTypeON.Off;
						_NewselItem.nID = 0;
						_NewselItem.nData = 0;
						_NewselItem.signalitem = signal;
						#endregion
					}
					else if (n_SelectedIndex == 1)
					{
						#region RUNの場合
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("RUN").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nType = (int)SelectedItem.nTypeON.Time_RUN_On;
						_NewselItem.nID = 1;
						// nData follows the radios. When neither radio is checked the old nData is
						// kept, and the normalisation at the end sorts it out.
						if (rdoON.IsChecked == true)
						{
							_NewselItem.nData = 1;
						}
						else if (rdoOFF.IsChecked == true)
						{
							_NewselItem.nData = 2;
						}
						bOnOff = true;
						#endregion
					}
					else if (n_SelectedIndex == 2)
					{
						#region INITの場合
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("INIT").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nType = (int)SelectedItem.nTypeON.Time_RUN_Off;
						_NewselItem.nID = 1;
						if (rdoON.IsChecked == true)
						{
							_NewselItem.nData = 1;
						}
						else if (rdoOFF.IsChecked == true)
						{
							_NewselItem.nData = 2;
						}
						bOnOff = true;
						#endregion
					}
				}
				else if (ItemListCount == (int)lstCountOn.In)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.In;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalIN[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = 1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = 2;
					}
					bOnOff = true;
				}
				else if (ItemListCount == (int)lstCountOn.Out)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Out;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalOUT[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = 1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = 2;
					}
					bOnOff = true;
				}
				else if (ItemListCount == (int)lstCountOn.Flg)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Flg;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalFLAG[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = 1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = 2;
					}
					bOnOff = true;
				}
				else if (ItemListCount == (int)lstCountOn.TP)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.TPSW;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalTP[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = 1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = 2;
					}
					bOnOff = true;
				}
				else if (ItemListCount == (int)lstCountOn.Ether)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.ETHER;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalETHER[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = 1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = 2;
					}
					bOnOff = true;
				}
				// A new if-chain starts here, so Timer and the later categories are tested even
				// after an earlier branch ran. Because ItemListCount equals a single value, at
				// most one branch of each chain applies.
				if (ItemListCount == (int)lstCountOn.Timer)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Timer;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.nData = new ValueData();
					_NewselItem.signalitem = MainWindow.m_CommonData.signalTIMER[_NewselItem.nID];
					// Timer items also copy the text of the matching Common.g_Func_Tima entry, so
					// that array needs one entry per timer.
					_NewselItem.Tima = Common.g_Func_Tima[_NewselItem.nID].Set_Text;
				}
				else if (ItemListCount == (int)lstCountOn.Counter)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Count;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.nData = new ValueData();
					_NewselItem.signalitem = MainWindow.m_CommonData.signalCOUNTER[_NewselItem.nID];
				}
				else if (ItemListCount == (int)lstCountOn.Serial)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Serial_RW;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.nData = new ValueData();
					_NewselItem.signalitem = MainWindow.m_CommonData.signalSERIAL[_NewselItem.nID];
				}
				else if (ItemListCount == (int)lstCountOn.SerialError)
				{
					// Serial-error rows get fixed types, names looked up from resources, nID 1 and
					// data 1, and the ON/OFF panel ends up disabled.
					if (n_SelectedIndex == 0)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.ErrSERIAL;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("切出しｴﾗｰ").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					if (n_SelectedIndex == 1)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.ErrSERIALTIMEOUT;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					if (n_SelectedIndex == 2)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.ErrSERIALMECHA;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("機器ｱﾗｰﾑ").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					if (n_SelectedIndex == 3)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.ErrSERIALANS;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("シリアル受信").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					if (n_SelectedIndex == 4)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.SerialTrim;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("シリアル切り出し失敗").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
				}
				else if (ItemListCount == (int)lstCountOn.Jikoku)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Time_Jikoku;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.nData = 1;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalJIKOKU[_NewselItem.nID];
					// Clock items copy the text of the matching Common.g_Func_Clock entry, so that
					// array needs one entry per clock.
					_NewselItem.Clock = Common.g_Func_Clock[_NewselItem.nID].Set_Text;
				}
				else if (ItemListCount == (int)lstCountOn.TPJikoku)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.TPTimeRUN;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.nData = 1;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalTPJIKOKU[_NewselItem.nID];
				}
				else if (ItemListCount == (int)lstCountOn.MultiSel)
				{
					// MULTI and FREE never assign nData, so the value left by the previous
					// selection passes to the normalisation below.
					_NewselItem.nType = (int)SelectedItem.nTypeON.Multi;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalMulti[_NewselItem.nID];
					bOnOff = true;
				}
				else if (ItemListCount == (int)lstCountOn.Free)
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Free_S;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalFREE[_NewselItem.nID];
					bOnOff = true;
				}
				else if (ItemListCount == (int)lstCountOn.Barcode)//バーコードここから
				{
					if (n_SelectedIndex == 0)
					{
						// The two match rows keep the row number as nID and attach fresh
						// BarcodeData. The remaining barcode rows use nID 0 or 1 and are told
						// apart only by nType.
						_NewselItem.nType = (int)SelectedItem.nTypeON.BC;
						_NewselItem.signalitem = MainWindow.m_CommonData.signalBarcode[0];
						_NewselItem.nID = 0;
						_NewselItem.nData = new BarcodeData();
					}
					if (n_SelectedIndex == 1)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.BC;
						_NewselItem.signalitem = MainWindow.m_CommonData.signalBarcode[1];
						_NewselItem.nID = 1;
						_NewselItem.nData = new BarcodeData();
					}
					else if (n_SelectedIndex == 2)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.BC_Run;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("ﾊﾞｰｺｰﾄﾞｽｷｬﾝ").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					else if (n_SelectedIndex == 3)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.BtnClear;
						_NewselItem.signalitem = MainWindow.m_CommonData.signalBarcodeClear[0];
						_NewselItem.nID = 0;
						_NewselItem.nData = 1;
					}
					else if (n_SelectedIndex == 4)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.BtnClear1;
						_NewselItem.signalitem = MainWindow.m_CommonData.signalBarcodeClear[1];
						_NewselItem.nID = 0;
						_NewselItem.nData = 1;
					}
					else if (n_SelectedIndex == 5)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.BtnMemoryClear;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("バーコードテキストクリア").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					else if (n_SelectedIndex == 6)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.BtnMemoryClear1;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("バーコード登録クリア").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
					else if (n_SelectedIndex == 7)
					{
						_NewselItem.nType = (int)SelectedItem.nTypeON.Err_MojiorErr;
						SignalItem signal = new SignalItem();
						signal.strName = this.FindResource("バーコード切り出し失敗").ToString();
						_NewselItem.signalitem = signal;
						_NewselItem.nID = 1;
						_NewselItem.nData = 1;
					}
				}//ここまで
				else if (ItemListCount == (int)lstCountOn.Log)//LOGここから
				{
					_NewselItem.nType = (int)SelectedItem.nTypeON.Logerr;
					SignalItem signal = new SignalItem();
					signal.strName = this.FindResource("ログエラー").ToString();
					_NewselItem.signalitem = signal;
					_NewselItem.nID = 1;
					_NewselItem.nData = 1;
					// Set explicitly so the log entry always leaves the ON/OFF panel disabled.
					bOnOff = false;
				}				//ここまで

				// Normalises data for on/off items. Int 1 checks ON, 2 checks OFF, and 0 becomes
				// ON with data 1. Any non-integer data also becomes ON with data 1. For example,
				// picking an IN row right after a Timer row, with no radio checked, turns the
				// leftover ValueData into 1.
				if (bOnOff == true)
				{
					pnlONOFF.IsEnabled = true;
					if (_NewselItem.nData.GetType().Name == "Int32")
					{
						if ((int)_NewselItem.nData == 1)
						{
							rdoON.IsChecked = true;
						}
						else if ((int)_NewselItem.nData == 2)
						{
							rdoOFF.IsChecked = true;
						}
						else if ((int)_NewselItem.nData == 0)
						{
							rdoON.IsChecked = true;
							_NewselItem.nData = 1;
						}
					}
					else
					{
						rdoON.IsChecked = true;
						_NewselItem.nData = 1;
					}
				}
				else
				{
					// For every other category the panel is disabled and nData stays as the branch
					// above set it.
					pnlONOFF.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// Any radio whose content equals the "ON" resource text sets data 1, and every other radio
		/// sets 2.
		/// </summary>
		private void CkeckChanged(object sender, RoutedEventArgs e)
		{
			if (((RadioButton)sender).Content.ToString() == this.FindResource("ON").ToString())
			{
				_NewselItem.nData = 1;
			}
			else
			{
				_NewselItem.nData = 2;
			}
		}

		/// <summary>
		/// タブ変更時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabAll_SelectedChanged(object sender, RoutedEventArgs e)
		{
			// SelectionChanged from lists nested in the tabs bubbles up to this handler, so only
			// changes raised by a TabControl are handled.
			if (e.OriginalSource is TabControl)
			{
				SelectedIndexDisplay();
				if (m_ConstFlg)
				{
					// The tab index is remembered only after construction, so restoring the saved
					// tab does not feed back into itself.
					Common.m_nTab_Selection = tabAll.SelectedIndex;
				}
			}
		}

		/// <summary>
		/// Clears the marked row in every category pair except nNo, a lstCountOn value, so at most
		/// one category shows a selection. For example, nNo = In leaves both IN lists as they are.
		/// </summary>
		public void SelectedReset(int nNo)
		{
			if (nNo != (int)lstCountOn.Run)
			{
				lstList_RUN.txtSet(-1);
				lstList_RUN_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.In)
			{
				lstList_IN.txtSet(-1);
				lstList_IN_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Out)
			{
				lstList_OUT.txtSet(-1);
				lstList_OUT_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Flg)
			{
				lstList_FLAG.txtSet(-1);
				lstList_FLAG_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.TP)
			{
				lstList_TP.txtSet(-1);
				lstList_TP_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Ether)
			{
				lstList_Ether.txtSet(-1);
				lstList_Ether_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Timer)
			{
				lstList_TIMER.txtSet(-1);
				lstList_TIMER_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Counter)
			{
				lstList_COUNTER.txtSet(-1);
				lstList_COUNTER_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Serial)
			{
				lstList_SERIAL.txtSet(-1);
				lstList_SERIAL_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.SerialError)
			{
				lstList_SERIALERROR.txtSet(-1);
				lstList_SERIALERROR_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Jikoku)
			{
				lstList_JIKOKU.txtSet(-1);
				lstList_JIKOKU_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.TPJikoku)
			{
				lstList_TPJIKOKU.txtSet(-1);
				lstList_TPJIKOKU_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.MultiSel)
			{
				lstList_MULTI.txtSet(-1);
				lstList_MULTI_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Free)
			{
				lstList_FREE.txtSet(-1);
				lstList_FREE_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Barcode)
			{
				lstList_BARCODE.txtSet(-1);
				lstList_BARCODE_.txtSet(-1);
			}
			if (nNo != (int)lstCountOn.Log)
			{
				lstList_LOG.txtSet(-1);
				lstList_LOG_.txtSet(-1);
			}
		}

		/// <summary>
		/// Publishes the working item; Close then runs OnClosing, which saves the window bounds.
		/// </summary>
		private void BtnOK_Click(object sender, RoutedEventArgs e)
		{
			NewselItem = _NewselItem;
			this.Close();
		}

		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			//キャンセルのときはこのウィンドウの変数をヌルにする
			NewselItem = null;
			// Closing also goes through OnClosing, so the bounds are saved on cancel as well.
			this.Close();
		}

		/// <summary>
		/// パレットボタンのイベントハンドラ
		/// </summary>
		/// <param name="pen"></param>
		public void PicPencil_MouseDown(Pen pen)
		{
			// Edits the memo of the row containing the pen. The category comes from the enclosing
			// CustomSelectlist's label, or else from the CustomBookmarklist's label, and the row
			// index from the enclosing ListView. It opens a modal name editor, stores the result
			// in m_CommonData and the row's bindClass, refreshes both lists of that category and
			// calls MainWindow.undo_redo_setting.
			string strName = "";
			if (VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen) != null)
			{
				strName = VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen).ContentLabel.ToString();
			}
			// Falls back to the bookmark list when there is no selection-list ancestor or its
			// label text is empty.
			if (strName == "")
			{
				strName = VisualTreeHelperWrapper.FindAncestor<CustomBookmarklist>(pen).LabelContent.ToString();
			}

			// IndexFromContainer gives -1 when the ListBoxItem is not a container of that
			// ListView, and the method then returns before opening any dialog.
			int nSelectedIndex = VisualTreeHelperWrapper.FindAncestor<ListView>(pen).ItemContainerGenerator.IndexFromContainer(VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen));
			if (nSelectedIndex == -1) return;
			string strWrite = "";
			// The labels matched here are the category captions. Any other caption leaves strWrite
			// empty, and the later switch changes nothing.
			switch (strName)
			{
				case "IN":
					strWrite = MainWindow.m_CommonData.signalIN[nSelectedIndex].strMemo;
					break;
				case "OUT":
					strWrite = MainWindow.m_CommonData.signalOUT[nSelectedIndex].strMemo;
					break;
				case "FLG":
					strWrite = MainWindow.m_CommonData.signalFLAG[nSelectedIndex].strMemo;
					break;
				case "Ether":
					strWrite = MainWindow.m_CommonData.signalETHER[nSelectedIndex].strMemo;
					break;
				case "複数選択":
					strWrite = MainWindow.m_CommonData.signalMulti[nSelectedIndex].strMemo;
					break;
				case "自由入力":
					strWrite = MainWindow.m_CommonData.signalFREE[nSelectedIndex].strMemo;
					break;
				case "TP":
					strWrite = MainWindow.m_CommonData.signalTP[nSelectedIndex].strMemo;
					break;
				case "タイマ":
					strWrite = MainWindow.m_CommonData.signalTIMER[nSelectedIndex].strMemo;
					break;
				case "カウンタ":
					strWrite = MainWindow.m_CommonData.signalCOUNTER[nSelectedIndex].strMemo;
					break;
				case "シリアル":
					strWrite = MainWindow.m_CommonData.signalSERIAL[nSelectedIndex].strMemo;
					break;
				case "時刻":
					strWrite = MainWindow.m_CommonData.signalJIKOKU[nSelectedIndex].strMemo;
					break;
				case "TP時刻":
					strWrite = MainWindow.m_CommonData.signalTPJIKOKU[nSelectedIndex].strMemo;
					break;
			}
			WelvaVia.UserControls.Func_Name_Win name = new WelvaVia.UserControls.Func_Name_Win(strWrite);
			name.Owner = Window.GetWindow(this);
			// ShowDialog blocks until the editor closes, so str_Text is read only after the user
			// has finished.
			name.ShowDialog();

			bindClass bind = (bindClass)VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen).DataContext;

			switch (strName)
			{
				case "IN":
					MainWindow.m_CommonData.signalIN[nSelectedIndex].strMemo = name.str_Text;
					// For IN the row's memo is replaced even by an empty text. The categories
					// below change the row only when the new text is non-empty, while the stored
					// memo is always overwritten.
					bind.LabelMemo = name.str_Text;
					if (lstList_IN.SelList != null)
					{
						// bindClass raises no change notifications, so the lists show the new memo
						// only after their items are refreshed.
						lstList_IN.SelList.Items.Refresh();
					}
					if (lstList_IN_.SelLists != null)
					{
						lstList_IN_.SelLists.Items.Refresh();
					}
					break;
				case "OUT":
					MainWindow.m_CommonData.signalOUT[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_OUT.SelList != null)
					{
						lstList_OUT.SelList.Items.Refresh();
					}
					if (lstList_OUT_.SelLists != null)
					{
						lstList_OUT_.SelLists.Items.Refresh();
					}
					break;
				case "FLG":
					MainWindow.m_CommonData.signalFLAG[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_FLAG.SelList != null)
					{
						lstList_FLAG.SelList.Items.Refresh();
					}
					if (lstList_FLAG_.SelLists != null)
					{
						lstList_FLAG_.SelLists.Items.Refresh();
					}
					break;
				case "Ether":
					MainWindow.m_CommonData.signalETHER[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_Ether.SelList != null)
					{
						lstList_Ether.SelList.Items.Refresh();
					}
					if (lstList_Ether_.SelLists != null)
					{
						lstList_Ether_.SelLists.Items.Refresh();
					}
					break;
				case "複数選択":
					MainWindow.m_CommonData.signalMulti[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_MULTI.SelList != null)
					{
						lstList_MULTI.SelList.Items.Refresh();
					}
					if (lstList_MULTI_.SelLists != null)
					{
						lstList_MULTI_.SelLists.Items.Refresh();
					}
					break;
				case "自由入力":
					MainWindow.m_CommonData.signalFREE[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_FREE.SelList != null)
					{
						lstList_FREE.SelList.Items.Refresh();
					}
					if (lstList_FREE_.SelLists != null)
					{
						lstList_FREE_.SelLists.Items.Refresh();
					}
					break;
				case "TP":
					MainWindow.m_CommonData.signalTP[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_TP.SelList != null)
					{
						lstList_TP.SelList.Items.Refresh();
					}
					if (lstList_TP_.SelLists != null)
					{
						lstList_TP_.SelLists.Items.Refresh();
					}
					break;
				case "タイマ":
					MainWindow.m_CommonData.signalTIMER[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_TIMER.SelList != null)
					{
						lstList_TIMER.SelList.Items.Refresh();
					}
					if (lstList_TIMER_.SelLists != null)
					{
						lstList_TIMER_.SelLists.Items.Refresh();
					}
					break;
				case "カウンタ":
					MainWindow.m_CommonData.signalCOUNTER[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_COUNTER.SelList != null)
					{
						lstList_COUNTER.SelList.Items.Refresh();
					}
					if (lstList_COUNTER_.SelLists != null)
					{
						lstList_COUNTER_.SelLists.Items.Refresh();
					}
					break;
				case "シリアル":
					MainWindow.m_CommonData.signalSERIAL[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_SERIAL.SelList != null)
					{
						lstList_SERIAL.SelList.Items.Refresh();
					}
					if (lstList_SERIAL_.SelLists != null)
					{
						lstList_SERIAL_.SelLists.Items.Refresh();
					}
					break;
				case "時刻":
					MainWindow.m_CommonData.signalJIKOKU[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_JIKOKU.SelList != null)
					{
						lstList_JIKOKU.SelList.Items.Refresh();
					}
					if (lstList_JIKOKU_.SelLists != null)
					{
						lstList_JIKOKU_.SelLists.Items.Refresh();
					}
					break;
				case "TP時刻":
					MainWindow.m_CommonData.signalTPJIKOKU[nSelectedIndex].strMemo = name.str_Text;
					if (name.str_Text != "")
					{
						bind.LabelMemo = name.str_Text;
					}
					if (lstList_TPJIKOKU.SelList != null)
					{
						lstList_TPJIKOKU.SelList.Items.Refresh();
					}
					if (lstList_TPJIKOKU_.SelLists != null)
					{
						lstList_TPJIKOKU_.SelLists.Items.Refresh();
					}
					break;
			}
			// Runs after every memo edit, including a category the switch above did not match.
			MainWindow.undo_redo_setting();
		}

		/// <summary>
		/// Row model for all list controls. Its plain auto-properties raise no change events, so
		/// views must be refreshed after edits. No is the zero-based index decoded by SeleChanged.
		/// OnlyName marks fixed rows with no number or memo. ItemEnabled defaults to true and
		/// LabelMemo to an empty string.
		/// </summary>
		public class bindClass
		{
			public int No { get; set; }
			public string No_Disp { get; set; }
			public string LabelText { get; set; }
			public bool OnlyName { get; set; }
			public bool ItemEnabled { get; set; } = true;
			public string LabelMemo { get; set; } = "";
		}

		/// <summary>
		/// Tab positions in tabAll, with Num following the last value so that it equals the count
		/// of three.
		/// </summary>
		public enum tabSelection
		{
			Bookmark = 0,/////添え字
			IO = 1,
			Function = 2,
			Num,
		};

		/// <summary>
		/// Category ids passed to SeleChanged and SelectedReset, in build order. Border and Num
		/// follow the real categories.
		/// </summary>
		public enum lstCountOn
		{
			Run = 0,
			In,
			Out,
			Flg,
			TP,
			Ether,
			MultiSel,
			Free,
			Timer,
			Counter,
			Serial,
			SerialError,
			Jikoku,
			TPJikoku,
			Barcode,
			Log,
			Border,
			Num,
		};
		/// <summary>
		/// Slot order for the bookmark layout. It has no SerialError, TPJikoku or Log, so Jikoku is
		/// 11 and Barcode 12. Values 0 to 12 index Common.m_lstSelection and
		/// Common.m_lstSelection_b, and Border (13) is the grdSelection column holding the
		/// placeholder.
		/// </summary>
		public enum lstNumOn
		{
			Run = 0,
			In,
			Out,
			Flg,
			TP,
			Ether,
			MultiSel,
			Free,
			Timer,
			Counter,
			Serial,
			Jikoku,
			Barcode,
			Border,
			Num,
		};
	}
}
