namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// gtd窗口的实际位置。
    /// </summary>
    public enum Location
    {
        /// <summary>
        /// gtd窗口显示在左边
        /// </summary>
        Left,
        /// <summary>
        /// gtd窗口显示在右边
        /// </summary>
        Right
    }
}
