namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// 金额记录的类型
    /// </summary>
    public enum KMDEntryType
    {
        /// <summary>
        /// 无指定
        /// </summary>
        Normal,
        /// <summary>
        /// 定期存款记录
        /// </summary>
        Regular,
        /// <summary>
        /// 定期过期记录
        /// </summary>
        BankHasExpired,
        /// <summary>
        /// 账户转换记录
        /// </summary>
        Transfer
    }
}
