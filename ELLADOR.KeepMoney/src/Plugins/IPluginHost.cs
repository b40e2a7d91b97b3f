using System.Collections.Generic;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.Translation;

namespace ELLADOR.KeepMoney.Plugins
{
    /// <summary>
    /// 提供获取数据格式导出、导入功能的接口
    /// </summary>
    public interface IPluginHost
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        MainForm MainWindow { get; }

        /// <summary>
        /// 翻译服务
        /// </summary>
        Translate Translation { get; }

        /// <summary>
        /// 数据格式列表
        /// </summary>
        List<IDataFormat> KMDataFormat { get; }
    }
}
