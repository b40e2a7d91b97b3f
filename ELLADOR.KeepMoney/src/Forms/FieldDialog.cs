/*
 * Builds a modal form at run time from parallel caption and input arrays. It places one row per
 * input, 28 pixels apart, with OK and Cancel below, and sizes the form to fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELLADOR.KeepMoney.Forms
{
    /// <summary>
    /// The small edit dialog of the list forms: a caption beside each input, then OK and Cancel.
    /// </summary>
    static class FieldDialog
    {
        /// <summary>
        /// On OK, write reads the inputs back before the dialog goes; the result is what it returns.
        /// </summary>
        public static bool Show(IWin32Window owner, string title, string[] captions, Control[] inputs, int inputWidth, Func<bool> write)
        {
            Form form = new Form();
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;

            // captions must have at least as many items as inputs, since both are read by the same
            // index.
            for (int i = 0; i < inputs.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.Location = new Point(10, 13 + i * 28);
                label.Size = new Size(70, 15);
                inputs[i].Location = new Point(85, 10 + i * 28);
                inputs[i].Width = inputWidth;
                form.Controls.Add(label);
                form.Controls.Add(inputs[i]);
            }

            // For example, 3 inputs of width 200 give top 94 and width 295. OK sits at x 145,
            // Cancel at x 220, and the client area is 295 by 127.
            int top = 10 + inputs.Length * 28;
            int width = 95 + inputWidth;
            Button buttonOk = new Button();
            buttonOk.Text = "确定";
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(width - 150, top);
            Button buttonCancel = new Button();
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(width - 75, top);
            buttonOk.Size = buttonCancel.Size = new Size(65, 23);
            form.Controls.Add(buttonOk);
            form.Controls.Add(buttonCancel);
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ClientSize = new Size(width, top + 33);

            // On Cancel, the && short-circuits and write is never called. On OK, write runs while
            // the input controls are still alive.
            bool ok = form.ShowDialog(owner) == DialogResult.OK && write();
            // Disposing the form also disposes the input controls added to it, so callers cannot
            // reuse them afterwards.
            form.Dispose();
            return ok;
        }
    }
}
