/*
 * xUnit tests that exercise dataAccess against a database file removed before each test. They
 * expect to start with a single admin user, with password admin and id 1. They cover login lookup,
 * listing, adding, editing, the refusal to delete the last user, and which controls ClearTextBoxes
 * empties.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Klik.Windows.Forms.v1.EntryLib;
using Xunit;

namespace KarmandanManagerProject.Tests
{
    public class dataAccessTests
    {
        dataAccess da;
        Functions fn = new Functions();

        public dataAccessTests()
        {
            // xUnit creates a new instance for every test, so this delete runs before each one and
            // keeps users added or edited in one test out of the others.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Karmandan.db"));
            da = new dataAccess();
        }

        void addUser(string username, string password)
        {
            // Asserting here makes a failed insert fail the test at once, rather than showing up
            // later as a wrong count.
            Assert.True(da.addNewUser(new dataAccess.UserInfo { Username = username, Password = fn.md5Create(password) }));
        }

        [Fact]
        public void LoginFindsAdminOnlyWithItsPassword()
        {
            Assert.Equal(1, da.checkUser("admin", fn.md5Create("admin")).Rows.Count);
            Assert.Equal(0, da.checkUser("admin", fn.md5Create("wrong")).Rows.Count);
        }

        [Fact]
        public void ListReturnsEveryUser()
        {
            addUser("ali", "1234");
            // Two rows: the starting admin plus ali.
            Assert.Equal(2, da.getAllUser().Rows.Count);
        }

        [Fact]
        public void AddedUserCanLogInAndBeRead()
        {
            addUser("ali", "1234");
            Assert.Equal(1, da.checkUser("ali", fn.md5Create("1234")).Rows.Count);
            int id = da.getUserMaxID();
            // admin already holds id 1, so ali receives 2.
            Assert.Equal(2, id);
            dataAccess.UserInfo inf = da.getUserInfo(id);
            Assert.Equal("2", inf.Id);
            Assert.Equal("ali", inf.Username);
            Assert.Equal(fn.md5Create("1234"), inf.Password);
        }

        [Fact]
        public void EditChangesNameAndPassword()
        {
            Assert.True(da.updateUser(new dataAccess.UserInfo { Id = "1", Username = "boss", Password = fn.md5Create("secret") }));
            Assert.Equal(1, da.checkUser("boss", fn.md5Create("secret")).Rows.Count);
            // Editing id 1 renames admin, so the old credentials no longer match.
            Assert.Equal(0, da.checkUser("admin", fn.md5Create("admin")).Rows.Count);
        }

        [Fact]
        public void DeleteRemovesUserButNeverTheLastOne()
        {
            addUser("ali", "1234");
            // Id 99 doesn't exist, so deleting it returns false. Deleting ali succeeds, which
            // leaves admin as the only user, and deleting admin is then refused.
            Assert.False(da.deleteUser(99));
            Assert.True(da.deleteUser(2));
            Assert.False(da.deleteUser(1));
            Assert.Equal(1, da.getAllUser().Rows.Count);
        }

        [Fact]
        public void ClearEmptiesEveryEntryBoxOnly()
        {
            Form form = new Form();
            Panel panel = new Panel();
            ELEntryBox outer = new ELEntryBox { Text = "a" };
            ELEntryBox inner = new ELEntryBox { Text = "b" };
            TextBox other = new TextBox { Text = "c" };
            panel.Controls.Add(inner);
            // inner sits inside panel, so this checks that ClearTextBoxes reaches nested controls.
            // other is a plain TextBox and must keep its text.
            form.Controls.AddRange(new Control[] { outer, panel, other });
            da.ClearTextBoxes(form);
            Assert.Equal("", outer.Text);
            Assert.Equal("", inner.Text);
            Assert.Equal("c", other.Text);
        }
    }
}
