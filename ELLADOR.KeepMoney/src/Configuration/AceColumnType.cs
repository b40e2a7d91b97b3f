namespace ELLADOR.KeepMoney.Configuration
{
    /// <summary>
    /// 自动补全框选项
    /// </summary>
    public enum AceColumnType
    {
        /// <summary>
        /// 日期
        /// </summary>
        Date,
        /// <summary>
        /// 账户
        /// </summary>
        Name,
        /// <summary>
        /// 金额
        /// </summary>
        Money,
        /// <summary>
        /// 说明
        /// </summary>
        Note,
        /// <summary>
        /// 标签
        /// </summary>
        Tag,
        /// <summary>
        /// 记事时间
        /// </summary>
        AlertDate,
        /// <summary>
        /// 数量
        /// </summary>
        Count
    }
}
