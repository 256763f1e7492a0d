/*
 * A help window lines up its text cells in one shared width. The load handler sets the window's
 * DataContext to the view model. Each reference TextBlock then reports its measured width as it
 * loads. The view model keeps the largest width seen in CellWidth, and its change notification
 * lets bound cells resize together.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// Help_LOG_Save.xaml の相互作用ロジック
    /// </summary>
    public partial class Help_LOG_Save : Window
    {
        public class Help_LOG_Save_ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Starts at 0, so the first measured cell always sets it.
            /// </summary>
            private double _cellWidth;

            public double CellWidth
            {
                get => _cellWidth;
                set
                {
                    _cellWidth = value;
                    // Raised on every set, even when the value is the same.
                    OnPropertyChanged(nameof(CellWidth));
                }
            }

            public ObservableCollection<CellData> CellsRUN { get; set; }
            public ObservableCollection<CellData> CellsSTOP { get; set; }
            public ObservableCollection<CellData> Cells { get; set; }

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string name)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
        public class CellData
        {
            private string _Txt = "";
            public string Txt { get => _Txt; set => _Txt = value; }
        }

        public Help_LOG_Save.Help_LOG_Save_ViewModel LOG_Save_ViewModel = new Help_LOG_Save_ViewModel();

        public Help_LOG_Save()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = LOG_Save_ViewModel;
        }

        /// <summary>
        /// Does nothing until DataContext holds the view model, so it relies on the load handler
        /// having run first. The width only grows: cells measuring 40, 65 and 52 leave CellWidth at
        /// 65.
        /// </summary>
        private void OnReferenceCellLoaded(object sender, RoutedEventArgs e)
        {
            var cell = sender as TextBlock;
            if (cell != null)
            {
                var viewModel = DataContext as Help_LOG_Save_ViewModel;
                if (viewModel != null && cell.ActualWidth > viewModel.CellWidth)
                {
                    viewModel.CellWidth = cell.ActualWidth;
                }
            }
        }
    }
}
