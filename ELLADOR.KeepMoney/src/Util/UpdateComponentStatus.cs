namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// 更新状态代码。
    /// </summary>
    public enum UpdateComponentStatus
    {
        /// <summary>
        /// 状态未知
        /// </summary>
	    Unknown,
        /// <summary>
        /// 已是最新
        /// </summary>
        UpToDate,
        /// <summary>
        /// 可用更新
        /// </summary>
        NewVerAvailable,
        /// <summary>
        /// 可用的预发行版本更新
        /// </summary>
        PreRelease,
        /// <summary>
        /// 下载失败
        /// </summary>
        DownloadFailed
    }
}
