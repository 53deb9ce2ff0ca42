/*
 * Builds a small login window. On click it asks dataAccess whether the typed username, together
 * with md5Create's result for the typed password, matches a row. A match hides this form and opens
 * frmUsers modally; otherwise it shows an error message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Klik.Windows.Forms.v1.EntryLib;

namespace KarmandanManagerProject
{
    class frmLogin : Form
    {
        ELEntryBox txtUsername = new ELEntryBox { Bounds = new Rectangle(100, 12, 185, 20) };
        ELEntryBox txtPassword = new ELEntryBox { Bounds = new Rectangle(100, 42, 185, 20), PasswordChar = '*' };

        public frmLogin()
        {
            Text = "ورود";
            ClientSize = new Size(300, 110);
            Button btnLogin = new Button { Text = "ورود", Bounds = new Rectangle(100, 72, 185, 25) };
            btnLogin.Click += btnLogin_Click;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "نام کاربری", Bounds = new Rectangle(12, 15, 85, 20) },
                new Label { Text = "کلمه عبور", Bounds = new Rectangle(12, 45, 85, 20) },
                txtUsername, txtPassword, btnLogin
            });
        }

        void btnLogin_Click(object sender, EventArgs e)
        {
            dataAccess da;
            try
            {
                da = new dataAccess();
            }
            catch (Exception)
            {
                // If dataAccess can't be constructed, the click ends without any message and the
                // login form stays open.
                return;
            }
            if (da.checkUser(txtUsername.Text, new Functions().md5Create(txtPassword.Text)).Rows.Count > 0)
            {
                // Hiding first leaves only the user form on screen. ShowDialog blocks until that
                // form closes, and then Close ends this form, which was passed to Application.Run,
                // so the application exits.
                Hide();
                new frmUsers().ShowDialog();
                Close();
            }
            else
            {
                MessageBox.Show("نام کاربری یا کلمه عبور اشتباه است");
            }
        }
    }
}
