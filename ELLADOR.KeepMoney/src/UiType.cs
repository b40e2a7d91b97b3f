namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// 界面类型
    /// </summary>
    public enum UiType
    {
        /// <summary>
        /// 账簿界面
        /// </summary>
        Money,

        /// <summary>
        /// Gtd界面
        /// </summary>
        Gtd,

        /// <summary>
        /// 统计界面
        /// </summary>
        Book
    }
}
