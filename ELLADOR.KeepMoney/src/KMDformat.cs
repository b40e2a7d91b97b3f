namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// 被编辑的文件的类型
    /// </summary>
    public enum KMDformat
    {
        /// <summary>
        /// 主文件格式
        /// </summary>
        KMD,
        /// <summary>
        /// 兼容格式
        /// </summary>
        CSV
    }
}
