namespace WelvaVia
{
    /// <summary>
    /// 読み込んだプログラム１行分のコマンド（CommandConvert_Write の逆向き）。
    /// 装置から読んだとき (MainWindow.ProgramWriteRead.cs) もファイルから読んだとき (ReadFile) も、
    /// CommandRead で解析する直前に対の２行をここへ置く。
    /// </summary>
    public static class CommandConvert_Read
    {
        /// <summary>プログラム命令 ("0NA"…)</summary>
        public static string Command_Pro { get; set; } = "";

        /// <summary>値の条件命令 ("0NC"…)</summary>
        public static string Command_Value { get; set; } = "";
    }
}
