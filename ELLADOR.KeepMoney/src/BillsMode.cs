namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// 账单查看模式
    /// </summary>
    public enum BillsMode
    {
        /// <summary>
        /// 按月查看
        /// </summary>
        Month,
        /// <summary>
        /// 按账户査看
        /// </summary>
        Bill
    }
}
