using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelvaVia;

namespace WelvaVia.Forms
{
	/// <summary>
	/// WinSigSelect_Func.xaml の相互作用ロジック
	/// 機能ブロック（タイマ・カウンタ・シリアル等）の入力信号を選ぶ。
	/// ShowDialog 後に signal を読む。OK で閉じた時だけ signal.signalitem が null 以外になる。
	/// Tag_Kind は CtrlUsbDevice.SignalItem_Convert と同じ種類番号、Tag_Num は 1 始まり。
	/// ONOFF_Num は 1:ON 2:OFF（pnl_ONOFF_par を外された時は渡された値のまま）。
	/// </summary>
	public partial class WinSigSelect_Func : Window
	{
		/// <summary>
		/// 選んだ信号（コンストラクタで渡したもの。OK で選択内容に置き換わる）
		/// </summary>
		public sigsele_lst_class signal { get; set; }

		/// <summary>
		/// 種類リストの1行
		/// </summary>
		private class KindItem
		{
			public int Kind { get; set; }
			public string Name { get; set; }
			public IEnumerable Signals { get; set; }
		}

		/// <summary>
		/// 信号リストの1行
		/// </summary>
		private class SignalRow
		{
			public int Num { get; set; }
			public SignalItem Item { get; set; }
			public string Text { get; set; }
		}

		public WinSigSelect_Func(sigsele_lst_class sigsele)
		{
			InitializeComponent();
			if (Common.main != null)
			{
				Resources = Common.main.Resources;
			}
			// A null argument becomes an empty selection. This keeps signal non-null, and
			// btnOK_Click reads signal.ONOFF_Num when the ON/OFF panel is removed.
			if (sigsele == null)
			{
				sigsele = new sigsele_lst_class();
			}
			signal = sigsele;

			// MainWindow の初期化中にも作られる（リソース確認用にすぐ Close される）ので、
			// 信号一覧が無い時はリストを作らない
			if (MainWindow.m_CommonData == null)
			{
				return;
			}
			CommonData d = MainWindow.m_CommonData;
			List<KindItem> kinds = new List<KindItem>();
			// Kind numbers skip from 10 to 14 and 28. They must equal Tag_Kind values, not list
			// positions, because Tag_Kind is matched against Kind below.
			kinds.Add(new KindItem() { Kind = 1, Name = FindResource("IN").ToString(), Signals = d.signalIN });
			kinds.Add(new KindItem() { Kind = 2, Name = FindResource("OUT").ToString(), Signals = d.signalOUT });
			kinds.Add(new KindItem() { Kind = 3, Name = FindResource("FLAG").ToString(), Signals = d.signalFLAG });
			kinds.Add(new KindItem() { Kind = 4, Name = FindResource("Ether").ToString(), Signals = d.signalETHER });
			kinds.Add(new KindItem() { Kind = 5, Name = FindResource("TP").ToString(), Signals = d.signalTP });
			kinds.Add(new KindItem() { Kind = 6, Name = FindResource("Multi").ToString(), Signals = d.signalMulti });
			kinds.Add(new KindItem() { Kind = 7, Name = FindResource("Free").ToString(), Signals = d.signalFREE });
			kinds.Add(new KindItem() { Kind = 8, Name = FindResource("Timer").ToString(), Signals = d.signalTIMER });
			kinds.Add(new KindItem() { Kind = 9, Name = FindResource("Counter").ToString(), Signals = d.signalCOUNTER });
			kinds.Add(new KindItem() { Kind = 10, Name = FindResource("Serial").ToString(), Signals = d.signalSERIAL });
			kinds.Add(new KindItem() { Kind = 14, Name = FindResource("Jikoku").ToString(), Signals = d.signalJIKOKU });
			kinds.Add(new KindItem() { Kind = 28, Name = FindResource("TPJikoku").ToString(), Signals = d.signalTPJIKOKU });
			lstKind.ItemsSource = kinds;

			// ON/OFF の初期値（2 の時だけ OFF）
			if (sigsele.ONOFF_Num == 2)
			{
				rdoOFF.IsChecked = true;
			}
			else
			{
				rdoON.IsChecked = true;
			}

			// 今の信号を選んでおく
			foreach (KindItem k in kinds)
			{
				if (k.Kind == sigsele.Tag_Kind)
				{
					// Selecting the kind raises lstKind_SelectionChanged at once, which fills
					// lstSignal. That is why lstSignal.Items can be searched on the next line.
					lstKind.SelectedItem = k;
					foreach (SignalRow r in lstSignal.Items)
					{
						if (r.Num == sigsele.Tag_Num)
						{
							// Selecting the row raises lstSignal_SelectionChanged, which enables
							// OK again after the kind change disabled it.
							lstSignal.SelectedItem = r;
							lstSignal.ScrollIntoView(r);
							break;
						}
					}
					break;
				}
			}
			// When Tag_Kind matches no kind (for example 0), the first kind is selected so the
			// signal list is still filled.
			if (lstKind.SelectedIndex < 0)
			{
				lstKind.SelectedIndex = 0;
			}
		}

		private void lstKind_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			KindItem k = lstKind.SelectedItem as KindItem;
			List<SignalRow> rows = new List<SignalRow>();
			if (k != null && k.Signals != null)
			{
				// num counts every element, including ones that are not a SignalItem. Num
				// therefore stays the 1-based position in the source list and matches Tag_Num.
				// Example: if the second element is null, the third row still gets Num 3.
				int num = 1;
				foreach (object o in k.Signals)
				{
					SignalItem s = o as SignalItem;
					if (s != null)
					{
						string text = s.strName;
						if (!string.IsNullOrEmpty(s.strMemo))
						{
							text += " (" + s.strMemo + ")";
						}
						rows.Add(new SignalRow() { Num = num, Item = s, Text = text });
					}
					num++;
				}
			}
			lstSignal.ItemsSource = rows;
			// New rows replace the old ones, so the previous signal choice is gone. OK stays off
			// until a signal is picked again.
			btnOK.IsEnabled = false;
		}

		private void lstSignal_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			btnOK.IsEnabled = (lstSignal.SelectedItem != null);
		}

		private void lstSignal_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (lstSignal.SelectedItem != null)
			{
				// Double-click goes through the same path as OK, so the result is built
				// identically.
				btnOK_Click(null, null);
			}
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			KindItem k = lstKind.SelectedItem as KindItem;
			SignalRow r = lstSignal.SelectedItem as SignalRow;
			if (k == null || r == null)
			{
				return;
			}
			// A new object is built and the passed one is never changed. After Cancel, signal is
			// still the object given to the constructor.
			sigsele_lst_class s = new sigsele_lst_class();
			s.signalitem = r.Item;
			s.WinSigSele_text = r.Item.strName;
			s.Signal = r.Item.strName;
			s.MEMO = r.Item.strMemo;
			s.Tag_Kind = k.Kind;
			s.Tag_Num = r.Num;
			// ON/OFF 欄が外されている時（シリアル送信信号など）は渡された値のまま
			if (grid_Ground.Children.Contains(pnl_ONOFF_par))
			{
				s.ONOFF_Num = (rdoOFF.IsChecked == true) ? 2 : 1;
				s.ONOFF = FindResource(s.ONOFF_Num == 2 ? "OFF" : "ON").ToString();
			}
			else
			{
				s.ONOFF_Num = signal.ONOFF_Num;
				s.ONOFF = signal.ONOFF;
			}
			signal = s;
			Close();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 信号選択の結果、および機能ブロックが持つ信号設定（item_class / signal_joken 等）
		/// </summary>
		[Serializable]
		public class sigsele_lst_class : INotifyPropertyChanged
		{
			private SignalItem _signalitem;
			private string _WinSigSele_text = "";
			private int _Tag_Kind;
			private int _Tag_Num;
			private int _ONOFF_Num;
			private string _ONOFF = "";
			private string _Signal = "";
			private string _MEMO = "";

			/// <summary>選んだ信号（未選択は null）</summary>
			public SignalItem signalitem
			{
				get { return _signalitem; }
				set { _signalitem = value; OnPropertyChanged("signalitem"); }
			}
			/// <summary>表示する信号名</summary>
			public string WinSigSele_text
			{
				get { return _WinSigSele_text; }
				set { _WinSigSele_text = value; OnPropertyChanged("WinSigSele_text"); }
			}
			/// <summary>種類番号（1:IN 2:OUT 3:FLAG 4:Ether 5:TP 6:Multi 7:Free 8:Timer 9:Counter 10:Serial 14:時刻 28:TP時刻）</summary>
			public int Tag_Kind
			{
				get { return _Tag_Kind; }
				set { _Tag_Kind = value; OnPropertyChanged("Tag_Kind"); }
			}
			/// <summary>信号番号（1 始まり）</summary>
			public int Tag_Num
			{
				get { return _Tag_Num; }
				set { _Tag_Num = value; OnPropertyChanged("Tag_Num"); }
			}
			/// <summary>1:ON 2:OFF それ以外:指定なし</summary>
			public int ONOFF_Num
			{
				get { return _ONOFF_Num; }
				set { _ONOFF_Num = value; OnPropertyChanged("ONOFF_Num"); }
			}
			/// <summary>ON/OFF の表示文字</summary>
			public string ONOFF
			{
				get { return _ONOFF; }
				set { _ONOFF = value; OnPropertyChanged("ONOFF"); }
			}
			/// <summary>信号名</summary>
			public string Signal
			{
				get { return _Signal; }
				set { _Signal = value; OnPropertyChanged("Signal"); }
			}
			/// <summary>信号のメモ</summary>
			public string MEMO
			{
				get { return _MEMO; }
				set { _MEMO = value; OnPropertyChanged("MEMO"); }
			}

			/// <summary>
			/// The event's backing field is excluded from serialization, so attached handlers are
			/// not serialized with the data.
			/// </summary>
			[field: NonSerialized]
			public event PropertyChangedEventHandler PropertyChanged;

			private void OnPropertyChanged(string name)
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
