namespace ELLADOR.KeepMoneyLibrary.Util {
    /// <summary>
    /// Stored in the row as its integer value, so member order must stay fixed.
    /// </summary>
    public enum KMDEntryType {
        Normal,//正常
        Regular,//定时
        /// <summary>
        /// 钱袋失效
        /// </summary>
        BankHasExpired,
        /// <summary>
        /// 钱袋转移
        /// </summary>
        Transfer
    }
}
