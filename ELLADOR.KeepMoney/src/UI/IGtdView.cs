using System;
using System.Collections.Generic;
using ELLADOR.KeepMoney.Data;

namespace ELLADOR.KeepMoney.UI
{
    /// <summary>
    /// Visible and Dock match the names and types of Control members, so a Control subclass can
    /// implement them with its inherited properties. Being internal, this interface can only be
    /// implemented within this assembly.
    /// </summary>
    internal interface IGtdView
    {
        /// <summary>
        /// 绑定首要内容
        /// </summary>
        void UpdateGtdView(bool refreshData);

        /// <summary>
        /// 当条目发生变化时的事件
        /// </summary>
        void ModifiGtdGroups(GtdGroupField g, bool add);

        /// <summary>
        /// 移除任务
        /// </summary>
        /// <param name="task"></param>
        void RemoveTask(GtdEntryField task);

        /// <summary>
        /// 当前选中的任务
        /// </summary>
        GtdEntryField SelectedTask { get; set; }

        /// <summary>
        /// 当前选中的组
        /// </summary>
        GtdGroupField SelectedGtdData { get; set; }

        /// <summary>
        /// 视图日期
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// 任务组
        /// </summary>
        List<GtdEntryField> Tasks { get; }

        /// <summary>
        /// 视图的可视性
        /// </summary>
        bool Visible { set; get; }

        /// <summary>
        /// 视图加载的位置
        /// </summary>
        System.Windows.Forms.DockStyle Dock { get; set; }
    }
}
