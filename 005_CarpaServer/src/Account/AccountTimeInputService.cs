/*
 * Fills the page context for a per-user settings screen and saves those settings. Initialize puts
 * today's end date, the BtypeAll flag and label, a currency list and the user's stored row from
 * AccountTimeConfig into Context, or a blank set when the user has no stored row. GetAC_CURRENCY
 * puts an all-currencies entry ahead of the AC_CURRENCY rows. SaveUserData, a web method, replaces
 * the user's stored row by deleting it and then inserting a new one.
 */
using System;
using System.Data;
using System.Web;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTimeInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["enddate"] = AppUtils.GetCruDate();

            // UserConfig.BtypeAll picks both the "1"/"0" flag and the label text. The same two
            // values are copied into userData in either branch below, so the client gets them in
            // both places.
            string chvBTypeAll = UserConfig.BtypeAll ? "1" : "0";
            string chvBTypeName = UserConfig.BtypeAll ? "往来单位：" : "客户名称：";
            Context["btypeall"] = chvBTypeAll;
            Context["btypename"] = chvBTypeName;
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            Context["accurrency"] = GetAC_CURRENCY();

            #region 当公司为外币核算时，显示外币数字段
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            #endregion

            IHashObject hashData = GetUserData();
            IHashObject hashTempData = new HashObject();

            if (hashData != null)
            {
                // A stored "0" in any of d2 to d11 becomes null, so that field shows empty. Each
                // ToString call needs the key to hold a value, and the ten aliases selected in
                // GetUserData supply those keys.
                if (hashData["d2"].ToString() == "0")  hashData["d2"] = null;
                if (hashData["d3"].ToString() == "0")  hashData["d3"] = null;
                if (hashData["d4"].ToString() == "0")  hashData["d4"] = null;
                if (hashData["d5"].ToString() == "0")  hashData["d5"] = null;
                if (hashData["d6"].ToString() == "0")  hashData["d6"] = null;
                if (hashData["d7"].ToString() == "0")  hashData["d7"] = null;
                if (hashData["d8"].ToString() == "0")  hashData["d8"] = null;
                if (hashData["d9"].ToString() == "0")  hashData["d9"] = null;
                if (hashData["d10"].ToString() == "0") hashData["d10"] = null;
                if (hashData["d11"].ToString() == "0") hashData["d11"] = null;

                hashData["enddate"]    = AppUtils.GetCruDate();
                hashData["btypeall"]   = chvBTypeAll;
                hashData["btypename"]  = chvBTypeName;
                hashData["zy"]         = true;

                // hashTempData now points at the same object as hashData, so the page receives the
                // edited database row.
                hashTempData = hashData;
            }
            else
            {
                // With no stored row, all ten columns start as empty strings. The remaining keys
                // are set exactly as in the branch above.
                hashTempData["d2"]  = "";
                hashTempData["d3"]  = "";
                hashTempData["d4"]  = "";
                hashTempData["d5"]  = "";
                hashTempData["d6"]  = "";
                hashTempData["d7"]  = "";
                hashTempData["d8"]  = "";
                hashTempData["d9"]  = "";
                hashTempData["d10"] = "";
                hashTempData["d11"] = "";

                hashTempData["enddate"]    = AppUtils.GetCruDate();
                hashTempData["btypeall"]   = chvBTypeAll;
                hashTempData["btypename"]  = chvBTypeName;
                hashTempData["zy"]         = true;
            }

            Context["userData"] = hashTempData;                
        }

        private IHashObjectList GetAC_CURRENCY()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList hashList = dbHelper.Select("SELECT cid,fullname as cfullname,rate FROM AC_CURRENCY");
                HashObject allCurrency = new HashObject();
                // The added entry has cid 0 and no rate and is inserted at index 0, so it comes
                // first in the list.
                allCurrency.Add("cid", 0);
                allCurrency.Add("cfullname", "所有币种");
                hashList.Insert(0, allCurrency);
                return hashList;
            }
        }

        public IHashObject GetUserData()
        {
            using (DbHelper pdbHelper = AppUtils.CreateDbHelper())
            {
                pdbHelper.AddParameter("@etypeid", UserInfo.UserID);
                // Col0 to Col9 are read back under the keys d2 to d11. Initialize treats a null
                // result from SelectFirstRow as no saved settings.
                return pdbHelper.SelectFirstRow("select Col0 as d2,Col1 as d3,Col2 as d4,Col3 as d5,Col4 as d6,Col5 as d7,Col6 as d8,Col7 as d9,Col8 as d10,Col9 as d11 from AccountTimeConfig where etypeid=@etypeid");            
            }
        }
        /// <summary>
        /// 保存设置
        /// </summary>
        [NeedSyncProxy, WebMethod]
        public int SaveUserData(string d, string d1, string d2, string d3, string d4, string d5, string d6, string d7, string d8, string d9, string d10)
        {            
            string chvSql;

            // Parameters d and d1 to d10 go into Col and Col0 to Col9. So d1 lands in Col0, which
            // GetUserData returns under the key d2.
            chvSql = "INSERT INTO AccountTimeConfig(ETypeId,Col,Col0,Col1,Col2,Col3,Col4,Col5,Col6,Col7,Col8,Col9)";
            chvSql += "values(@etypeid,@d,@d1,@d2,@d3,@d4,@d5,@d6,@d7,@d8,@d9,@d10)";

            using (DbHelper pdbHelper = AppUtils.CreateDbHelper())
            {
                pdbHelper.AddParameter("@deleteEtypeid", UserInfo.UserID);
                // Deleting the user's row first means each save replaces that user's settings
                // rather than adding to them.
                pdbHelper.ExecuteNonQuerySQL("DELETE FROM AccountTimeConfig WHERE ETypeId = @deleteEtypeid");
                pdbHelper.AddParameter("@etypeid", UserInfo.UserID);
                pdbHelper.AddParameter("@d", d);
                pdbHelper.AddParameter("@d1", d1);
                pdbHelper.AddParameter("@d2", d2);
                pdbHelper.AddParameter("@d3", d3);
                pdbHelper.AddParameter("@d4", d4);
                pdbHelper.AddParameter("@d5", d5);
                pdbHelper.AddParameter("@d6", d6);
                pdbHelper.AddParameter("@d7", d7);
                pdbHelper.AddParameter("@d8", d8);
                pdbHelper.AddParameter("@d9", d9);
                pdbHelper.AddParameter("@d10", d10);
                try
                {
                    pdbHelper.ExecuteNonQuerySQL(chvSql);
                }
                catch (Exception)
                {
                    // The caller sees only this fixed message; the original exception is not
                    // passed on.
                    throw new Exception("执行保存算法出错！");
                }
            }

            // 0 is returned whenever no exception was thrown.
            return 0;
        }
    }
}
