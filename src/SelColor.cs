using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// プログラム行の各項目に付く枠の色と太さ。比較・検索で差異や一致を示すときに書き換えられる。
    /// CustomInputBox は "programOutData[i].Sel01_1_01.BorderColor" のように直接バインドするので、
    /// 値を書き換えただけで枠が描き直されるよう変更を通知する。
    /// </summary>
    [Serializable]
    public class SelColor : INotifyPropertyChanged
    {
        /// <summary>
        /// 枠の既定色。ProgramClear_Log・SelColorClear が戻す薄い灰色 (200,200,200)。
        /// どのスレッドで作られた行でも使えるよう凍結して共有する。
        /// </summary>
        public static readonly SolidColorBrush DefaultBorderColor = CreateDefaultBorderColor();

        /// <summary>枠の既定の太さ (1)。</summary>
        public static readonly Thickness DefaultBorderThick = new Thickness(1, 1, 1, 1);

        /// <summary>
        /// Freezing makes the shared brush read-only, which lets WPF use one instance from any
        /// thread. Setting a property on it afterwards throws.
        /// </summary>
        private static SolidColorBrush CreateDefaultBorderColor()
        {
            SolidColorBrush brush = new SolidColorBrush(Color.FromRgb(200, 200, 200));
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Every instance starts with the shared frozen defaults. To change the color, assign a new
        /// brush, because the default brush cannot be modified.
        /// </summary>
        private SolidColorBrush _BorderColor = DefaultBorderColor;
        private Thickness _BorderThick = DefaultBorderThick;

        public SelColor()
        {
        }

        /// <summary>枠の色</summary>
        public SolidColorBrush BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;
                RaisePropertyChanged("BorderColor");
            }
        }

        /// <summary>枠の太さ</summary>
        public Thickness BorderThick
        {
            get { return _BorderThick; }
            set
            {
                _BorderThick = value;
                RaisePropertyChanged("BorderThick");
            }
        }

        /// <summary>
        /// The handler list is left out of serialization, so subscribers such as bindings are not
        /// written and need not be serializable.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate first keeps the null check and the call on the same handler list,
        /// even if a subscriber detaches in between.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
