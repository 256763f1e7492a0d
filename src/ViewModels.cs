using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// Minimal DataContext wrapper around one value; bind to "Value". Setting Value raises
    /// PropertyChanged so bound text follows it.
    /// </summary>
    public class ViewModels<T> : INotifyPropertyChanged
    {
        private T _Value;

        public ViewModels(T value)
        {
            _Value = value;
        }

        public T Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            return _Value == null ? "" : _Value.ToString();
        }
    }
}
