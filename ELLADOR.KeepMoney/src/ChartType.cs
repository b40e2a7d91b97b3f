namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// 报表的类型
    /// </summary>
    public enum ChartType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 折线图
        /// </summary>
        Line,
        /// <summary>
        /// 直方图
        /// </summary>
        Histogram,
        /// <summary>
        /// 饼图
        /// </summary>
        Pie,
        /// <summary>
        /// 常规
        /// </summary>
        Normal,
    }
}
