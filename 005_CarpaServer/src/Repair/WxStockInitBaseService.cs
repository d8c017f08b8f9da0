/*
 * Sets up the page for the opening stock records read by ktypeid. Initialize places a pager data
 * source, a hash of default field values and several flags into Context. The pager source,
 * WxStockStartListPagerSource, fills its query parameters in its constructor and passes them to
 * GP_WxStockInitBaseQuery whenever the grid queries. The two web methods answer separate calls
 * from the page: one returns a serial count and one returns the stypeid stored for a ktypeid.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using CarpaServer.Service;
using System.Web.UI;
namespace CarpaServer.Repair
{
    [Galbenia.Web.Script.NeedLogin]
    public class WxStockInitBaseService : Galbenia.Web.Ajax.PageService
     {
         #region method

         public override void Initialize()
         {
             base.Initialize();
             this.Context["list"] = new WxStockStartListPagerSource(this.PageParams);
             HashObject hash = new HashObject();
             // GetValue may yield null, so the coalesce turns ktypeid into an empty string. An
             // empty id is replaced by "00000" in the obj hash, while getStockName still receives
             // the empty string.
             string ktypeid = (PageParams.GetValue<string>("ktypeid", string.Empty) ?? string.Empty);
             hash.Add("kfullname", CarpaServer.Sale.SaleCxZxCxDataSourceHelper.getStockName(ktypeid));
             hash.Add("ktypeid", ktypeid != string.Empty ? ktypeid : "00000");
             hash.Add("parid", "00000");
             hash.Add("costing", SysData.Costing);            
             this.Context["obj"] = hash;
             this.Context["serialVisible"] = AppUtils.CheckCanSerial();
             BaseUtils.InitPageRows(this.Context);
             // The page is enabled only when GetIniKflag returns false for the ktypeid. This line
             // reads PageParams directly rather than the coalesced local above.
             this.Context["IsEnabled"] = !ServiceUtils.GetIniKflag(this.PageParams["ktypeid"].ToString());
         }

         [Galbenia.Web.Ajax.WebMethod]
         public HashObject GetSerial(HashObject obj)
         {
             IHashObject returnobject = new HashObject();
             // Both ids are read with as, so a missing or non-string value reaches
             // GetWxSerialCount as null.
             returnobject["serialCount"] = ServiceUtils.GetWxSerialCount(obj["ktypeid"] as string, obj["ptypeid"] as string);
             return (HashObject)returnobject;
         }

         #endregion

        [NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public string GetStypeid(string ktypeid)
        {
            // Single quotes in the id are doubled so the value stays inside the SQL string
            // literal, and a null id becomes an empty string.
            string sql = string.Format("select stypeid from stock where typeid='{0}'", (ktypeid ?? string.Empty).Replace("'", "''"));
            DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL(sql);
            return dr["stypeid"].ToString();
        }
     }

    #region WxStockStartListPagerSource
    [Serializable]
    class WxStockStartListPagerSource : XWDbPagerDataSource
    {
        #region WxStockStartListPagerSource()

        public WxStockStartListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // DoQuery passes this whole collection to GP_WxStockInitBaseQuery. Parid is always
            // "00000", OperatorID is the logged-in user, and the four filters default to empty
            // strings or "0" when the page does not send them.
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["Parid"] = "00000";
            queryParams["ktypeid"] = pageParams.GetValue<string>("ktypeid", string.Empty);
            queryParams["userCode"] = pageParams.GetValue<string>("userCode", string.Empty);
            queryParams["fullName"] = pageParams.GetValue<string>("fullName", string.Empty);
            queryParams["ifLine"] = pageParams.GetValue<string>("ifLine", "0");//默认查询询导入物料   
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        #endregion
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = null;
            try
            {
                // Any exception from the procedure goes to BaseUtils.CheckError with the
                // read-failure message. If that call returns, the method yields null instead of a
                // table.
                dt = AppUtilsFunction.ExecuteProcedure("GP_WxStockInitBaseQuery", queryParams);
                return dt;
            }
            catch (Exception)
            {
                BaseUtils.CheckError(true, "维修期初读取失败");
                return null;
            }
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only qty is totalled in the summary row.
            items.Add("qty");
        }
    }
    #endregion WxStockStartListPagerSource
}
