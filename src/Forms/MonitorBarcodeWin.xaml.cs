/*
 * Builds a barcode monitor window from shared data. It binds the read, match and free-text fields
 * to the common monitorData object. It then creates one numbered, read-only row for each barcode
 * text entry and one for each barcode master entry, each bound to that entry's Letter property.
 * Closing hides the window instead of closing it unless Close_flg is set, so the same instance can
 * be shown again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;

using WelvaVia;

namespace WelvaVia.Forms
{
	/// <summary>
	/// MonitorBarcodeWin.xaml の相互作用ロジック
	/// </summary>
	public partial class MonitorBarcodeWin : Window
	{
        //バーコードデジタル部品ウィンド
        public ObservableCollection<BarcodeList> BarcodeList_Item
        {
            get { return _BarcodeLise_Items; }
            set { _BarcodeLise_Items = value; }
        }
        private ObservableCollection<BarcodeList> _BarcodeLise_Items = new ObservableCollection<BarcodeList>();

        /// <summary>
        /// Row type that pairs a number with a string value, used as the element type of
        /// BarcodeList_Item.
        /// </summary>
        public class BarcodeList
        {
            public int No { get; set; }
            public string Value { get; set; }
        }

        public MonitorBarcodeWin()
		{
			InitializeComponent();
            ObservableCollection<BarcodeList> _BarcodeLise_Items = new ObservableCollection<BarcodeList>();

            // All five fields share one monitorData object as their DataContext.
            ReadBarcode_Text.DataContext = MainWindow.m_CommonData.monitorData;
            ReadBarcode_Text_set2.DataContext = MainWindow.m_CommonData.monitorData;
            MutchBarcode_Text.DataContext = MainWindow.m_CommonData.monitorData;
            MutchBarcode_Text_set2.DataContext = MainWindow.m_CommonData.monitorData;
            FreeText.DataContext = MainWindow.m_CommonData.monitorData;

			//バーコードデータ部品（テキスト）
			for (int i = 0; i < CommonData.BACODETEXT_NUM; i++)
			{
				// Each row is a two-column grid: an auto-width column for a 36-pixel number label
				// and a star column for a text box that is never narrower than 460.
				Grid grid = new Grid();
				ColumnDefinition colDef1 = new ColumnDefinition();
				colDef1.Width = GridLength.Auto;
				ColumnDefinition colDef2 = new ColumnDefinition();
				colDef2.Width = new GridLength(460, GridUnitType.Star);
				grid.ColumnDefinitions.Add(colDef1);
				grid.ColumnDefinitions.Add(colDef2);
				grid.Margin = new Thickness(5, 2, 5, 2);

				Label InNoLabel = new Label();
				InNoLabel.Width = 36;
				InNoLabel.HorizontalContentAlignment = HorizontalAlignment.Center;
				InNoLabel.VerticalContentAlignment = VerticalAlignment.Center;
				// The label is 1-based, so entry index 0 shows "1".
				InNoLabel.Content = (i + 1).ToString();

				TextBox barcodeTextBox = new TextBox();
				barcodeTextBox.MinWidth = 460;
				barcodeTextBox.HorizontalContentAlignment = HorizontalAlignment.Left;
				barcodeTextBox.VerticalContentAlignment = VerticalAlignment.Center;
				barcodeTextBox.Background = Brushes.WhiteSmoke;
				barcodeTextBox.IsReadOnly = true;
				// The "Letter" path resolves against BarcodeTextMonitor[i], so each box shows its
				// own entry's Letter, and IsReadOnly keeps the user from editing it.
				barcodeTextBox.DataContext = MainWindow.m_CommonData.BarcodeTextMonitor[i];
				barcodeTextBox.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Letter"));

				grid.Children.Add(InNoLabel);
				grid.Children.Add(barcodeTextBox);

				Grid.SetColumn(InNoLabel, 0);
				Grid.SetColumn(barcodeTextBox, 1);

				BarcodeTextList_StackPanel.Items.Add(grid);
			}

			//バーコードマスタ部品（テキスト）
			for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
			{
				Grid grid = new Grid();
				ColumnDefinition colDef1 = new ColumnDefinition();
				colDef1.Width = GridLength.Auto;
				ColumnDefinition colDef2 = new ColumnDefinition();
				colDef2.Width = new GridLength(460, GridUnitType.Star);
				grid.ColumnDefinitions.Add(colDef1);
				grid.ColumnDefinitions.Add(colDef2);
				grid.Margin = new Thickness(5, 2, 5, 2);

				Label InNoLabel = new Label();
				InNoLabel.Width = 36;
				InNoLabel.HorizontalContentAlignment = HorizontalAlignment.Center;
				InNoLabel.VerticalContentAlignment = VerticalAlignment.Center;
				InNoLabel.Content = (i + 1).ToString();

				TextBox barcodeTextBox = new TextBox();
				barcodeTextBox.MinWidth = 460;
				barcodeTextBox.HorizontalContentAlignment = HorizontalAlignment.Left;
				barcodeTextBox.VerticalContentAlignment = VerticalAlignment.Center;
				barcodeTextBox.Background = Brushes.WhiteSmoke;
				barcodeTextBox.IsReadOnly = true;
				barcodeTextBox.DataContext = MainWindow.m_CommonData.BarcodeMasterMonitor[i];
				barcodeTextBox.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Letter"));

				grid.Children.Add(InNoLabel);
				grid.Children.Add(barcodeTextBox);

				Grid.SetColumn(InNoLabel, 0);
				Grid.SetColumn(barcodeTextBox, 1);

				BarcodeMasterList_StackPanel.Items.Add(grid);
			}
		}
		/// <summary>
		/// Defaults to false, so a close request only hides the window; a caller must set it to
		/// true before Close for the window to really close.
		/// </summary>
		public bool Close_flg;
		private void MonitorBarcodeWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Close_flg == false)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
