using System.Collections.Generic;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// 表示导入文件、导出文件的功能
    /// </summary>
    public interface IDataFormat
    {
        /// <summary>
        /// 数据格式的名称
        /// </summary>
        string Name { get; }
        /// <summary>
        /// 数据格式的扩展名
        /// </summary>
        string Extension { get; }
        /// <summary>
        /// 数据样本格式的链接
        /// </summary>
        string ExampleUrl { get; }

        /// <summary>
        /// 从指定文件中导入账目与定期记录
        /// </summary>
        List<EntryField> ImportFile(string file);

        /// <summary>
        /// 将账目与定期记录导出到指定文件
        /// </summary>
        void ExportFile(List<EntryField> fields, string file);
    }
}
