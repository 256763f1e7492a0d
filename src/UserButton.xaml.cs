/*
 * Code-behind for a control wrapping a radio button. It exposes the button's checked state and
 * group name, and lets callers bind any named content element inside it to a path on that
 * element's data context. When the memo label is bound, the surrounding parenthesis labels are
 * shown only if the path is non-empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;


namespace WelvaVia
{
    /// <summary>
    /// UserButton.xaml の相互作用ロジック
    /// </summary>
    public partial class UserButton : UserControl
    {
        public UserButton()
        {
            InitializeComponent();
        }
        //内側のラジオボタンにチェック状態を設定するプロパティ
        public bool b_Checked
        {
            // Reading throws if IsChecked is null, so the inner button must not be in an
            // indeterminate state.
            get { return _Button.IsChecked.Value; }
            set { _Button.IsChecked = value; }
        }

        public object Group
        {
            // Write-only; buttons given the same group name are mutually exclusive, and a null
            // value throws on ToString.
            set{ this._Button.GroupName = value.ToString(); }
        }

        //UserButtonの中にあるLabelにバインディングするメソッド
        public void SetBinding(string p_strControlName, DependencyProperty p_dependency, string p_strPath, string p_strFormat)
        {
            //UserButtonの中からLabelを探す
            ContentControl p_Content = (ContentControl)this.FindName(p_strControlName);
            if (p_Content != null)
            {
                Binding l_binding = new Binding();
                //ObservableCollectionの値が変わったら変更が反映
                l_binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                // No Source is set, so the path resolves against the element's DataContext.
                l_binding.Path = new PropertyPath(p_strPath);
                BindingOperations.SetBinding(p_Content, p_dependency, l_binding);
                if(p_strFormat != null)
                {
                    p_Content.ContentStringFormat = p_strFormat;
                }
                if (p_strControlName == "Btn_Memo")
                {
                    if (p_strPath.ToString() == "")
                    {
                        this.Kakko_Mae.Content = "";
                        this.Kakko_Ato.Content = "";
                    }
                    else
                    {
                        this.Kakko_Mae.Content = "(";
                        this.Kakko_Ato.Content = ")";
                    }
                }
            }
        }

        private void Btn_Memo_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            
        }
    }
}
