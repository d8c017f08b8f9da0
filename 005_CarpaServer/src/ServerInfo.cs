/*
 * Static helpers for server and account information. They cover DES encryption and decryption of
 * strings with a key from AppUtils.getServerInfo, counts of bills, users and active accounts, and
 * a comparison of three stored encrypted values. setInfo and getInfo share the static key field
 * and reassign it from the flag on every call. Each database helper opens and disposes its own
 * DbHelper, and getActivedAccountNumber works on the master catalogue built by GetMasterDBConnStr.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Galbenia.Web.Script;
using CarpaServer;
using CarpaServer.Vch;

public class ServerInfo
{
    /// <summary>
    /// Reassigned by every setInfo and getInfo call, so it holds the key for the last flag used.
    /// </summary>
    private static string key = AppUtils.getServerInfo(1);
    /// <summary>
    /// Fixed DES initialisation vector, used for both encryption and decryption.
    /// </summary>
    private static byte[] Keys = Encoding.UTF8.GetBytes("IV_PHOLD");

    public static string setInfo(string encryptString, int flag)
    {
        try
        {
            key = AppUtils.getServerInfo(flag);
            // DES takes an eight-byte key, so only the first eight characters of the key are used
            // here.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] ivBytes = Keys;
            byte[] plainBytes = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream output = new MemoryStream();
            CryptoStream crypto = new CryptoStream(output, des.CreateEncryptor(keyBytes, ivBytes), CryptoStreamMode.Write);
            crypto.Write(plainBytes, 0, plainBytes.Length);
            crypto.FlushFinalBlock();
            return Convert.ToBase64String(output.ToArray());
        }
        catch
        {
            // Any failure, such as a key shorter than eight characters, returns the input
            // unchanged instead of throwing.
            return encryptString;
        }
    }

    public static string getInfo(string decryptString, int flag)
    {
        try
        {
            key = AppUtils.getServerInfo(flag);
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] ivBytes = Keys;
            byte[] cipherBytes = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream output = new MemoryStream();
            CryptoStream crypto = new CryptoStream(output, des.CreateDecryptor(keyBytes, ivBytes), CryptoStreamMode.Write);
            crypto.Write(cipherBytes, 0, cipherBytes.Length);
            crypto.FlushFinalBlock();
            return Encoding.UTF8.GetString(output.ToArray());
        }
        catch
        {
            // Bad Base64, a wrong key or bad padding all end here, and the caller gets the text
            // back as given.
            return decryptString;
        }
    }

    /// <summary>
    /// Returns the first BType row with TypeID 00000 plus a billcount entry built from three
    /// counts, for example 单据数量120/订单单据数量8/会计凭证数量30.
    /// </summary>
    public static IHashObject getCompInfo()
    {
        IHashObject compInfo;
        string countInfo = string.Empty;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            string sql = "SELECT TOP 1 * FROM BType WHERE TypeID = '00000'";
            compInfo = dbHelper.SelectFirstRow(sql);
            sql = "SELECT COUNT(*) AS billcount FROM BillIndex";
            IHashObject billRow = dbHelper.SelectSingleRow(sql);
            countInfo = "单据数量" + billRow["billcount"].ToString();
            sql = "SELECT COUNT(*) AS billcount FROM OrderBill";
            IHashObject orderRow = dbHelper.SelectSingleRow(sql);
            countInfo = countInfo + "/订单单据数量" + orderRow["billcount"].ToString();
            sql = "SELECT COUNT(*) AS billcount FROM Ac_Voucher";
            IHashObject voucherRow = dbHelper.SelectSingleRow(sql);
            countInfo = countInfo + "/会计凭证数量" + voucherRow["billcount"].ToString();
            compInfo.Add("billcount", countInfo);
        }
        return compInfo;
    }

    public static string getAccountName()
    {
        // The database name is used as the fallback when the ztinfo table has no row.
        string accountName = UserInfo.Database;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            string sql = string.Format("select top 1 ztname from {0}ztinfo", AppUtils.productName);
            IHashObject row = dbHelper.SelectFirstRow(sql);
            if (row != null)
            {
                accountName = row["ztname"].ToString();
            }
        }
        return accountName;
    }

    public static int getUserCount()
    {
        int userCount = 0;
        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
        {
            string sql = "select count(*) as ucount from loginuser where etypeid <> '00001'";
            IHashObject row = dbHelper.SelectFirstRow(sql);
            if (row != null)
            {
                // COUNT(*) yields an int, so the direct cast holds. Users with etypeid 00001 are
                // not counted.
                userCount = (int)row["ucount"];
            }
        }
        return userCount;
    }

    public static string GetMasterDBConnStr()
    {
        string connStr = AppUtils.MasterConnectionString.Trim();
        if (connStr.Length > 0)
        {
            string catalogKey = "Initial Catalog=";
            // For "Data Source=s;Initial Catalog=shop;User ID=u", start points just past the
            // equals sign and end points to the next semicolon. The result is "Data
            // Source=s;Initial Catalog=master;User ID=u".
            int start = connStr.IndexOf(catalogKey) + catalogKey.Length;
            int end = connStr.IndexOf(";", start);
            // When the catalog is the last item and has no trailing semicolon, the part kept after
            // the name is empty.
            if (end < 0) end = connStr.Length;
            return string.Format("{0}master{1}", connStr.Substring(0, start), connStr.Substring(end, connStr.Length - end));
        }
        return connStr;
    }

    public static int getActivedAccountNumber()
    {
        int count = 0;
        string connStr = GetMasterDBConnStr();
        // Opens against master so that every database on the server can be listed.
        using (DbHelper dbHelper = new DbHelper(connStr, true))
        {
            IHashObjectList databases = dbHelper.Select("SELECT name FROM master.dbo.sysdatabases where name not in ('master','tempdb','model','msdb','pubs','Northwind') ");
            foreach (IHashObject database in databases)
            {
                // Closing brackets are doubled so that the name can sit inside [ ] in the SQL
                // below.
                string dbName = database["name"].ToString().ToLower().Replace("]", "]]");
                IHashObject row = null;
                try
                {
                    // If the probe query fails, for example on a database the login cannot open,
                    // row stays null and that database is skipped.
                    row = dbHelper.SelectFirstRow(string.Format("SELECT TOP 1 1 FROM [{0}]..sysobjects WHERE name = '{1}ZTInfo'", dbName, AppUtils.productName));
                }
                catch (Exception)
                {
                }
                if (row == null)
                {
                    continue;
                }
                row = dbHelper.SelectFirstRow(string.Format("SELECT * FROM [{0}]..{1}ZTInfo WHERE deleted = 0 AND actived = 1", dbName, AppUtils.productName));
                // A database is counted once when its ZTInfo has a row that is not deleted and is
                // active.
                if (row != null && row.GetValue<string>("actived", "") == "1")
                {
                    count++;
                }
            }
        }
        return count;
    }

    public static void CheckInfo()
    {
        // The check runs only when ZCFlag and curflag are 1 and a DogNo is set.
        if (SysData1.ZCFlag != "1") return;
        if (string.IsNullOrEmpty(SysData1.DogNo)) return;
        if (SysData.curflag != "1") return;
        // The same value is read from three stores and decrypted with flags 1, 2 and 3. The
        // results are compared, and the first one goes into the error message.
        string sysInfo = getInfo(SysData.curinfo, 1);
        string sys1Info = getInfo(SysData1.curinfo, 2);
        string configInfo = getInfo(UserConfig.curinfo, 3);
        CheckError(!(string.IsNullOrEmpty(sysInfo) && string.IsNullOrEmpty(sys1Info) && string.IsNullOrEmpty(configInfo))
            || sysInfo != sys1Info || sysInfo != configInfo || sys1Info != configInfo,
            string.Format("发生未知错误，请确认！{0}", sysInfo));
    }

    public static void CheckError(bool condition, string err, params object[] args)
    {
        VchUtils.CheckError(condition, err, args);
    }
}
