/*
 * Makes a full SQL Server backup of the current or a named database. The file goes into a Database
 * folder under the parent of the application folder and is named after a purpose label and the
 * current time. On success the bare file name is returned. On any failure the tray shows a
 * message, worded differently when the web and database servers are separate, and an empty string
 * comes back.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    public class YearEnddbHelper
    {

        public Boolean IsWebHostSepre()
        {
            return CarpaServer.Tray.TrayAppUtils.IsWebHostSep();
        }
        /// <summary>
        /// 备份文件的路径，自动创建了这个文件夹（如果不存在的话）
        /// 文件名格式：系统年结存前备份(20100309120000).bak
        /// </summary>
        public string backupData(string str, string basename)
        {
            // "end" selects the year-end label and "kq" the attendance label; any other value
            // keeps the upgrade label.
            string strChar = "升级";
            if (str.Equals("end"))
            {
                strChar = "年结";
            }
            if (str.Equals("kq"))
            {
                strChar = "考勤";
            }
            try// 备份费时间
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    IHashObject hash = new HashObject();
                    // A null or empty basename falls back to the database of the helper's own
                    // connection.
                    hash["databaseName"] = string.IsNullOrEmpty(basename) ? dbHelper.Connection.Database : basename;

                    string curDir = AppDomain.CurrentDomain.BaseDirectory;
                    // Keeps all but the last two pieces. For "C:\App\Web\" the pieces are "C:",
                    // "App", "Web" and an empty one after the trailing backslash, which leaves
                    // "C:\App\".
                    string[] strTemp1 = curDir.Split(new char[] { '\\' });
                    curDir = "";
                    for (int j = 0; j < strTemp1.Length - 2; j++)
                    {
                        curDir += strTemp1[j] + "\\";
                    }

                    //判断服务器端Database文件夹是否存在
                    if (!Directory.Exists(curDir + "Database"))
                    {
                        Directory.CreateDirectory(curDir + "Database");
                    }
                    // The hour is written on the 12-hour clock, so the stamp carries no AM/PM.
                    hash["sPath"] = String.Format("{0}\\系统{1}存前备份({2}).bak", curDir + "Database", strChar, System.DateTime.Now.ToString("yyyyMMddhhmmss"));//加上时分秒，以方便多次备份

                    StringBuilder str1 = new StringBuilder();
                    str1.Append(" use master  ");
                    str1.Append(" backup database [");
                    // Closing brackets are doubled so the name stays inside the bracketed
                    // identifier. Quotes in the path and backup name are doubled so they stay
                    // inside their string literals.
                    str1.Append(hash.GetValue<string>("databaseName", System.DateTime.Today.ToString("yyyyMMdd")).Replace("]", "]]"));
                    str1.Append("] TO DISK ='");
                    str1.Append(hash.GetValue<string>("sPath", "").Replace("'", "''"));
                    str1.Append("' WITH FORMAT ");
                    // FORMAT and INIT overwrite any existing backup media at that path.
                    str1.Append(",INIT");
                    str1.Append(",NAME ='");
                    str1.Append(hash.GetValue<string>("databaseName", System.DateTime.Today.ToString("yyyyMMdd")).Replace("'", "''"));
                    str1.Append("'");
                    dbHelper.ExecuteNonQuerySQL(str1.ToString());

                    string[] strTemp = hash["sPath"].ToString().Split(new char[] { '\\' });
                    // Only the part after the last backslash goes back to the caller.
                    return strTemp[strTemp.Length - 1];
                }
            }
            catch
            {
                if (IsWebHostSepre())
                {
                    CarpaServer.Tray.TrayAppUtils.MessageBox("无法进行备份，当前系统的布署采用了Web服务器和数据库服务器分离,可能存在下列情况之一：\n\n1、备份路径错误；\n2、文件名是否正确； \n3、文件夹是否具有写入权限,若无权限，请添加文件夹NETWORK SERVICE"
                                                    + "权限；");
                }
                else
                {
                    CarpaServer.Tray.TrayAppUtils.MessageBox("无法进行备份，可能存在下列情况之一：\n\n1、备份路径错误；\n2、文件名是否正确； \n3、文件夹是否具有写入权限,若无权限，请添加文件夹NETWORK SERVICE"
                                                    + "权限；");
                }
                // An empty string is the only failure signal callers get.
                return "";
            }


        }
    }
}
