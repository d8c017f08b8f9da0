/*
 * Keeps process-wide flags in static synchronized Hashtables and maps price codes to ptype column
 * names. UserLock and DisplayIndexPage store a flag per key, insert only when the key is absent,
 * and read an absent key as false. DisplayIndexPage prefixes every key with UserInfo.Database.
 * UserCustomConfig copies every UserLock key into its own table and looks entries up by
 * UserInfo.UserID. PriceType turns a numeric sale or buy code into a column name, and mathineInfo
 * reads a checknumber value from each of four Tray.XTTYService calls, returning an empty string
 * when a call fails.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer
{
    /// <summary>
    /// 用户禁用
    /// </summary>
    public class UserLock
    {

        /// <summary>
        /// Public and shared across requests; UserCustomConfig also enumerates it.
        /// </summary>
        public static Hashtable _userLock = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// 用户被禁用
        /// </summary>
        public static void InsertUserLock(string userGuid)
        {

            // An existing entry is left as it is, so a second insert for the same key changes
            // nothing.
            object useritem = _userLock[userGuid];
            if (useritem == null)
                _userLock[userGuid] = true;
        }
        public static void RemoveUserLock(string userGuid)
        {

            object useritem = _userLock[userGuid];
            if (useritem != null)
                _userLock.Remove(userGuid);
        }
        public static bool GetUserLock(string userGuid)
        {

            object useritem = _userLock[userGuid];
            // An absent key reads as false; a present value goes through Convert.ToBoolean, so the
            // stored true gives true.
            if (useritem == null)
            {
                return false;
            }
            return Convert.ToBoolean(useritem);
        }
    }
    #region 

    /// <summary>
    /// 自定义配置
    /// </summary>
    public class UserCustomConfig
    {
        public static Hashtable ucList = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// 启用自定义配置
        /// </summary>
        public static void AddCustomConfigUser()
        {
            // Copies every key currently in UserLock, not only the current user's, and marks each
            // true; keys already present are kept.
            foreach (DictionaryEntry de in UserLock._userLock)
            {
                object useritem = ucList[de.Key];
                if (useritem == null)
                    ucList[de.Key] = true;
            }
        }

        public static void RemoveCustomConfigUser()
        {
            // Remove and Get key on the current UserInfo.UserID, so they match only entries whose
            // UserLock key was that user ID.
            object useritem = ucList[UserInfo.UserID];
            if (useritem != null)
                ucList.Remove(UserInfo.UserID);
        }
        public static bool GetCustomConfigUser()
        {

            object useritem = ucList[UserInfo.UserID];
            if (useritem == null)
            {
                return false;
            }
            return Convert.ToBoolean(useritem);
        }
    }

    /// <summary>
    /// 首页设置
    /// </summary>
    public class DisplayIndexPage
    {
        public static Hashtable _displayIndex = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// 设置显示首页
        /// </summary>
        public static void InsertDisplayIndex(string userGuid)
        {
            InsertDisplayIndex(userGuid, true);
        }
        public static void InsertDisplayIndex(string userGuid, bool isOpen)
        {
            // The database prefix keeps the same user ID in different databases apart: database A
            // and user 00002 give key A00002. Remove and Get add the same prefix, so they find
            // that key.
            userGuid = UserInfo.Database + userGuid;
            object useritem = _displayIndex[userGuid];
            // Only the first value for a key is kept; a later call with a different isOpen does
            // not overwrite it.
            if (useritem == null)
                _displayIndex[userGuid] = isOpen;
        }
        public static void GetDBContainsLoadPage(string userGuid)
        {
            using (DbHelper dbHelper = new DbHelper(UserInfo.ConnectionString))
            {
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                // ISNULL turns a NULL isLoadPage into 0, so an unset value behaves like 0.
                string sql = "SELECT TOP 1 ISNULL(isLoadPage,0) as indexpage FROM loginuser WHERE etypeid=@etypeid ";
                IHashObject hashitem = dbHelper.SelectFirstRow(sql);
                // A value of 0 leaves the table unchanged; it does not remove an existing entry.
                if (hashitem.GetValue<int>("indexpage") == 0)
                    return;
                // Inserts under UserInfo.UserID; InsertDisplayIndex adds the database prefix.
                InsertDisplayIndex(UserInfo.UserID, true);
            }

        }
        public static void RemoveDisplayIndex(string userGuid)
        {
            userGuid = UserInfo.Database + userGuid;
            object useritem = _displayIndex[userGuid];
            if (useritem != null)
                _displayIndex.Remove(userGuid);
        }
        public static bool GetDisplayIndex(string userGuid)
        {

            userGuid = UserInfo.Database + userGuid;
            object useritem = _displayIndex[userGuid];
            if (useritem == null)
            {
                return false;
            }
            return Convert.ToBoolean(useritem);
        }
    }




    /// <summary>
    /// 系统默认的价格类型，返回的是 【ptype】表中 对应的销售列名 
    /// </summary>
    public static class PriceType
    {
        public static string GetSalePricetype(Object d)
        {
            string priceType = "";
            // Convert.ToInt32 turns a null argument into 0.
            int p = Convert.ToInt32(d);
            // Codes 1 to 10 map directly, so 3 gives presaleprice3. The range test runs before the
            // switch, so only other codes reach the SaleType cases, and an unmatched code returns
            // an empty string.
            if (p >= 1 && p <= 10)
            {
                priceType = "presaleprice" + p;
            }
            else
            {
                switch (p)
                {
                    case (int)SaleType.RetailPrice:
                        priceType = "retailprice";
                        break;

                    case (int)SaleType.MaxSalePrice:

                        priceType = "topsaleprice";
                        break;
                    case (int)SaleType.MinSalePrice:

                        priceType = "lowsaleprice";
                        break;
                }
            }
            return priceType;
        }

        public static string GetBuyPricetype(Object d)
        {
            string priceType = "";
            int p = Convert.ToInt32(d);
            // Codes 1 to 5 map to prebuyprice1 through prebuyprice5. Other codes are checked
            // against the BuyType cases, and an unmatched code returns an empty string.
            if (p >= 1 && p <= 5)
            {
                priceType = "prebuyprice" + p;
            }
            else
            {
                switch (p)
                {
                    case (int)BuyType.MaxBuyPrice:
                        priceType = "topbuyprice";
                        break;
                    case (int)BuyType.RetailPrice:
                        priceType = "retailprice";
                        break;
                }
            }
            return priceType;
        }
    }
    #endregion
}


namespace CarpaServer
{
    public static class mathineInfo
    {

        public static string getOpSys()
        {
            string CKey = string.Empty;
            try
            {
                // getOperatingSystem is called statically, while the other three methods first
                // create a service instance.
                IHashObject ihash = Tray.XTTYService.getOperatingSystem();
                // An empty result leaves the empty string. The catch also covers a null result or
                // a failing call, so these methods always return a string and never throw.
                if (ihash.Count > 0)
                {
                    // checknumber falls back to an empty string when the key is missing.
                    CKey = ihash.GetValue<string>("checknumber", "").ToString();
                }
            }
            catch
            {
                CKey = "";
            }
            return CKey;
        }
        public static string getProc()
        {
            string CKey = string.Empty;
            try
            {
                Tray.XTTYService xty = new Tray.XTTYService();
                IHashObject ihash = xty.getProcessor();
                if (ihash.Count > 0)
                {
                    CKey = ihash.GetValue<string>("checknumber", "").ToString();
                }
            }
            catch
            {
                CKey = "";
            }
            return CKey;
        }

        public static string getPm()
        {
            string CKey = string.Empty;
            try
            {
                Tray.XTTYService xty = new Tray.XTTYService();
                IHashObject ihash = xty.getPhysicalMemory();
                if (ihash.Count > 0)
                {
                    CKey = ihash.GetValue<string>("checknumber", "").ToString();
                }
            }
            catch
            {
                CKey = "";
            }
            return CKey;

        }
        public static string getHd()
        {
            string CKey = string.Empty;
            try
            {
                Tray.XTTYService xty = new Tray.XTTYService();
                IHashObject ihash = xty.getDiskDrive();
                if (ihash.Count > 0)
                {
                    CKey = ihash.GetValue<string>("checknumber", "").ToString();
                }
            }
            catch
            {
                CKey = "";
            }
            return CKey;
        }

    }
}
