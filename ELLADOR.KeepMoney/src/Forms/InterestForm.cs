using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Lists the interest modes and adds, edits and deletes them. A mode that a regular entry
    /// uses is neither edited nor deleted.
    /// </summary>
    public class InterestForm : ParentForm
    {
        private IContainer components = null;

        public InterestForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
        }

        public void Init()
        {
            dataListView1.SetObjects(InterestField.GetInterestField);
        }

        /// <summary>
        /// True when a regular entry points at this mode.
        /// </summary>
        bool IsUsed(InterestField field)
        {
            // Edit and Delete both refuse a mode that any regular entry points at.
            return RegularEntryField.GetRegularEntryField.Exists(regular => regular.InterestId == field.Id);
        }

        void buttonAdd_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            // The new field is added to the table only after OK, so Cancel leaves nothing behind.
            InterestField field = new InterestField(null);
            if (!EditField(field))
                return;
            field.AddRowToDataTable();
            dataListView1.SetObjects(InterestField.GetInterestField);
            Program.SaveKMD = true;
        }

        void buttonEdit_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            // Double-clicking the list also lands here. With nothing selected, field is null and
            // nothing happens.
            InterestField field = dataListView1.SelectedObject as InterestField;
            if (field == null)
                return;
            if (IsUsed(field))
            {
                labelError.Text = LanguageUtil.此行已有使用记录_无法编辑;
                return;
            }
            if (!EditField(field))
                return;
            // Editing changes the field in place, so no row is added. The list is reset only to
            // show the new values.
            dataListView1.SetObjects(InterestField.GetInterestField);
            Program.SaveKMD = true;
        }

        void buttonDelete_Click(object sender, EventArgs e)
        {
            labelError.ResetText();
            InterestField field = dataListView1.SelectedObject as InterestField;
            if (field == null)
                return;
            if (IsUsed(field))
            {
                labelError.Text = LanguageUtil.此行已有使用记录_无法删除;
                return;
            }
            field.Remove();
            dataListView1.SetObjects(InterestField.GetInterestField);
            Program.SaveKMD = true;
        }

        /// <summary>
        /// Shows name, mode and value in a small dialog; the field is written only on OK.
        /// </summary>
        bool EditField(InterestField field)
        {
            TextBox textName = new TextBox();
            textName.Text = field.columnName;
            ComboBox comboMode = new ComboBox();
            comboMode.DropDownStyle = ComboBoxStyle.DropDownList;
            comboMode.Items.AddRange(new object[] { LanguageUtil.日息, LanguageUtil.周息, LanguageUtil.月息, LanguageUtil.年息 });
            // Mode is an index into the four choices: day, week, month, year. A stored value
            // outside 0 to 3 shows as the first choice and is saved as 0 on OK.
            comboMode.SelectedIndex = field.Mode >= 0 && field.Mode < 4 ? field.Mode : 0;
            NumericUpDown numValue = new NumericUpDown();
            numValue.DecimalPlaces = 4;
            // field.Value must lie between 0 (the default Minimum) and this Maximum, because the
            // NumericUpDown setter throws outside that range.
            numValue.Maximum = 1000000m;
            numValue.Value = field.Value;

            Control[] inputs = new Control[] { textName, comboMode, numValue };
            string[] captions = new string[] { LanguageUtil.名称, "模式", "利率" };
            // With three rows and width 165 the dialog is 260 by 127.
            return FieldDialog.Show(this, Text, captions, inputs, 165, () =>
            {
                field.columnName = textName.Text.Trim();
                field.Mode = comboMode.SelectedIndex;
                field.Value = numValue.Value;
                // The lambda always returns true, so OK always writes the field.
                return true;
            });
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
            this.dataListView1 = new BrightIdeasSoftware.DataListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataListView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataListView1
            // 
            this.dataListView1.AllColumns.Add(this.olvColumn1);
            this.dataListView1.AllColumns.Add(this.olvColumn2);
            this.dataListView1.AllColumns.Add(this.olvColumn3);
            this.dataListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3});
            this.dataListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataListView1.FullRowSelect = true;
            this.dataListView1.GridLines = true;
            this.dataListView1.HideSelection = false;
            this.dataListView1.MultiSelect = false;
            this.dataListView1.Name = "dataListView1";
            this.dataListView1.ShowGroups = false;
            this.dataListView1.TabIndex = 0;
            this.dataListView1.UseCompatibleStateImageBehavior = false;
            this.dataListView1.View = System.Windows.Forms.View.Details;
            this.dataListView1.DoubleClick += new System.EventHandler(this.buttonEdit_Click);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "columnName";
            this.olvColumn1.Text = LanguageUtil.名称;
            this.olvColumn1.Width = 140;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "columnMode";
            this.olvColumn2.Text = "模式";
            this.olvColumn2.Width = 80;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "columnValue";
            this.olvColumn3.Text = "利率";
            this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn3.Width = 90;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelError);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 60);
            this.panel1.TabIndex = 1;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(5, 6);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "新增";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(85, 6);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "编辑";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(165, 6);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelError.Location = new System.Drawing.Point(5, 38);
            this.labelError.Name = "labelError";
            this.labelError.TabIndex = 3;
            // 
            // InterestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 260);
            this.Controls.Add(this.dataListView1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "利息模式";
            ((System.ComponentModel.ISupportInitialize)(this.dataListView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private BrightIdeasSoftware.DataListView dataListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label labelError;
    }
}
