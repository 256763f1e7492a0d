using System;

namespace WelvaVia
{
    /// <summary>
    /// 自由入力機能 (Func_Free_Pro) の信号一覧の１行。
    /// </summary>
    [Serializable]
    public class Free_select
    {
        /// <summary>一覧に出す信号</summary>
        public SignalItem signalitem { get; set; }

        public Free_select()
        {
        }
    }

    /// <summary>
    /// 自由入力機能の論理ボタン１つの DataContext。ボタンの文字は "signalitem.strMemo_btn" に、
    /// 枠の色は "Err.Err_Message_Ene" にバインドされる。
    /// </summary>
    [Serializable]
    public class Free_btn
    {
        /// <summary>ボタンが表す信号</summary>
        public SignalItem signalitem { get; set; }
        /// <summary>このボタンのエラー表示（g_Func_Free[n].Btn[m].Err と同じもの）</summary>
        public Common.Err_Message_class Err { get; set; }

        public Free_btn(SignalItem signalitem, Common.Err_Message_class err)
        {
            this.signalitem = signalitem;
            this.Err = err;
        }
    }
}
