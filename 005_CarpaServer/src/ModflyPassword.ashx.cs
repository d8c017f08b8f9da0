/*
 * Changes the system administrator password kept in the RWXsysadmin table, with one row per
 * TrayAppUtils.CruVersion. ModflyPassword makes sure the table exists, reads the stored value for
 * the current version, decrypts it and compares it with orginalPassword, then updates or inserts
 * the encrypted newPassword. It reports the outcome as a HashObject with bflag and message rather
 * than throwing. encrypt and Decrypt form a DES round trip over Base64 text with a fixed key and
 * IV.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Text;
using Galbenia.Web;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using CarpaServer.Tray;

namespace CarpaServer
{
    [NoNeedLogin]
    public class ModflyOperatorPasswordService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 修改系统管理员密码
        /// </summary>
        /// <param name="data">原密码和新密码</param>
        /// <returns>返回修改结果</returns>
        [WebMethod]
        public IHashObject ModflyPassword(HashObject data)
        {
            IHashObject Mmo = new HashObject();
            string connection = TrayAppUtils.CurrentConnectionString;
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(connection))
            {
                try
                {
                    object objs = null;
                    StringBuilder sbSql = new StringBuilder();
                    //数据库中是否存在RWXSysadmin 这个表
                    sbSql.Append(" use master  ");
                    // Counts user tables with this name in master; 0 means the table must be
                    // created first.
                    sbSql.Append(" select count(0) from sysobjects where xtype='u' and (name='RWXsysadmin') ");
                    objs = dbHelper.ExecuteScalerSQL(sbSql.ToString());
                    sbSql.Remove(0, sbSql.Length);
                    if (Convert.ToInt16(objs) == 0)
                    {
                        // Creates the table with two nullable varchar(100) columns and recounts in
                        // the same batch.
                        sbSql.Append(" CREATE TABLE [dbo].[RWXsysadmin](");
                        sbSql.Append("[Password] [varchar](100) NULL,");
                        sbSql.Append(" [Version] [varchar](100)  NULL) ");
                        sbSql.Append(" select count(0) from sysobjects where xtype='u' and (name='RWXsysadmin') ");
                        objs = dbHelper.ExecuteScalerSQL(sbSql.ToString());
                    }

                    //判断原密码是否输入
                    sbSql.Remove(0, sbSql.Length);
                    // Reads the stored password for the current version; with no row the scalar is
                    // null.
                    sbSql.Append(" select Password from RWXsysadmin ");
                    sbSql.Append(" WHERE Version='");
                    sbSql.Append(TrayAppUtils.CruVersion);
                    sbSql.Append("'");
                    objs = dbHelper.ExecuteScalerSQL(sbSql.ToString());
                    // Convert.ToString turns a null scalar into an empty string, which Decrypt
                    // returns unchanged as empty; text that is not valid Base64 decrypts to null.
                    string dencrypt = Decrypt(Convert.ToString(objs));
                    // With a stored row, the decrypted value must equal orginalPassword exactly,
                    // and a missing key reads as empty; with no row, orginalPassword must be
                    // empty. Example: on first use, with no row and an empty original, the method
                    // goes on to insert.
                    if (objs != null && dencrypt != data.GetValue<string>("orginalPassword", ""))
                    {
                        Mmo["bflag"] = false;
                        Mmo["message"] = "原密码不正确！";
                        return Mmo;
                    }
                    if (objs == null && data.GetValue<string>("orginalPassword", "") != "")
                    {
                        Mmo["bflag"] = false;
                        Mmo["message"] = "原密码不正确！";
                        return Mmo;
                    }


                    sbSql.Remove(0, sbSql.Length);
                    // Updates the row for the current version if one exists and otherwise inserts
                    // it, in one batch.
                    sbSql.Append(" IF EXISTS (SELECT *FROM RWXsysadmin WHERE Version='");
                    sbSql.Append(TrayAppUtils.CruVersion);
                    sbSql.Append("')");
                    sbSql.Append("UPDATE RWXsysadmin SET Password='");
                    // The new password is trimmed before encryption, while the original was
                    // compared untrimmed. An empty new password is stored as an empty string,
                    // which then matches an empty original the next time.
                    string encryptedPassword = encrypt(data.GetValue<string>("newPassword", "").Trim());//加密密码
                    sbSql.Append(encryptedPassword);
                    sbSql.Append("' WHERE Version='");
                    sbSql.Append(TrayAppUtils.CruVersion);
                    sbSql.Append("'");
                    sbSql.Append(" ELSE ");
                    sbSql.Append(" INSERT INTO RWXsysadmin (Password,Version)VALUES('");
                    sbSql.Append(encryptedPassword);
                    sbSql.Append("','");
                    sbSql.Append(TrayAppUtils.CruVersion);
                    sbSql.Append("')");
                    // Success is judged by a positive affected-row count.
                    if (dbHelper.ExecuteNonQuerySQL(sbSql.ToString()) > 0)
                    {
                        Mmo["bflag"] = true;
                        Mmo["message"] = "系统管理员密码修改成功！";
                        return Mmo;
                    }
                    else
                    {
                        Mmo["bflag"] = false;
                        Mmo["message"] = "系统管理员密码修改失败，请重新尝试！";
                        return Mmo;
                    }
                }
                catch
                {
                    // Any exception, including from the table check or decryption, ends with the
                    // same failure message.
                    Mmo["bflag"] = false;
                    Mmo["message"] = "系统管理员密码修改失败，请重新尝试！";
                    return Mmo;
                }
            }
        }


        /// <summary>
        /// Empty input gives an empty string without encrypting. The key and IV strings become
        /// bytes through ASCII, the writer encodes the text as UTF-8 by default, and
        /// FlushFinalBlock writes the final padded block before the buffer is read.
        /// </summary>
        private string encrypt(string password) //加密密码
        {
            if (string.IsNullOrEmpty(password))//如果输入的密码的为空
                return "";
            string key = "KEY_0000";
            string iv = "IV_00000";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] bytesiv = System.Text.Encoding.ASCII.GetBytes(iv);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            int sizne = des.KeySize;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(bytes, bytesiv), CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(cs);
            sw.Write(password);
            sw.Flush();
            cs.FlushFinalBlock();
            sw.Flush();
            // GetBuffer can hold unused capacity, so only the first Length bytes are
            // Base64-encoded.
            return System.Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
        }
        /// <summary>
        /// Inverse of encrypt with the same key and IV: empty input gives an empty string, and text
        /// that is not Base64 gives null. A StreamReader reads the decrypted bytes back as text.
        /// </summary>
        internal static string Decrypt(string password)//解密密码
        {
            if (string.IsNullOrEmpty(password))
                return "";
            string key = "KEY_0000";
            string iv = "IV_00000";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(key);
            byte[] bytesiv = System.Text.Encoding.ASCII.GetBytes(iv);
            byte[] by;
            try
            {
                by = Convert.FromBase64String(password);
            }
            catch
            {
                return null;
            }
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream(by);
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(bytes, bytesiv), CryptoStreamMode.Read);
            StreamReader sr = new StreamReader(cs);
            return sr.ReadToEnd();
        }
    }
}
