/*
 * A modal dialog that edits a deep copy of one of two log trigger slots in ProgramData. The
 * constructor picks the slot from DispType, then fills six groups of selectable rows: a fixed
 * five-row first list, plus IN, OUT, FLAG, TP and Ether rows taken from MainWindow.m_CommonData.
 * Rows are disabled according to the other slot's nType. Callbacks from the list and bookmark user
 * controls edit the copy, and they also edit the layout state shared through Common: the column
 * map, the bookmark flags and the last tab. OK publishes the copy through NewselItem, and every
 * other way of closing leaves it null.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelvaVia.UserControls;
using System.Collections.Generic;    // IEnumerableインターフェース利用のため
using System.ComponentModel;        // ICollectionViewのため
using System.Diagnostics;           // Processのため
using System.Collections.ObjectModel;
using System.Linq;

namespace WelvaVia
{
	/// <summary>
	/// SelItemLogWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class SelItemLogWindow : Window
	{
		/// <summary>
		/// Indices of the list groups, used as indexes into Common.m_lstSelection_Log and
		/// Common.m_lstSelection_b_Log. Border is instead used directly as the grdSelection column
		/// of the central selector, without going through the map.
		/// </summary>
		public enum lstNumLog
		{
			Run = 0,
			In = 1,
			Out = 2,
			Flg = 3,
			TP = 4,
			Ether = 5,
			Border = 6,
			Num = 7,
		}

		public enum tabSelection
		{
			Bookmark = 0,
			IO = 1,
			Num = 2,
		}

		/// <summary>
		/// Working copy that SeleChanged, CkeckChanged and SelectedIndexDisplay read and write. It
		/// is created in the constructor and handed out only by BtnOK_Click.
		/// </summary>
		private SelectedItem _NewselItem;
		/// <summary>
		/// Set true only at the end of the constructor, so tab changes raised while the window is
		/// being built do not overwrite Common.m_nTab_Selection.
		/// </summary>
		private bool m_ConstFlg;
		/// <summary>
		/// Set only by BtnOK_Click, so that OnClosing keeps the result instead of nulling it.
		/// </summary>
		private bool m_bOKFlg;
		private SelectedItem _selItem = new SelectedItem();

		/// <summary>
		/// Result of the dialog. OK leaves the edited copy here; Cancel, or closing the window any
		/// other way, sets it to null, so the caller can tell a cancel by the null.
		/// </summary>
		public SelectedItem NewselItem
		{
			get { return _NewselItem; }
			set { _NewselItem = value; }
		}

		/// <summary>
		/// The DispType chooses the edited slot: OnSelItem_Log1 edits selItemOnItem1, and any other
		/// value edits selItemOnItem2. The enable rules below always look at the opposite slot. The
		/// box argument supplies the window whose resources are borrowed.
		/// </summary>
		public SelItemLogWindow(SelItemWindow.DispType _dispType, ProgramData _programData, Window box)
		{
			// The window's resources are then replaced by those of the window containing box. This
			// must happen before the FindResource calls below, or the resource keys would not
			// resolve.
			InitializeComponent();

			//親ウィンドウからStaticリソースを参照にする
			this.Resources = Window.GetWindow(box).Resources;

			// 初期設定
			SelectedItem _selItem;
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log1)
			{
				_selItem = _programData.selItemOnItem1;
			}
			else
			{
				_selItem = _programData.selItemOnItem2;
			}
			// Edits go to this copy, so ProgramData is untouched until the caller takes
			// NewselItem, and a cancel simply drops the copy.
			_NewselItem = CopyHelper.DeepCopy(_selItem);      // ディープコピー

		   // The first list has five fixed rows in this order: "-", 周期, 信号変化, RUN, INIT. Positions
		   // 0 to 4 must stay in step with the index-0 branches of SeleChanged and with the txtSet
		   // indices in SelectedIndexDisplay.
		   ObservableCollection<SelItemWindow2.bindClass> selItemList = new ObservableCollection<SelItemWindow2.bindClass>();

			SelItemWindow2.bindClass selclass = new SelItemWindow2.bindClass();
			selclass.LabelText = "-";
			selclass.OnlyName = true;
			selItemList.Add(selclass);

			selclass = new SelItemWindow2.bindClass();
			selclass.OnlyName = true;
			selclass.LabelText = this.FindResource("周期").ToString();

			// The 周期 row is disabled when the other slot has nType 17 and selItemOnConnect.nType
			// is 1, or when the other slot has nType 16. For example, editing Log1 while Item2 is
			// 16 disables it. Log2 uses else-if where Log1 uses two ifs, but the nType tests are
			// mutually exclusive, so the outcome is the same.
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log1)
			{
				if (_programData.selItemOnItem2.nType == 17 && _programData.selItemOnConnect.nType == 1)
				{
					selclass.ItemEnabled = false;
				}
				if (_programData.selItemOnItem2.nType == 16)
				{
					selclass.ItemEnabled = false;
				}
			}
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log2)
			{
				if (_programData.selItemOnItem1.nType == 17 && _programData.selItemOnConnect.nType == 1)
				{
					selclass.ItemEnabled = false;
				}
				else if (_programData.selItemOnItem1.nType == 16)
				{
					selclass.ItemEnabled = false;
				}
			}
			selItemList.Add(selclass);

			selclass = new SelItemWindow2.bindClass();
			selclass.OnlyName = true;
			selclass.LabelText = this.FindResource("信号変化").ToString() ;

			// The 信号変化 row stays enabled only when the other slot is 0, or is 16 while
			// selItemOnConnect.nType is not 1. For example, if the other slot is 2, the second
			// test disables it.
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log1)
			{
				if (_programData.selItemOnItem2.nType == 16 && _programData.selItemOnConnect.nType == 1)
				{
					selclass.ItemEnabled = false;
				}
				if (_programData.selItemOnItem2.nType != 16 && _programData.selItemOnItem2.nType != 0)
				{
					selclass.ItemEnabled = false;
				}
			}
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log2)
			{
				if (_programData.selItemOnItem1.nType == 16 && _programData.selItemOnConnect.nType == 1)
				{
					selclass.ItemEnabled = false;
				}
				if (_programData.selItemOnItem1.nType != 16 && _programData.selItemOnItem1.nType != 0)
				{
					selclass.ItemEnabled = false;
				}
			}
			selItemList.Add(selclass);

			selclass = new SelItemWindow2.bindClass();
			selclass.OnlyName = true;
			selclass.LabelText = "RUN";
			// RUN and INIT, like every IN, OUT, FLAG, TP and Ether row below, are disabled
			// whenever the other slot has nType 17.
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
			{
				selclass.ItemEnabled = false;
			}
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
			{
				selclass.ItemEnabled = false;
			}
			selItemList.Add(selclass);

			selclass = new SelItemWindow2.bindClass();
			selclass.OnlyName = true;
			selclass.LabelText = "INIT";
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
			{
				selclass.ItemEnabled = false;
			}
			if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
			{
				selclass.ItemEnabled = false;
			}
			selItemList.Add(selclass);

			// The same collection is handed to both controls of a group, so enable flags and memo
			// edits on a row object show in both.
			lstList_RUN.SelListItems = selItemList;
			lstList_RUN_.SelListItem = selItemList;

		   ObservableCollection<SelItemWindow2.bindClass > selItemList_IN = new ObservableCollection<SelItemWindow2.bindClass>();

			// No is the zero-based index that SeleChanged and txtSet use, while No_Disp is
			// one-based for display; for example ii 0 gives "1:". signalIN must hold at least
			// IN_NUM entries.
			for (int ii = 0; ii < CommonData.IN_NUM; ++ii)
			{
				SelItemWindow2.bindClass lb = new SelItemWindow2.bindClass();
				lb.No = ii;
				lb.No_Disp = (ii+1).ToString() + ":";
				lb.LabelMemo = MainWindow.m_CommonData.signalIN[ii].strMemo;
				lb.LabelText = MainWindow.m_CommonData.signalIN[ii].strName;
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				selItemList_IN.Add(lb);
			}
			lstList_IN.SelListItems = selItemList_IN;
			lstList_IN_.SelListItem = selItemList_IN;

		   ObservableCollection<SelItemWindow2.bindClass> selItemList_OUT = new ObservableCollection<SelItemWindow2.bindClass>();
			// OUT, FLAG, TP and Ether rows follow the same pattern, each bounded by its own
			// CommonData count.
			for (int ii = 0; ii < CommonData.OUT_NUM; ++ii)
			{
				SelItemWindow2.bindClass lb = new SelItemWindow2.bindClass();
				lb.No_Disp = (ii+1).ToString() + ":";
				lb.LabelMemo = MainWindow.m_CommonData.signalOUT[ii].strMemo;
				lb.LabelText = MainWindow.m_CommonData.signalOUT[ii].strName;
				lb.No = ii;
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				selItemList_OUT.Add(lb);
			}
			lstList_OUT.SelListItems = selItemList_OUT;
			lstList_OUT_.SelListItem = selItemList_OUT;

		   ObservableCollection<SelItemWindow2.bindClass> selItemList_FLAG = new ObservableCollection<SelItemWindow2.bindClass>();
			for (int ii = 0; ii < CommonData.FLAG_NUM; ++ii)
			{
				SelItemWindow2.bindClass lb = new SelItemWindow2.bindClass();
				lb.No_Disp = (ii+1).ToString() + ":";
				lb.LabelMemo = MainWindow.m_CommonData.signalFLAG[ii].strMemo;
				lb.LabelText = MainWindow.m_CommonData.signalFLAG[ii].strName;
				lb.No = ii;
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				selItemList_FLAG.Add(lb);
			}
			lstList_FLAG.SelListItems = selItemList_FLAG;
			lstList_FLAG_.SelListItem = selItemList_FLAG;

		   ObservableCollection<SelItemWindow2.bindClass> selItemList_TP = new ObservableCollection<SelItemWindow2.bindClass>();
			for (int ii = 0; ii < CommonData.TP_NUM; ++ii)
			{
				SelItemWindow2.bindClass lb = new SelItemWindow2.bindClass();
				lb.No_Disp = (ii+1).ToString() + ":";
				lb.LabelMemo = MainWindow.m_CommonData.signalTP[ii].strMemo;
				lb.LabelText = MainWindow.m_CommonData.signalTP[ii].strName;
				lb.No = ii;
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				selItemList_TP.Add(lb);
			}
			lstList_TP.SelListItems = selItemList_TP;
			lstList_TP_.SelListItem = selItemList_TP;

		   ObservableCollection<SelItemWindow2.bindClass> selItemList_Ether = new ObservableCollection<SelItemWindow2.bindClass>();
			for (int ii = 0; ii < CommonData.ETHER_NUM; ++ii)
			{
				SelItemWindow2.bindClass lb = new SelItemWindow2.bindClass();
				lb.No_Disp = (ii + 1).ToString() + ":";
				lb.LabelMemo = MainWindow.m_CommonData.signalETHER[ii].strMemo;
				lb.LabelText = MainWindow.m_CommonData.signalETHER[ii].strName;
				lb.No = ii;
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log1 && _programData.selItemOnItem2.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				if (_dispType == SelItemWindow.DispType.OnSelItem_Log2 && _programData.selItemOnItem1.nType == 17)
				{
					lb.ItemEnabled = false;
				}
				selItemList_Ether.Add(lb);
			}
			lstList_Ether.SelListItems = selItemList_Ether;
			lstList_Ether_.SelListItem = selItemList_Ether;

			// SelectedIndexDisplay marks the current item in the now-filled lists.
			// SelectionDisplay places the groups into their columns, and the tab is restored
			// before m_ConstFlg is set, so this restore is not written back.
			SelectedIndexDisplay();
			SelectionDisplay();
			tabAll.SelectedIndex = Common.m_nTab_Selection;

			IconVisible();

			m_ConstFlg = true;
		}

		/// <summary>
		/// Re-applies the current selection once content has rendered, since the constructor call
		/// runs before the window is shown.
		/// </summary>
		private void Window_ContentRendered(object sender, EventArgs e)
		{
			SelectedIndexDisplay();
		}

		/// <summary>
		/// Shows the star icon on each group whose bookmark flag is set. An index with no matching
		/// list, such as Border, writes to a fresh CustomSelectlist that is not in the window.
		/// </summary>
		private void IconVisible()
		{
			for (int ii = 0; ii < Common.m_lstSelection_Log.Count; ++ii)
			{
				CustomSelectlist _lstSel = new CustomSelectlist();
				bool _b = Common.m_lstSelection_b_Log[ii];

				if (ii == (int)lstNumLog.Run) _lstSel = lstList_RUN;
				if (ii == (int)lstNumLog.In) _lstSel = lstList_IN;
				if (ii == (int)lstNumLog.Out) _lstSel = lstList_OUT;
				if (ii == (int)lstNumLog.Flg) _lstSel = lstList_FLAG;
				if (ii == (int)lstNumLog.Ether) _lstSel = lstList_Ether;
				if (ii == (int)lstNumLog.TP) _lstSel = lstList_TP;

				if (_b == true)
				{
					_lstSel.StarEnabled = Visibility.Visible;
				}
				else
				{
					_lstSel.StarEnabled = Visibility.Collapsed;
				}
			}
		}
		/// <summary>
		/// Marks the row for the copy's current nType. In the first list, 0, 16, 17, 6 and 7 map to
		/// rows 0 to 4; in the signal groups, nID is the row. Other nType values mark nothing.
		/// </summary>
		private void SelectedIndexDisplay()
		{
			if (_NewselItem != null)
			{
				// nData may be a boxed int or another object, such as the value object used for
				// 周期, so its type is checked before unboxing. An int of 1 checks ON and an int of
				// 2 checks OFF; any other value leaves the radios as they are.
				if (_NewselItem.nData.GetType().Name == "Int32")
				{
					if ((int)_NewselItem.nData == 1)
					{
						rdoON.IsChecked = true;
					}
					else if ((int)(_NewselItem.nData) == 2)
					{
						rdoOFF.IsChecked = true;
					}
				}

				if (_NewselItem.nType == 0)//-
				{
					this.lstList_RUN.txtSet(0);
					this.lstList_RUN_.txtSet(0);
				}
				else if ((_NewselItem.nType == 16))//周期
				{
					this.lstList_RUN.txtSet(1);
					this.lstList_RUN_.txtSet(1);
				}
				else if ((_NewselItem.nType == 17))//信号変化
				{
					this.lstList_RUN.txtSet(2);
					this.lstList_RUN_.txtSet(2);
				}
				else if ((_NewselItem.nType == 6))//RUN
				{
					this.lstList_RUN.txtSet(3);
					this.lstList_RUN_.txtSet(3);
				}
				else if ((_NewselItem.nType == 7))//INIT
				{
					this.lstList_RUN.txtSet(4);
					this.lstList_RUN_.txtSet(4);
				}

				if (_NewselItem.nType == 1)//IN
				{
					this.lstList_IN.txtSet(_NewselItem.nID);
					this.lstList_IN_.txtSet(_NewselItem.nID);
				}
				if (_NewselItem.nType == 2)//OUT
				{
					this.lstList_OUT.txtSet(_NewselItem.nID);
					this.lstList_OUT_.txtSet(_NewselItem.nID);
				}
				if (_NewselItem.nType == 3)//フラグ
				{
					this.lstList_FLAG.txtSet(_NewselItem.nID);
					this.lstList_FLAG_.txtSet(_NewselItem.nID);
				}
				if (_NewselItem.nType == 9)//TP信号
				{
					this.lstList_TP.txtSet(_NewselItem.nID);
					this.lstList_TP_.txtSet(_NewselItem.nID);
				}
				if (_NewselItem.nType == 8)//ユーザシリアル
				{
					this.lstList_Ether.txtSet(_NewselItem.nID);
					this.lstList_Ether_.txtSet(_NewselItem.nID);
				}
			}
		}
		/// <summary>
		/// Moves each group's grid into the column that Common.m_lstSelection_Log assigns it. Only
		/// columns of bookmarked groups get their width set here, to 1*. The central border column
		/// gets 0.3*, or is hidden with width 0 if any group is bookmarked.
		/// </summary>
		private void SelectionDisplay()
		{
			bool _bIsCenterBook = false;

			for (int ii = 0; ii < Common.m_lstSelection_Log.Count; ++ii)
			{
				Grid _grdAdd = new Grid();
				bool _b = Common.m_lstSelection_b_Log[ii];

				if (ii == (int)lstNumLog.Run) _grdAdd = AddlstRun;
				if (ii == (int)lstNumLog.In) _grdAdd = AddlstIN;
				if (ii == (int)lstNumLog.Out) _grdAdd = AddlstOUT;
				if (ii == (int)lstNumLog.Flg) _grdAdd = AddlstFLG;
				if (ii == (int)lstNumLog.Ether) _grdAdd = AddlstEther;
				if (ii == (int)lstNumLog.TP) _grdAdd = AddlstTP;

				Grid.SetColumn(_grdAdd, Common.m_lstSelection_Log[ii]);
				if (_b == true)
				{
					grdSelection.ColumnDefinitions[Common.m_lstSelection_Log[ii]].Width = new GridLength(1, GridUnitType.Star);
					_bIsCenterBook = true;
				}
			}

			//真ん中のセレクト部分はブックマークが一つでも表示されていれば非表示
			selBorder.Visibility = Visibility.Visible;
			grdSelection.ColumnDefinitions[(int)lstNumLog.Border].Width = new GridLength(0.3, GridUnitType.Star);

			if (_bIsCenterBook == true)
			{
				selBorder.Visibility = Visibility.Hidden;
				grdSelection.ColumnDefinitions[(int)lstNumLog.Border].Width = new GridLength(0, GridUnitType.Star);
			}
		}
		/// <summary>
		/// Returns the first child placed in the given column, or null when there is none.
		/// </summary>
		private static UIElement GetControlInGridCokumn(Grid grid, int column)
		{
			foreach (UIElement child in grid.Children)
			{
				if (Grid.GetColumn(child) == column)
				{
					return child;
				}
			}
			return null;
		}
		/// <summary>
		/// Swaps a bookmarked group with the nearest visible column on its left. grdChild is the
		/// nearest Grid ancestor, or the next one up when the first one's name lacks "Addlst". For
		/// example, with Run in column 0, column 1 at 0*, and In in column 2, moving In left lands
		/// on column 0, so In takes 0 and Run takes 2.
		/// </summary>
		public void LeftMove(CustomBookmarklist customBookmarklist)
		{
			int _Num = Common.m_lstSelection_Log[customBookmarklist.ItemNo];
			Grid grdChild = VisualTreeHelperWrapper.FindAncestor<Grid>(customBookmarklist);
			if (grdChild.Name.Contains("Addlst") == false)
				grdChild = VisualTreeHelperWrapper.FindAncestor<Grid>(grdChild);

			int _LeftNum = -1;
			GridLength gridWidth0 = new GridLength(0, GridUnitType.Star);
			// A column counts as visible when its width is anything other than 0*. GridLength
			// compares both value and unit, so an Auto width counts as visible.
			for (int ii = (_Num - 1); ii >= 0; --ii)
			{
				if (grdSelection.ColumnDefinitions[ii].Width != gridWidth0)
				{
					_LeftNum = ii;
					break;
				}
			}

			if (_LeftNum != -1)
			{
				Grid grdParent = GetControlInGridCokumn(grdSelection, _LeftNum) as Grid;
				if (grdParent != null)
				{
					Grid.SetColumn(grdChild, _LeftNum);
					Grid.SetColumn(grdParent, _Num);

					// Both map entries are swapped as well, so the next SelectionDisplay or move
					// sees the new order.
					for (int ii = 0; ii < Common.m_lstSelection_Log.Count; ++ii)
					{
						if (Common.m_lstSelection_Log[ii] == _Num)
						{
							Common.m_lstSelection_Log[ii] = _LeftNum;
						}
						else if (Common.m_lstSelection_Log[ii] == _LeftNum)
						{
							Common.m_lstSelection_Log[ii] = _Num;
						}
					}
				}
			}
		}
		/// <summary>
		/// Mirror of LeftMove, searching rightward up to the count of m_lstSelection_Log.
		/// </summary>
		public void RightMove(CustomBookmarklist customBookmarklist)
		{
			int _Num = Common.m_lstSelection_Log[customBookmarklist.ItemNo];
			Grid grdChild = VisualTreeHelperWrapper.FindAncestor<Grid>(customBookmarklist);
			if (grdChild.Name.Contains("Addlst") == false)
				grdChild = VisualTreeHelperWrapper.FindAncestor<Grid>(grdChild);

			int _RightNum = -1;
			GridLength gridWidth0 = new GridLength(0, GridUnitType.Star);
			for (int ii = (_Num + 1); ii < Common.m_lstSelection_Log.Count; ++ii)
			{
				if (grdSelection.ColumnDefinitions[ii].Width != gridWidth0)
				{
					_RightNum = ii;
					break;
				}
			}

			if (_RightNum != -1)
			{
				Grid grdParent = GetControlInGridCokumn(grdSelection, _RightNum) as Grid;
				if (grdParent != null)
				{
					Grid.SetColumn(grdChild, _RightNum);
					Grid.SetColumn(grdParent, _Num);

					for (int ii = 0; ii < Common.m_lstSelection_Log.Count; ++ii)
					{
						if (Common.m_lstSelection_Log[ii] == _Num)
						{
							Common.m_lstSelection_Log[ii] = _RightNum;
						}
						else if (Common.m_lstSelection_Log[ii] == _RightNum)
						{
							Common.m_lstSelection_Log[ii] = _Num;
						}
					}
				}
			}
		}
		/// <summary>
		/// Stores the group's bookmark flag and sizes its column to 1* for true or 0* for false,
		/// through Convert.ToInt32. The border is then shown at 0.3* unless any flag is still set,
		/// in which case it is hidden at width 0.
		/// </summary>
		public void Display(int nNo, bool bVis)
		{
			Common.m_lstSelection_b_Log[nNo] = bVis;
			grdSelection.ColumnDefinitions[Common.m_lstSelection_Log[nNo]].Width
				= new GridLength(Convert.ToInt32(bVis), GridUnitType.Star);

			//真ん中のセレクト部分はブックマークが一つでも表示されていれば非表示
			selBorder.Visibility = Visibility.Visible;
			grdSelection.ColumnDefinitions[(int)lstNumLog.Border].Width = new GridLength(0.3, GridUnitType.Star);

			for (int ii = 0; ii < Common.m_lstSelection_b_Log.Count; ++ii)
			{
				if (Common.m_lstSelection_b_Log[ii] == true)
				{
					selBorder.Visibility = Visibility.Hidden;
					grdSelection.ColumnDefinitions[(int)lstNumLog.Border].Width = new GridLength(0, GridUnitType.Star);
					return;
				}
			}
		}
		/// <summary>
		/// Return triggers OK only while btnOK is enabled. The preview handler runs before focused
		/// children see the key.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Key == Key.Return && btnOK.IsEnabled == true)
			{
				this.BtnOK_Click(null, null);
			}
		}

		/// <summary>
		/// Hides the bookmark column first, then collapses the star on the matching list. An ItemNo
		/// outside the six groups collapses a throwaway control.
		/// </summary>
		public void Icon_Delete(CustomBookmarklist customBookmarklist)
		{
			FavoriteReturn(customBookmarklist.ItemNo);
			CustomSelectlist _lstSel = new CustomSelectlist();

			if (customBookmarklist.ItemNo == (int)lstNumLog.Run) _lstSel = lstList_RUN;
			if (customBookmarklist.ItemNo == (int)lstNumLog.In) _lstSel = lstList_IN;
			if (customBookmarklist.ItemNo == (int)lstNumLog.Out) _lstSel = lstList_OUT;
			if (customBookmarklist.ItemNo == (int)lstNumLog.Flg) _lstSel = lstList_FLAG;
			if (customBookmarklist.ItemNo == (int)lstNumLog.TP) _lstSel = lstList_TP;
			if (customBookmarklist.ItemNo == (int)lstNumLog.Ether) _lstSel = lstList_Ether;
			_lstSel.StarEnabled = Visibility.Collapsed;
		}
		public void FavoriteReturn(int nDelNo)
		{
			Display(nDelNo, false);
		}
		/// <summary>
		/// ItemListCount is the group index, matching lstNumLog from Run through Ether, and
		/// n_SelectedIndex is the row; -1 is ignored. In group 0, each row fully resets nType, nID,
		/// nData and signalitem. For example, row 1 stores nType 16 with a value object holding
		/// Common.D_MIN_SHUKITIME. Only INIT and the signal groups enable the ON/OFF panel.
		/// </summary>
		public void SeleChanged(int ItemListCount, int n_SelectedIndex)
		{
			bool bDetailesEnableIs = false;
			if (n_SelectedIndex != -1)
			{
				if (ItemListCount == 0)//統合スパゲティ段
				{
					if (n_SelectedIndex == 0)// "-"
					{
						SignalItem _tmpContentItem = new SignalItem();
						_tmpContentItem.strName = "-";
						_NewselItem.nType = 0;
						_NewselItem.nID = 0;
						_NewselItem.nData = (object)0;
						_NewselItem.signalitem = _tmpContentItem;
					}
					else if (n_SelectedIndex == 1)// "周期":
					{
						SignalItem _tmpContentItem = new SignalItem();
						_tmpContentItem.strName = this.FindResource("周期").ToString();
						_NewselItem.signalitem = _tmpContentItem;
						_NewselItem.nID = 0;
						_NewselItem.nType = 16;
						ValueData_DirectOrHensu _Hensu = new ValueData_DirectOrHensu();
						_Hensu.Value = Common.D_MIN_SHUKITIME;
						_NewselItem.nData = _Hensu;
					}
					else if (n_SelectedIndex == 2)// "信号変化":
					{
						SignalItem _tmpContentItem = new SignalItem();
						_tmpContentItem.strName = this.FindResource("信号変化").ToString();
						_NewselItem.signalitem = _tmpContentItem;
						_NewselItem.nID = 0;
						_NewselItem.nType = 17;
						_NewselItem.nData = (object)1;
					}
					else if (n_SelectedIndex == 3)// "RUN":
					{
						SignalItem _tmpContentItem = new SignalItem();
						_tmpContentItem.strName = "RUN";
						_NewselItem.signalitem = _tmpContentItem;
						_NewselItem.nType = 6;
						_NewselItem.nID = 1;
						_NewselItem.nData = (object)1;
						bDetailesEnableIs = false;
					}
					else if (n_SelectedIndex == 4)// "INIT":
					{
						SignalItem _tmpContentItem = new SignalItem();
						_tmpContentItem.strName = "INIT";
						_NewselItem.signalitem = _tmpContentItem;
						_NewselItem.nType = 7;
						_NewselItem.nID = 1;
						_NewselItem.nData = (object)1;
						bDetailesEnableIs = true;
					}

				}
				else if (ItemListCount == 1)//IN
				{
					// For signal groups, nData follows the radios: ON gives 1 and OFF gives 2.
					// When neither radio is checked, the previous nData is kept.
					_NewselItem.nType = 1;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalIN[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = (object)1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = (object)2;
					}
					bDetailesEnableIs = true;
				}
				else if (ItemListCount == 2)//OUT
				{
					_NewselItem.nType = 2;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalOUT[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = (object)1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = (object)2;
					}
					bDetailesEnableIs = true;
				}
				else if (ItemListCount == 3)//Flag
				{
					_NewselItem.nType = 3;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalFLAG[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = (object)1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = (object)2;
					}
					bDetailesEnableIs = true;
				}
				else if (ItemListCount == 4)//TP信号
				{
					_NewselItem.nType = 9;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalTP[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = (object)1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = (object)2;
					}
					bDetailesEnableIs = true;
				}
				else if (ItemListCount == 5)//ユーザーシリアル
				{
					_NewselItem.nType = 8;
					_NewselItem.nID = n_SelectedIndex;
					_NewselItem.signalitem = MainWindow.m_CommonData.signalETHER[_NewselItem.nID];
					if (rdoON.IsChecked == true)
					{
						_NewselItem.nData = (object)1;
					}
					else if (rdoOFF.IsChecked == true)
					{
						_NewselItem.nData = (object)2;
					}
					bDetailesEnableIs = true;
				}

				// Radios are then synced back from nData: 1 checks ON and 2 checks OFF, while 0 or
				// a non-int value falls back to ON.
				if (bDetailesEnableIs == true)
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
						}
					}
					else
					{
						rdoON.IsChecked = true;
					}
				}
				else
				{
					pnlONOFF.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// A radio whose content text is "ON" stores 1, and any other radio stores 2.
		/// </summary>
		private void CkeckChanged(object sender, RoutedEventArgs e)
		{
			if (((RadioButton)sender).Content.ToString() == "ON")
			{
				_NewselItem.nData = (object)1;
			}
			else
			{
				_NewselItem.nData = (object)2;
			}
	}
		/// <summary>
		/// SelectionChanged bubbles up from nested selectors too, so only events that originate
		/// from a TabControl are handled.
		/// </summary>
		private void tabAll_SelectedChanged(object sender, RoutedEventArgs e)
		{
			if ((e.OriginalSource as TabControl) != null)
			{
				SelectedIndexDisplay();

				if (m_ConstFlg == true)
				{
					Common.m_nTab_Selection = tabAll.SelectedIndex;
				}
			}
		}
		/// <summary>
		/// Clears the marked row (-1) in every group except nNo, so only one group shows a
		/// selection.
		/// </summary>
		public void SelectedReset(int nNo)
		{
			if (nNo != (int)lstNumLog.Run) { this.lstList_RUN.txtSet(-1); this.lstList_RUN_.txtSet(-1); }
			if (nNo != (int)lstNumLog.In) { this.lstList_IN.txtSet(-1); this.lstList_IN_.txtSet(-1); }
			if (nNo != (int)lstNumLog.Out) { this.lstList_OUT.txtSet(-1); this.lstList_OUT_.txtSet(-1); }
			if (nNo != (int)lstNumLog.Flg) { this.lstList_FLAG.txtSet(-1); this.lstList_FLAG_.txtSet(-1); }
			if (nNo != (int)lstNumLog.TP) { this.lstList_TP.txtSet(-1); this.lstList_TP_.txtSet(-1); }
			if (nNo != (int)lstNumLog.Ether) { this.lstList_Ether.txtSet(-1); this.lstList_Ether_.txtSet(-1); }
		}
		/// <summary>
		/// Publishes the edited copy and flags OK, so that OnClosing keeps the result.
		/// </summary>
		private void BtnOK_Click(object sender, RoutedEventArgs e)
		{
			NewselItem = _NewselItem;
			m_bOKFlg = true;
			this.Close();
		}
		/// <summary>
		/// Any close that was not through OK, such as the title bar button, nulls the result before
		/// base handling.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (m_bOKFlg == false)
			{
				NewselItem = null;
			}
			base.OnClosing(e);
		}
		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
			NewselItem = null;
			this.Close();
		}
		/// <summary>
		/// Renames a signal memo through the pencil icon. The group comes from the enclosing list's
		/// caption, and the row comes from the position of the clicked item in the ListView.
		/// </summary>
		public void PicPencil_MouseDown(Pen pen)
		{
			string _StrItem = "";
			if (VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen) != null)
			{
				// The group is identified by caption text: the list's ContentLabel, or the
				// bookmark's LabelContent when that is empty. Captions with no matching case leave
				// _Name empty.
				_StrItem = VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen).ContentLabel.ToString();
			}
			if (_StrItem == "")
			{
				_StrItem = VisualTreeHelperWrapper.FindAncestor<CustomBookmarklist>(pen).LabelContent.ToString();
			}
			int _nNICHI = VisualTreeHelperWrapper.FindAncestor<ListView>(pen).ItemContainerGenerator.IndexFromContainer(VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen));
			// When the clicked row cannot be found, nothing is edited.
			if (_nNICHI == -1)
			{
				return;
			}

			string _Name = "";
			switch (_StrItem)
			{
				case "IN":
					_Name = MainWindow.m_CommonData.signalIN[_nNICHI].strMemo;
					break;
				case "OUT":
					_Name = MainWindow.m_CommonData.signalOUT[_nNICHI].strMemo;
					break;
				case "FLAG":
					_Name = MainWindow.m_CommonData.signalFLAG[_nNICHI].strMemo;
					break;
				case "Ether":
					_Name = MainWindow.m_CommonData.signalETHER[_nNICHI].strMemo;
					break;
				case "複数選択":
					_Name = MainWindow.m_CommonData.signalMulti[_nNICHI].strMemo;
					break;
				case "自由入力":
					_Name = MainWindow.m_CommonData.signalFREE[_nNICHI].strMemo;
					break;

				case "TP":
					_Name = MainWindow.m_CommonData.signalTP[_nNICHI].strMemo;
					break;
				case "タイマ":
					_Name = MainWindow.m_CommonData.signalTIMER[_nNICHI].strMemo;
					break;
				case "カウンタ":
					_Name = MainWindow.m_CommonData.signalCOUNTER[_nNICHI].strMemo;
					break;
				case "シリアル":
					_Name = MainWindow.m_CommonData.signalSERIAL[_nNICHI].strMemo;
					break;
				case "時刻":
					_Name = MainWindow.m_CommonData.signalJIKOKU[_nNICHI].strMemo;
					break;
				case "TP時刻":
					_Name = MainWindow.m_CommonData.signalTPJIKOKU[_nNICHI].strMemo;
					break;
			}

			// The rename dialog is modal and owned by this window. Whatever text is in str_Text
			// once ShowDialog returns is written back below.
			UserControls.Func_Name_Win fnwin = new UserControls.Func_Name_Win(_Name);
			fnwin.Owner = Window.GetWindow(this);
			fnwin.ShowDialog();

			// The clicked row's bound object is updated together with the shared signal table, and
			// both controls of the group refresh so the row redraws. The write-back handles only
			// the IN, OUT, FLAG, Ether and TP captions.
			SelItemWindow2.bindClass _bind = (SelItemWindow2.bindClass)VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen).DataContext;
			switch (_StrItem)
			{
				case "IN":
					MainWindow.m_CommonData.signalIN[_nNICHI].strMemo = fnwin.str_Text;
					_bind.LabelMemo = fnwin.str_Text;
					if (lstList_IN.SelList != null)
					{
						lstList_IN.SelList.Items.Refresh();
					}
					if (lstList_IN_.SelLists != null)
					{
						lstList_IN_.SelLists.Items.Refresh();
					}
					break;
				case "OUT":
					MainWindow.m_CommonData.signalOUT[_nNICHI].strMemo = fnwin.str_Text;
					_bind.LabelMemo = fnwin.str_Text;
					if (lstList_OUT.SelList != null)
					{
						lstList_OUT.SelList.Items.Refresh();
					}
					if (lstList_OUT_.SelLists != null)
					{
						lstList_OUT_.SelLists.Items.Refresh();
					}
					break;
				case "FLAG":
					MainWindow.m_CommonData.signalFLAG[_nNICHI].strMemo = fnwin.str_Text;
					_bind.LabelMemo = fnwin.str_Text;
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
					MainWindow.m_CommonData.signalETHER[_nNICHI].strMemo = fnwin.str_Text;
					_bind.LabelMemo = fnwin.str_Text;
					if (lstList_Ether.SelList != null)
					{
						lstList_Ether.SelList.Items.Refresh();
					}
					if (lstList_Ether_.SelLists != null)
					{
						lstList_Ether_.SelLists.Items.Refresh();
					}
					break;

				case "TP":
					MainWindow.m_CommonData.signalTP[_nNICHI].strMemo = fnwin.str_Text;
					_bind.LabelMemo = fnwin.str_Text;
					if (lstList_TP.SelList != null)
					{
						lstList_TP.SelList.Items.Refresh();
					}
					if (lstList_TP_.SelLists != null)
					{
						lstList_TP_.SelLists.Items.Refresh();
					}
					break;
			}

			// Records the memo edit with the main window's undo/redo handling.
			MainWindow.undo_redo_setting();
		}
	}
}
