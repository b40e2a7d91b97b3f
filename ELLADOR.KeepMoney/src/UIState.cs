namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// 用户界面初始状态
    /// </summary>
    public enum UIState
    {
        /// <summary>
        /// 空界面，刚刚打开程序的状态
        /// </summary>
        Init,
        /// <summary>
        /// 打开的主文件
        /// </summary>
        OpenKMD,
        /// <summary>
        /// 开始编辑账户，MenuEdit关闭
        /// </summary>
        ConfigEditMenu,
        /// <summary>
        /// 当编辑账户时的状态
        /// </summary>
        ConfigBankMenu,
        /// <summary>
        /// 当数据源发生变化时的状态
        /// </summary>
        DataHasBeenChanged
    }
}
