namespace ELLADOR.Interfaces
{
    /// <summary>
    /// 长时间操作的状态报告
    /// </summary>
    public interface IStatusLogger
    {
        /// <summary>
        /// 返回 false 表示用户取消
        /// </summary>
        bool ContinueWork();

        void EndLogging();
    }
}
