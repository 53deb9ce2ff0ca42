using System;
using System.Linq;
using System.Data;

using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
namespace KarmandanManagerProject
{
    class dataAccess
    {
        SqlConnection cn;// میسازم Database آبجکت اتصال به 
        /// <summary>
        /// Opens one connection when the object is built and keeps it open; every method below runs
        /// its command on this open connection.
        /// </summary>
        public dataAccess()
        {
            string strConnection = "Data Source=.;Initial Catalog=Karmandan;Integrated Security=True";
            cn = new SqlConnection(strConnection);
            try
            {
                cn.Open();
            }
            catch (SqlException sqlError)
            {
                // Shows the error to the user, then rethrows so the caller still sees the failure
                // and gets no half-built object.
                MessageBox.Show(sqlError.Message);
                throw;
            }
            catch (Exception eError)
            {
                MessageBox.Show(eError.Message);
                throw;
            }
        }

        //checkUser متد برای بررسی نام کاربری و کلمه عبور تعریف می کنم
        public DataTable checkUser(string Username, string Password)// تعریف می کنم  pass و   name پارامتر برای دریافت 
        {
            // Returns the matching rows; an empty table means the name and password did not match.
            SqlCommand cmdCheck = new SqlCommand("select * from [User] where Username=@Username and Password=@Password ", cn);//دستور مورد نظر برای بررسی
            cmdCheck.Parameters.Add("@Username", SqlDbType.NVarChar);//نوع داده را تعیین می کنم Username برای پارامتر 
            cmdCheck.Parameters.Add("@Password", SqlDbType.NVarChar);//نوع داده را تعیین می کنم password برای پارامتر 
            cmdCheck.Parameters["@Username"].Value = Username;//Usernameپارامتر   نام کاربری را دریافت می کنی انها را ذخیره می کنم Username در پارامتر 
            cmdCheck.Parameters["@Password"].Value = Password;// رمز عبور ارسالی به متد را ذخیره می کنم Password در پارامتر  
            SqlDataReader drCheck = cmdCheck.ExecuteReader();// خواننده داده ها 
            System.Data.DataTable dtCheck = new System.Data.DataTable();// جدیدی ایجاد می کنم DataTable آبجکت 
            dtCheck.Load(drCheck); // را درون جدول جدید می ریزم reader داده های درون آبجکت 
            return dtCheck;// نتیجه اجرای متد  بعنوان خروجی برگشت داده می شود متد بالا
        }

        // getAllUser  تعریف متد مربوط به  نمایش همه کاربران  
        // در این متد همه کاربران که موجود هستند نمایش داده می شوند
        // جدول برگشت داده می شود که شامل همه کاربران است این متد با اجرای متد 
        public DataTable getAllUser()
        {
            SqlCommand cmdShow = new SqlCommand
            ("select * from [User]",
            cn);
            SqlDataReader drShow = cmdShow.ExecuteReader();
            System.Data.DataTable dtShow = new System.Data.DataTable();
            dtShow.Load(drShow);
            return dtShow;



        }
        public struct UserInfo
        {
            public String Id;
            public String Username;
            public String Password;
        }
        // با متد زیر ، من می خواهم اطلاعات یک کاربر را از طریق ارسال کلید 
        // من یک ساختار تعریف کردم
        // بعنوان خروجی اطلاعات مربوط به یک کاربر را بر می گرداند  getUserInfo متد 
        // بر می گرداند userInfo ساختار 
        // متد را فراخوانی کرده و خروجی ان ساختار است getUserInfo  در کجا که لازم داشتیم 
        public UserInfo getUserInfo(int Id)
        {
            SqlCommand cmdUser = new SqlCommand("select * from [User] where Id=@Id", cn);
            cmdUser.Parameters.AddWithValue("@Id", Id);
            SqlDataReader drUser = cmdUser.ExecuteReader();
            UserInfo reUserInfo = new UserInfo();
            // Only the first matching row is read; if no user has this Id, the struct comes back
            // with its default fields, which are null.
            if (drUser.Read())
            {
                reUserInfo.Id = drUser["Id"].ToString();
                reUserInfo.Username = drUser["Username"].ToString();
                reUserInfo.Password = drUser["Password"].ToString();
            }
            drUser.Close();
            return reUserInfo;
        }
        // متد زیر برای حذف کردن یک کاربر از لیست کاربران در دیتابیس می باشد
        public bool deleteUser(int Id)
        {
            // Loads every Id only to count the rows in the User table.
            SqlCommand delCmdGetCount = new SqlCommand("select Id as cnt from [User]", cn);
            SqlDataReader drGetCount = delCmdGetCount.ExecuteReader();
            System.Data.DataTable dtGetCount = new System.Data.DataTable();
            dtGetCount.Load(drGetCount);
            // A user is deleted only while more than one row exists, so the last remaining user
            // can never be removed; then false is returned without deleting.
            if (dtGetCount.Rows.Count > 1)
            {
               drGetCount.Close();
                SqlCommand delCmd = new SqlCommand("delete from [User] where Id=@Id", cn);
                delCmd.Parameters.AddWithValue("@Id", Id);
                // Returns false when no row has the given Id.
                if (delCmd.ExecuteNonQuery() > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        public int getUserMaxID()
        {
            SqlCommand cmdmax = new SqlCommand
                ("select Max(Id) as maxId from [User]",
                cn);
            SqlDataReader drMax = cmdmax.ExecuteReader();
            drMax.Read();
            string maxId = drMax["maxId"].ToString();
            drMax.Close();
            // Max over an empty table yields NULL, which reads back as an empty string, so an
            // empty table gives 0; with Ids 3 and 7 the result is 7.
            if (maxId == "")
                return 0;
            else
                return int.Parse(maxId);

        }
        // addNewUser متد اضافه کردن کاربر جدید
        public bool addNewUser(UserInfo inf)
        {
            // Id is not inserted, so any Id set in inf is ignored.
            SqlCommand cmdAdd = new SqlCommand(
                "insert into [User](Username,Password) values(@Username,@Password)", cn);
            cmdAdd.Parameters.AddWithValue("@Password", inf.Password);
            cmdAdd.Parameters.AddWithValue("@Username", inf.Username);
            if (cmdAdd.ExecuteNonQuery() > 0)
                return true;
            else
                return false;
        }
        // updateUser متد بروزرسانی کاربر
        public bool updateUser(UserInfo inf)
        {
            SqlCommand cmdUpdate = new SqlCommand("update [user] set Username=@Username,Password=@Password where Id=@Id ", cn);
            // Id is passed as text here; false is returned when no row has that Id.
            cmdUpdate.Parameters.AddWithValue("@Id", inf.Id);
            cmdUpdate.Parameters.AddWithValue("@Username", inf.Username);
            cmdUpdate.Parameters.AddWithValue("@Password", inf.Password);

            if (cmdUpdate.ExecuteNonQuery() > 0)
                return true;
            else
                return false;

        }


        // برای خالی کردن همه تکست باکس ها و کمبوباکس ها در فرم ها را تعریف می کنم
        //ClearTextBoxes متد 
        // رو همواره ارسال می کنم this ما یک پارامتر شامل مقدار 
        // پس در این مد یک ای کنترل رو دریافت می کنیم
        // که البته اولین مرتبه رو همون فرم هست
        // خب ما داخل فرم باید همه ای کنترل ها یا تمام ای متن باکسها و کمبو باکس هارا جستجو کنیم و مقادیر داخلشا رو حذف کنیم
        // پس یک حلقه اس فور ایچ درست می کنیم تا همه ای کنترل ها رو بررسی کنه 
        public void ClearTextBoxes(Control control)
        {
            foreach (Control c in control.Controls) // مشخص کردن کنترل هایی که باید بررسی شوند
            {

                // بررسی می شوند textboxif کنترل هایی که از نوع   
                if (c.GetType() == typeof(Klik.Windows.Forms.v1.EntryLib.ELEntryBox))
                {
                    ((Klik.Windows.Forms.v1.EntryLib.ELEntryBox)c).Text = string.Empty;
                }

                // Recurses into containers so boxes nested in panels or groups are cleared as
                // well, starting from the form passed in.
                if (c.HasChildren) // اگر این فرم حاوی کنترل های دیگر باشد
                {
                    ClearTextBoxes(c); // برای هر کنترل باید روال را فراخوانی کرد
                }
            }
        }
    }
}
