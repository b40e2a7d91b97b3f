namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// 列表框检查项链接类型
    /// </summary>
    public enum CheckItemLinkType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 选中时的连接项选中
        /// </summary>
        CheckedChecked,
        /// <summary>
        /// 未选中时连接项的未选中
        /// </summary>
        UncheckedUnchecked,
        /// <summary>
        /// 选中时连接项未选中
        /// </summary>
        CheckedUnchecked,
        /// <summary>
        /// 未选中时连接项选中
        /// </summary>
        UncheckedChecked
    }
}
