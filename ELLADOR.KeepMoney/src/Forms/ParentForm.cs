/*
 * A base Windows Forms window that gives derived forms a shared look (double buffering, an icon
 * from resources, hidden from the taskbar) and three overloads for laying out controls
 * horizontally by setting their Left values from the form's current Width. The single-pair and
 * paired-list overloads do nothing when the configured language equals the default language; the
 * array overload always runs and may widen the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ELLADOR.KeepMoney.Configuration;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// 父窗体
    /// </summary>
    public class ParentForm : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ParentForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 设置控件的位置, 自动排列在窗体水平居中的位置上
        /// </summary>
        /// <param name="leftC">位于左边的控件</param>
        /// <param name="rightC">位于右边的控件</param>
        public virtual void SetControlLocation(Control leftC, Control rightC)
        {
            // With the default language the controls keep their existing positions.
            if (Program.AppConfig.App.Language == AppDefines.defaultLanguage)
                return;

            // Centres the pair with a 10 px gap, e.g. Width 300 and widths 100 and 80 give
            // (300-180)/2-5 = 55, clamped at 0 if the pair is wider than the form.
            var left = (Width - leftC.Width - rightC.Width) / 2 - 5;
            leftC.Left = left < 0 ? 0 : left;
            rightC.Left = leftC.Right + 10;
        }
        /// <summary>
        /// 设置一个或多个控件的位置, 自动排列于控件水平中心位置上
        /// </summary>
        /// <param name="controls">要对齐的控件</param>
        public virtual void SetControlLocation(Control[] controls)
        {
            var left = 0;
            var width = 0;
            foreach (var control in controls)
                width += control.Width;
            // Widens the form when the controls don't fit, then splits the spare width into
            // Length+1 equal gaps, e.g. Width 400 with two 100 px controls gives gap 66 and lefts
            // 66 and 232.
            if (Width < width)
                Width = width + controls.Length * 5;
            width = (Width - width) / (controls.Length + 1);
            foreach (var control in controls)
            {
                control.Left = left + width;
                left = control.Width + control.Left;
            }
        }
        /// <summary>
        /// 设置两个相关联的控件的位置, 自动对齐两个相关联控件的中心位置
        /// </summary>
        /// <param name="controls">控件列表</param>
        public virtual void SetControlLocation(List<Control[]> controls)
        {
            if (Program.AppConfig.App.Language == AppDefines.defaultLanguage)
                return;

            // Each item needs at least two controls; the widest pair fixes a shared dividing line
            // so every first control ends there and every second starts 5 px after it.
            int maxWidth = 0, maxLeft = 0;
            foreach (var item in controls)
            {
                var pairWidth = item[0].Width + item[1].Width;
                if (maxWidth < pairWidth)
                {
                    maxWidth = pairWidth;
                    maxLeft = (Width - pairWidth) / 2 + item[0].Width;
                }
            }
            foreach (var item in controls)
            {
                item[0].Left = maxLeft - item[0].Width;
                item[1].Left = maxLeft + 5;
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on explicit disposal, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        /// <summary>
        /// 这部分代码是必须的, 为了在设计器支持而修改的代码
        /// </summary>
        private void InitializeComponent()
        {
            var resource = new ComponentResourceManager(typeof(ParentForm));
            SuspendLayout();
            // 
            // ParentForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            DoubleBuffered = true;
            Icon = ((Icon)(resource.GetObject("$this.Icon")));
            Name = "ParentForm";
            ShowInTaskbar = false;
            Text = "父窗体,用于加载样式";
            ResumeLayout(false);
        }
    }
}
