namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// DataTable的枚举名
    /// </summary>
    public enum DataTableName
    {
        /// <summary>
        /// 储存账户的DataTable
        /// </summary>
        Banks,
        /// <summary>
        /// 储存定期存款的DataTable
        /// </summary>
        RegularEntrys
    }
}
