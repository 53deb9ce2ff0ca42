/*
 * Lists every user from dataAccess in a grid and edits one user through three entry boxes.
 * Clicking a row loads that user's id and name. The buttons clear the boxes, add, update or delete
 * a user. Each change calls showUsers, which reloads the grid and then resets the boxes with a
 * proposed next id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Klik.Windows.Forms.v1.EntryLib;

namespace KarmandanManagerProject
{
    class frmUsers : Form
    {
        dataAccess da = new dataAccess();
        Functions fn = new Functions();
        DataGridView dgvUsers = new DataGridView { Bounds = new Rectangle(12, 12, 460, 200), ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        /// <summary>
        /// Read-only, because it holds either the clicked row's id or the proposed next id, and
        /// Edit and Delete act on whatever it holds.
        /// </summary>
        ELEntryBox txtId = new ELEntryBox { Bounds = new Rectangle(100, 222, 185, 20), ReadOnly = true };
        ELEntryBox txtUsername = new ELEntryBox { Bounds = new Rectangle(100, 252, 185, 20) };
        ELEntryBox txtPassword = new ELEntryBox { Bounds = new Rectangle(100, 282, 185, 20) };

        public frmUsers()
        {
            Text = "کاربران";
            ClientSize = new Size(484, 350);
            dgvUsers.CellClick += dgvUsers_CellClick;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "شناسه", Bounds = new Rectangle(12, 225, 85, 20) },
                new Label { Text = "نام کاربری", Bounds = new Rectangle(12, 255, 85, 20) },
                new Label { Text = "کلمه عبور", Bounds = new Rectangle(12, 285, 85, 20) },
                dgvUsers, txtId, txtUsername, txtPassword,
                newButton("جدید", 12, btnNew_Click),
                newButton("افزودن", 130, btnAdd_Click),
                newButton("ویرایش", 248, btnEdit_Click),
                newButton("حذف", 366, btnDelete_Click)
            });
            showUsers();
        }

        Button newButton(string text, int left, EventHandler click)
        {
            Button btn = new Button { Text = text, Bounds = new Rectangle(left, 315, 106, 25) };
            btn.Click += click;
            return btn;
        }

        void showUsers()
        {
            dgvUsers.DataSource = da.getAllUser();
            // btnNew_Click ignores both arguments, so nulls are enough here; every reload
            // therefore ends with cleared boxes.
            btnNew_Click(null, null);
        }

        void dgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1, which Rows[...] would reject, so they are skipped.
            if (e.RowIndex >= 0)
            {
                dataAccess.UserInfo inf = da.getUserInfo(Convert.ToInt32(dgvUsers.Rows[e.RowIndex].Cells["Id"].Value));
                txtId.Text = inf.Id;
                txtUsername.Text = inf.Username;
                txtPassword.Text = string.Empty;
            }
        }

        void btnNew_Click(object sender, EventArgs e)
        {
            da.ClearTextBoxes(this);
            // With a highest id of 2 this shows 3. Add doesn't send this id, so the id actually
            // stored is not taken from this box.
            txtId.Text = (da.getUserMaxID() + 1).ToString();
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            da.addNewUser(new dataAccess.UserInfo { Username = txtUsername.Text, Password = fn.md5Create(txtPassword.Text) });
            showUsers();
        }

        void btnEdit_Click(object sender, EventArgs e)
        {
            // The password box is passed through md5Create even when it is empty, so every edit
            // replaces the stored password value.
            da.updateUser(new dataAccess.UserInfo { Id = txtId.Text, Username = txtUsername.Text, Password = fn.md5Create(txtPassword.Text) });
            showUsers();
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            // deleteUser signals failure by returning false; that only shows a message, and the
            // grid reloads either way.
            if (!da.deleteUser(int.Parse(txtId.Text)))
            {
                MessageBox.Show("کاربر حذف نشد");
            }
            showUsers();
        }
    }
}
