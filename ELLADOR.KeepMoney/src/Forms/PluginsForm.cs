/*
 * Fills a details-mode list view with one row per plugin from a PluginManager. Each row shows the
 * plugin assembly's title attribute, or the assembly name when that is missing or empty, then its
 * version and its description attribute. Each row's icon goes into a shared image list, and the
 * row points to it by index. InitEx clears both the rows and the images before rebuilding, so
 * calling it again replaces the list instead of adding to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ELLADOR.KeepMoney.Plugins;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Lists the loaded plugins with name, version and description taken from their assemblies.
    /// </summary>
    public class PluginsForm : ParentForm
    {
        private IContainer components = null;

        public PluginsForm()
        {
            InitializeComponent();
            // Translation runs after InitializeComponent because it works on controls that must
            // already exist.
            Program.Translation.ApplyTo(this);
        }

        /// <summary>
        /// Call this after construction. Rows and images are cleared together so that image indexes
        /// start again at 0 and stay matched to their rows.
        /// </summary>
        public void InitEx(PluginManager manager)
        {
            listViewPlugins.Items.Clear();
            imageList1.Images.Clear();
            foreach (Plugin plugin in manager.Plugins)
            {
                Assembly assembly = plugin.GetType().Assembly;
                AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
                AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
                // An empty title counts as missing. For example, a Title of "" shows the
                // assembly's simple name instead.
                string name = title != null && title.Title.Length > 0 ? title.Title : assembly.GetName().Name;

                // A plugin without an icon gets a blank one.
                imageList1.Images.Add(plugin.SmallIcon ?? new Bitmap(16, 16));
                // Count - 1, read right after the Add above, is the index of the icon that was
                // just added for this plugin.
                ListViewItem item = new ListViewItem(name, imageList1.Images.Count - 1);
                item.SubItems.Add(assembly.GetName().Version.ToString());
                item.SubItems.Add(description != null ? description.Description : string.Empty);
                item.Tag = plugin;
                listViewPlugins.Items.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listViewPlugins = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnVersion = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.labelInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // listViewPlugins
            // 
            this.listViewPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnVersion,
            this.columnDescription});
            this.listViewPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPlugins.FullRowSelect = true;
            this.listViewPlugins.GridLines = true;
            this.listViewPlugins.MultiSelect = false;
            this.listViewPlugins.Name = "listViewPlugins";
            this.listViewPlugins.SmallImageList = this.imageList1;
            this.listViewPlugins.TabIndex = 0;
            this.listViewPlugins.UseCompatibleStateImageBehavior = false;
            this.listViewPlugins.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            this.columnName.Text = LanguageUtil.名称;
            this.columnName.Width = 150;
            // 
            // columnVersion
            // 
            this.columnVersion.Text = LanguageUtil.版本;
            this.columnVersion.Width = 80;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = LanguageUtil.描述;
            this.columnDescription.Width = 240;
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Padding = new System.Windows.Forms.Padding(4);
            this.labelInfo.Size = new System.Drawing.Size(480, 24);
            this.labelInfo.Text = LanguageUtil.管理插件的加载与配置;
            // 
            // PluginsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.listViewPlugins);
            this.Controls.Add(this.labelInfo);
            this.MinimizeBox = false;
            this.Name = "PluginsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = LanguageUtil.插件管理器;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListView listViewPlugins;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnVersion;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.Label labelInfo;
    }
}
