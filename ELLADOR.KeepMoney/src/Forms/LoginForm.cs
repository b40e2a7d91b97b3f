using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ELLADOR.Utility;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Util;
using ELLADOR.KeepMoney.Properties;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// Name and password against the Accounts table: login when a file opens, password change, or
    /// the locked program, which closes only with a matching name and password.
    /// </summary>
    public class LoginForm : ParentForm
    {
        private IContainer components = null;
        LoginFormState state = LoginFormState.Login;
        bool unlocked = false;

        public LoginForm()
        {
            InitializeComponent();
            Program.Translation.ApplyTo(this);
            SetState(LoginFormState.Login);
        }

        public bool ChangePwd
        {
            set { SetState(value ? LoginFormState.ChangePwd : LoginFormState.Login); }
        }

        public bool LockForm
        {
            set { SetState(value ? LoginFormState.Lock : LoginFormState.Login); }
        }

        /// <summary>
        /// Set before the form is shown.
        /// </summary>
        void SetState(LoginFormState loginFormState)
        {
            state = loginFormState;
            bool changePwd = state == LoginFormState.ChangePwd;
            labelNewPwd.Visible = textBoxNewPwd.Visible = changePwd;
            labelConfirm.Visible = textBoxConfirm.Visible = changePwd;
            // The bottom row sits below the last visible text box.
            int top = (changePwd ? textBoxConfirm.Bottom : textBoxPassword.Bottom) + 14;
            buttonOk.Top = buttonCancel.Top = top;
            labelError.Top = top + 5;
            this.ClientSize = new Size(this.ClientSize.Width, top + buttonOk.Height + 9);
            buttonCancel.Visible = state != LoginFormState.Lock;
            this.ControlBox = state != LoginFormState.Lock;
            // The main window is hidden while locked, so the lock shows in the task bar.
            this.ShowInTaskbar = state == LoginFormState.Lock;
            switch (state)
            {
                case LoginFormState.Login:
                    this.Text = LanguageUtil.用户权限;
                    BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.pwd_32, LanguageUtil.用户权限, LanguageUtil.请输入你的用户名和密码);
                    break;
                case LoginFormState.ChangePwd:
                    this.Text = LanguageUtil.更改密码;
                    BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.pwd_32, LanguageUtil.更改密码, LanguageUtil.请输入你的用户名和密码);
                    break;
                case LoginFormState.Lock:
                    this.Text = LanguageUtil.窗体已锁定;
                    BannerFactory.CreateBannerEx(this, pictureBoxLogo, Resources.lock32, LanguageUtil.窗体已锁定, LanguageUtil.请输入密码);
                    break;
            }
        }

        static DataRow FindAccount(string name, string password)
        {
            foreach (DataRow row in KMData.DataTableAccounts.Rows)
                if ((string)row["Name"] == name && (string)row["Password"] == password)
                    return row;
            return null;
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            DataRow account = FindAccount(textBoxName.Text.Trim(), textBoxPassword.Text);
            if (account == null)
            {
                labelError.Text = LanguageUtil.密码错误;
                textBoxPassword.SelectAll();
                textBoxPassword.Focus();
                return;
            }
            if (state == LoginFormState.ChangePwd)
            {
                if (textBoxNewPwd.Text != textBoxConfirm.Text)
                {
                    labelError.Text = LanguageUtil.录入数据有误;
                    return;
                }
                account["Password"] = textBoxNewPwd.Text;
                Program.SaveKMD = true;
            }
            unlocked = true;
            Finish(DialogResult.OK);
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            Finish(DialogResult.Cancel);
        }

        /// <summary>
        /// The password change is shown modeless, the other states as a dialog.
        /// </summary>
        void Finish(DialogResult result)
        {
            if (this.Modal)
                this.DialogResult = result;
            else
                Close();
        }

        void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (state == LoginFormState.Lock && !unlocked && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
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
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelNewPwd = new System.Windows.Forms.Label();
            this.textBoxNewPwd = new System.Windows.Forms.TextBox();
            this.labelConfirm = new System.Windows.Forms.Label();
            this.textBoxConfirm = new System.Windows.Forms.TextBox();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(300, 55);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 70);
            this.labelName.Name = "labelName";
            this.labelName.Text = "账号";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(90, 66);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(195, 21);
            this.textBoxName.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 97);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "密码";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(90, 93);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(195, 21);
            this.textBoxPassword.TabIndex = 2;
            // 
            // labelNewPwd
            // 
            this.labelNewPwd.AutoSize = true;
            this.labelNewPwd.Location = new System.Drawing.Point(12, 124);
            this.labelNewPwd.Name = "labelNewPwd";
            this.labelNewPwd.Text = "新密码";
            // 
            // textBoxNewPwd
            // 
            this.textBoxNewPwd.Location = new System.Drawing.Point(90, 120);
            this.textBoxNewPwd.Name = "textBoxNewPwd";
            this.textBoxNewPwd.PasswordChar = '*';
            this.textBoxNewPwd.Size = new System.Drawing.Size(195, 21);
            this.textBoxNewPwd.TabIndex = 3;
            // 
            // labelConfirm
            // 
            this.labelConfirm.AutoSize = true;
            this.labelConfirm.Location = new System.Drawing.Point(12, 151);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Text = "确认新密码";
            // 
            // textBoxConfirm
            // 
            this.textBoxConfirm.Location = new System.Drawing.Point(90, 147);
            this.textBoxConfirm.Name = "textBoxConfirm";
            this.textBoxConfirm.PasswordChar = '*';
            this.textBoxConfirm.Size = new System.Drawing.Size(195, 21);
            this.textBoxConfirm.TabIndex = 4;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelError.Location = new System.Drawing.Point(12, 187);
            this.labelError.Name = "labelError";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(150, 182);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "确定";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(220, 182);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 214);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.textBoxConfirm);
            this.Controls.Add(this.labelConfirm);
            this.Controls.Add(this.textBoxNewPwd);
            this.Controls.Add(this.labelNewPwd);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.pictureBoxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户权限";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelNewPwd;
        private System.Windows.Forms.TextBox textBoxNewPwd;
        private System.Windows.Forms.Label labelConfirm;
        private System.Windows.Forms.TextBox textBoxConfirm;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
