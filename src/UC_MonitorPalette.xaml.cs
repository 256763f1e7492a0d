/*
 * Code-behind for a palette item that holds a signal's display name, original name, spacing text,
 * index and owning palette window, and notifies bindings only when the display name changes. The
 * constructor loads the XAML and gives the name text element a view model built from IO_name as it
 * stands at that moment. Later assignments to IO_name go out through PropertyChanged instead. The
 * other properties are plain stored values that raise no notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;


namespace WelvaVia
{
    /// <summary>
    /// UC_MonitorPalette.xaml の相互作用ロジック
    /// </summary>
    public partial class UC_MonitorPalette : UserControl ,INotifyPropertyChanged
    {
        private String _IO_name;
        public String IO_name
        {
            get { return _IO_name; }
            set
            {
                _IO_name = value;
                // This is the only setter here that raises PropertyChanged, and it passes the
                // property name as a literal string.
                OnPropertyChanged("IO_name");
            }
        }
        private String _Space;
        public String Space
        {
            get { return _Space; }
            set { _Space = value; }
        }
        private String _IO_name_origin;
        public String IO_name_origin
        {
            get { return _IO_name_origin; }
            set { _IO_name_origin = value; }
        }
        private Int32 _Signal_Index;
        public Int32 Signal_Index
        {
            get { return _Signal_Index; }
            set { _Signal_Index = value; }
        }
        private MonitorPaletteWindow _MonitorPaletteWin;
        public MonitorPaletteWindow MonitorPaletteWin
        {
            get { return _MonitorPaletteWin; }
            set { _MonitorPaletteWin = value; }
        }

        public UC_MonitorPalette()
        {
            InitializeComponent();
            IO_Name_Text.DataContext = new ViewModels<String>(IO_name);
        }

        private void Cross_btn_Click(object sender, RoutedEventArgs e)
        {
            
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private void OnPropertyChanged(string name)
        {
            // Copying the handler to a local keeps an unsubscribe between the null check and the
            // call from causing a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        private void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }
    }
}
