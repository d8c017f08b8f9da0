/*
 * Drives a one-field lookup page for base records such as staff or goods.
 * SearchOneService.Initialize normalises the flag and resolves the base ID and user ID through
 * CommonUtils. It then builds a SearchOneDataSource from PageParams and fills Context with titles,
 * hints and select-all values. SearchOneDataSource keeps the same PageParams object as its
 * queryParams, renames keys into the procedure's parameter names and blanks the remaining filters,
 * so those keys are added to PageParams as well. When queried, it picks the delete search
 * procedure or the normal search procedure by the tag value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using CarpaServer.Auditing;
using CarpaServer.AC;


namespace CarpaServer.Common
{
    /// <summary>
    /// SearchOneService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class SearchOneService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // An empty strflag defaults to "E". Otherwise it is upper-cased, so "k" and "K" behave
            // alike.
            String strflag = !string.IsNullOrEmpty(PageParams["strflag"].ToString()) ? PageParams["strflag"].ToString().ToUpper() : "E";
            var userID = UserInfo.UserID;
            var filterstr = string.IsNullOrEmpty(PageParams["filterstr"].ToString()) ? "" : PageParams["filterstr"].ToString();
            var btypelx = PageParams["btypelx"].ToString();
            var durl = PageParams["durl"].ToString();
            var dbilltypeflag = PageParams["dbilltypeflag"].ToString();
            PageParams.CheckSetValue("strbaseid", "");
            PageParams.CheckSetValue("userid", UserInfo.UserID);
            PageParams.CheckSetValue("IsSelAll", "0");//0否 1是

            // GetBaseTypeInfo is keyed by btypelx and the flag. The strbaseid it returns replaces
            // whatever the caller sent.
            PageParams["strbaseid"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strbaseid"];

            if (strflag == "K" || strflag == "S")
            {
                // For K and S the base ID is reworked first, and the second ReturnBidAndUIdKs call
                // receives that new ID rather than the original one. Swapping these two statements
                // would change the user ID result.
                PageParams["strbaseid"] = new CommonUtils().ReturnBidAndUIdKs(PageParams["strbaseid"].ToString(),
                PageParams["userid"].ToString(), durl, dbilltypeflag)["strbaseid"].ToString();
                PageParams["userid"] = new CommonUtils().ReturnBidAndUIdKs(PageParams["strbaseid"].ToString(), PageParams["userid"].ToString(),
                durl, dbilltypeflag)["userid"].ToString();
            }

            // A durl of "00001" overrides the user ID after the K/S step, so it wins over
            // ReturnBidAndUIdKs.
            if (durl == "00001")
            {
                PageParams["userid"] = "00001";
            }
            // The data source must be created before SetContext, because its constructor writes
            // btype into the shared PageParams, and GetHint reads that key.
            Context["SearchOneDataSource"] = new SearchOneDataSource(PageParams);

            SetContext(PageParams, strflag);
        }

        private void SetContext(IHashObject PageParams, String strflag)
        {
            ServerInfo.CheckInfo();
            Context["strUserCode"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strUserCode"];
            Context["strFullName"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strFullName"];
            Context["strReportName"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strReportName"];

            Context["userDeRowCount"] = 14;   //用户的定行数

            // The level list is shown only when filterstr is an empty string.
            Context["showLeveal"] = (PageParams["filterstr"].ToString() == "" ? true : false);                  //层次列表
            Context["showUnit"] = (PageParams["strflag"].ToString() == "P" ? true : false);                     //商品属性列表    

            Context["userid"] = PageParams["userid"].ToString();
            Context["sysCount"] = 5;
            Context["sysInputCount"] = 30;


            IHashObject obj = ReturnTcInfo(strflag);

            bool selectAll = false;
            selectAll = PageParams["IsSelAll"].ToString() == "1";
            // The preset type ID, code and name are sent only when IsSelAll is "1" and the flag is
            // P or E. For any other flag ReturnTcInfo returns blanks anyway.
            Context["mtypeid"] = selectAll && (strflag == "P" || strflag == "E") ? obj["strtypeid"].ToString() : "";
            Context["musercode"] = selectAll && (strflag == "P" || strflag == "E") ? obj["strUserCode"].ToString() : "";
            Context["mfullname"] = selectAll && (strflag == "P" || strflag == "E") ? obj["strFullName"].ToString() : "";

            // IsNoSelAll is always the negation of IsSelAll. IsSelAll is true only when both the
            // page's IsSelAll and ReturnTcInfo's IsSelAll are "1"; for example, a PublicManEtyM of
            // "-99999" gives IsSelAll false and IsNoSelAll true.
            Context["IsSelAll"] = selectAll && obj["IsSelAll"].ToString() == "1" ? true : false;
            Context["IsNoSelAll"] = selectAll && obj["IsSelAll"].ToString() == "1" ? false : true;
            Context["showptype"] = (strflag == "P" && AppUtils.productName == "QP" ? true : false);                             //是否显示多属性
            Context["gridwidth"] = (strflag == "P" && AppUtils.productName == "QP" ? "700" : "580");

            Context["hint"] = String.Format("可以输入{0}进行快速查找", GetHint(strflag));
        }

        private string GetHint(String strflag)
        {
            // This is a substring test on the text "B、J、G", so B, J or G match. An empty btype
            // also matches, because IndexOf of an empty string returns 0.
            if ("B、J、G".IndexOf(PageParams["btype"].ToString()) != -1)
            {
                return "编号、名称、拼音码或者联系电话";
            }
            if (strflag == "WCI")
            {
                return "车牌号";
            }
            else
            {
                return "编号、名称或拼音码";
            }
            
        }        

        private static HashObject ReturnTcInfo(string flag)
        {
            // Builds the select-all defaults for a flag from the user's PublicMan settings.
            // IsSelAll is "0" only for the "-99999" marker, and any flag other than E or P gets
            // empty values.
            IHashObject A = new HashObject();
            switch (flag)
            {
                case "E":
                    A["strUserCode"] = UserInfo.PublicManEtyM == "00001" ? "全部经手人" : "职员编号";  //strstype
                    A["strFullName"] = UserInfo.PublicManEtyM == "00001" ? "全部经手人" : "职员名称";
                    A["strtypeid"] = UserInfo.PublicManEty;
                    A["IsSelAll"] = UserInfo.PublicManEtyM == "-99999" ? "0" : "1"; //1是全选 0否
                    break;
                case "P":
                    A["strUserCode"] = UserInfo.PublicManPtyM == "00000" ? "0" : "商品编号";  //strstype
                    A["strFullName"] = UserInfo.PublicManPtyM == "00000" ? "全部商品" : "商品名称";
                    A["strtypeid"] = UserInfo.PublicManPty;
                    A["IsSelAll"] = UserInfo.PublicManPtyM == "-99999" ? "0" : "1"; //1是全选 0否
                    break;
                default:
                    A["strUserCode"] = "";
                    A["strFullName"] = "";
                    A["strtypeid"] = "";
                    A["IsSelAll"] = "0";    //0否 1是
                    break;
            }
            return (HashObject)A;
        }
    }

    [Serializable]
    public class SearchOneDataSource : XWDbPagerDataSource
    {
        public SearchOneDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams and pageParams refer to the same object, so every key set below is also
            // visible to SearchOneService.SetContext.
            queryParams = pageParams;
            queryParams["operatorid"] = queryParams["userid"];
            queryParams["btype"] = queryParams["strflag"];
            queryParams["typeid"] = queryParams["strbaseid"];           
            queryParams["filter"] = queryParams["filterstr"];
            queryParams["ntype"] = "0";

            queryParams["usercode"] = "";
            queryParams["fullname"] = ""; 
            queryParams["entrycode"] = ""; 
            queryParams["dwgno"] = ""; 
            queryParams["area"] = ""; 
            queryParams["type"] = "";
            queryParams["generaltype"] = ""; 
            queryParams["generaldwgno"] = ""; 
            queryParams["frombill"] = 0;
            queryParams["stypeid"] = queryParams.GetValue <string>("stypeid", "");
            // ntypeid keeps the resolved base ID so that DoQuery can put it back into typeid for
            // account-type searches.
            queryParams["ntypeid"] = queryParams["typeid"];
            queryParams["verifyid"] = pageParams.GetValue<string>("verifyid", string.Empty);
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // For btype A, FY, FYB, SR, SRB, GDZC or ZC, typeid is reset to ntypeid before each
            // query. btype here is the strflag value copied in by the constructor.
            if (IsNtypeidToTypeid()) 
            {
                queryParams["typeid"] = queryParams["ntypeid"];
            }
            return AppUtilsFunction.ExecuteProcedure(ReturnProcedureName(), queryParams);
        }

        private string ReturnProcedureName()
        {
            // A tag of "del" selects the delete-search procedure. A missing tag counts as "" and
            // selects the normal one.
            return queryParams.GetValue<string>("tag", "") == "del" ? "Web_QuerySearchOneBaseInfoDelete" : "Web_QuerySearchOneBaseInfo"; 
        }

        private bool IsNtypeidToTypeid()
        {
            return queryParams.ContainsKey("btype") && AppUtils.ListContains("A,FY,FYB,SR,SRB,GDZC,ZC", queryParams["btype"].ToString());
        }
    }
}
