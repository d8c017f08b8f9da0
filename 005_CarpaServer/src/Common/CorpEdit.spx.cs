/*
 * Backs the login-only company information page. Initialize reads the BType row with TypeID
 * '00000', trims some text fields, adds counts of leaf business units and goods and a start date,
 * and puts that row and the image list in Context. SaveData writes the same row back through
 * Gp_UpdateB_CORP, for user 00001 only. The image methods list, delete and test for rows in
 * CompanyImage.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class CorpEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //显示基本信息
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Trimming changes only the row object sent to the page; the table keeps its
                // stored values until SaveData writes them.
                IHashObject result = dbHelper.SelectSingleRow("SELECT TOP 1 * FROM BType WHERE TypeID='00000'");

                result["postcode"] = result["postcode"].ToString().Trim();
                result["person"] = result["person"].ToString().Trim();
                result["taxnumber"] = result["taxnumber"].ToString().Trim();
                result["bankandacount"] = result["bankandacount"].ToString().Trim();
                // Counts only rows with SonNum=0 that are not deleted. Business units also exclude
                // Leveal 0 and 1, and goods exclude TypeID '00000'.
                result["btypenum"] = dbHelper.SelectSingleRow("SELECT COUNT(1) AS KHS FROM BType WHERE SonNum=0 AND Deleted<>1 AND Leveal NOT IN (0,1)")["khs"];
                result["ptypenum"] = dbHelper.SelectSingleRow("SELECT COUNT(1) AS Salecount FROM PType WHERE typeid<>'00000' and SonNum=0 AND Deleted<>1")["salecount"];
                // When SysData SubNo 4 holds "F", the start date is period 1's Startdate from
                // MonthProc, formatted yyyy-MM-dd. With no such row, or with any other SubValue,
                // the page gets the opening-setup message instead.
                if ((string)dbHelper.SelectSingleRow("SELECT SubValue FROM SysData WHERE SubNo=4")["subvalue"] == "F")
                {        
                    object temp = dbHelper.ExecuteScalerSQL("SELECT Startdate FROM MonthProc WHERE Period=1 ");
                    if (temp != null)
                        result["startdate"] = ((DateTime)temp).ToString("yyyy-MM-dd");
                    else
                        result["startdate"] = "系统尚处于期初建账";
                }
                else
                {
                    result["startdate"] = "系统尚处于期初建账";
                }
                Context["pds"] = result;
                Context["imgList"] = GetImgList();
            }
        }

        [Galbenia.Web.Ajax.WebMethod]
        public int SaveData(HashObject data)
        {
            // Only user id "00001" passes this check; any other user gets the no-permission
            // message before the database is touched.
            AppUtils.CheckError(UserInfo.UserID != "00001", "对不起！您无权修改公司基本信息！");
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int ret = 0;
                try
                {
                    dbHelper.AddParameter("@typeId", "00000");
                    dbHelper.AddParameter("@usercode", data["usercode"]);
                    dbHelper.AddParameter("@FullName", data["fullname"]);
                    // Name and Area are sent empty and both opening totals as 0, so the procedure
                    // gets fixed values for fields not taken from data.
                    dbHelper.AddParameter("@Name", string.Empty);
                    dbHelper.AddParameter("@Area", string.Empty);
                    dbHelper.AddParameter("@TelAndAddress", data["telandaddress"]);
                    dbHelper.AddParameter("@Tel1", data["tel1"]);
                    dbHelper.AddParameter("@PostCode", data["postcode"]);
                    dbHelper.AddParameter("@Person", data["person"]);
                    dbHelper.AddParameter("@TaxNumber", data["taxnumber"]);
                    dbHelper.AddParameter("@Bank", data["bank"]);
                    dbHelper.AddParameter("@Account", data["bankandacount"]);
                    dbHelper.AddParameter("@ARTotal00", 0);
                    dbHelper.AddParameter("@APTotal00", 0);
                    dbHelper.AddParameter("@Comment", data["comment"]);
                    ret = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateB_CORP");
                    // Global's company info is cleared only after the procedure call succeeds; a
                    // failure jumps to the catch and skips it.
                    Global.ClearCompanyInfo();
                }
                catch
                {
                    // Any failure in the update is reported with one fixed message instead of the
                    // underlying exception.
                    AppUtils.CheckError(true, "更新公司基本信息失败，请确认后重试！");
                }
                return ret;
            }
        }

        [Galbenia.Web.Ajax.NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public DataTable GetImgList()
        {
            // A fresh Guid, with underscores in place of dashes, goes into each url's random
            // parameter. Every call therefore yields a different address, and the browser fetches
            // the image again instead of reusing a cached copy.
            string guid = Guid.NewGuid().ToString().Replace("-", "_");
            DataTable dt = AppUtilsFunction.ExecuteSQL("SELECT 'Base/GoodsImage.gspx?style=CompanyImage&random=" + guid + "' as url,name FROM dbo.CompanyImage");

            // With no stored image, one placeholder row fills the same url and name columns, so
            // the page always gets at least one row.
            if (dt.Rows.Count == 0)
            {
                dt.Rows.Add(new object[] { "images/notfound.png", "未添加图片" });
            }

            return dt;
        }

        [Galbenia.Web.Ajax.NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public HashObject DelImg()
        {
            HashObject ret = new HashObject();                
            ret["re"] = 0;
            ret["msg"] = "公司图片删除成功！";
            int num = 0;

            num = AppUtilsFunction.ExecuteNonQuerySQL("delete from CompanyImage");

            // Deletes every CompanyImage row. A result of 0 is reported as re -1 with the no-image
            // message; otherwise re stays 0 with the success message.
            if (num == 0)
            {                    
                ret["re"] = -1;
                ret["msg"] = "无图片信息！";
            }
            return ret;
        }

        [Galbenia.Web.Ajax.NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public bool IsExistImage()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int num = Convert.ToInt32(dbHelper.ExecuteScalerSQL("select count(*) from CompanyImage"));
                // Convert.ToBoolean on an int is true for any nonzero count, so one or more image
                // rows give true.
                return Convert.ToBoolean(num);
            }
        }
    }
}
