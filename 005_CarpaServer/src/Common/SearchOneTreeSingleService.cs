/*
 * Serves a single-selection search page over one tree of base records. Initialize normalises the
 * page parameters: flag, filter, base type id and user. It then builds
 * SearchOneTreeSingleDataSource around the same PageParams object and fills the display settings
 * into Context. The data source writes its query keys straight into that shared parameter object.
 * On each query it picks one of four stored procedures from the flag and a tag parameter.
 * ReportCommService is a separate page service that needs no login and does only base
 * initialisation.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Auditing;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data;
using CarpaServer;
using System.Web.UI;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SearchOneTreeSingleService : PageService
    {
        string strflag = "E";
        string btypelx = "3";
        private string filterstr = "";
        private string userid = UserInfo.UserID;
        public override void Initialize()
        {
            base.Initialize();
            string dwgno = PageParams["durl"].ToString();
            string bflag = PageParams["dbilltypeflag"].ToString();
            
            // An empty strflag falls back to "E", and any other value is upper-cased, so "ks"
            // becomes "KS".
            strflag = !string.IsNullOrEmpty(PageParams["strflag"].ToString()) ? PageParams["strflag"].ToString().ToUpper() : "E";
            filterstr = string.IsNullOrEmpty(PageParams["filterstr"].ToString()) ? "" : PageParams["filterstr"].ToString();
            btypelx = PageParams["btypelx"].ToString();
            PageParams.CheckSetValue("strbaseid", "");
            PageParams.CheckSetValue("userid", UserInfo.UserID);
            PageParams.CheckSetValue("barCodePrint", "0");
            PageParams.CheckSetValue("hClear", "1");
            // strbaseid is first resolved from btypelx and the normalised flag; the defaults above
            // ensure the key already exists.
            PageParams["strbaseid"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strbaseid"];
            if (strflag == "K" || strflag == "KS" || strflag=="K")
            {
                // For K and KS flags both strbaseid and userid are replaced, and the second call
                // receives the strbaseid that the first call has already replaced.
                PageParams["strbaseid"] = new CommonUtils().ReturnBidAndUIdK(PageParams["strbaseid"].ToString(),
                    PageParams["userid"].ToString(), dwgno, bflag)["strbaseid"].ToString();
                PageParams["userid"] = new CommonUtils().ReturnBidAndUIdK(PageParams["strbaseid"].ToString(),
                    PageParams["userid"].ToString(), dwgno, bflag)["userid"].ToString();
            }

            // A durl of "00001" forces userid to "00001", overriding whatever the K branch chose.
            if (dwgno == "00001")
            {
                PageParams["userid"] = "00001";
            }
            // The data source must be built before SetContext, because its constructor writes
            // btype into this same PageParams and GetHint reads it.
            Context["SearchOneTreeSingleDataSource"] = new SearchOneTreeSingleDataSource(PageParams);
            SetContext(PageParams);
        }
        private void SetContext(IHashObject PageParams)
        {
            ServerInfo.CheckInfo();
            Context["sysCount"] = 5;
            Context["sysInputCount"] = 30;

            // The name and code columns show only when barCodePrint is "1", and the clear button
            // only when hClear is "0"; Initialize seeds hClear with "1".
            Context["nameVisible"] = (PageParams["barCodePrint"].ToString()=="1" ? true : false);
            Context["codeVisible"] = (PageParams["barCodePrint"].ToString() == "1" ? true : false);
            Context["btnClearVisible"] = (PageParams["hClear"].ToString()=="0" ? true : false);
            //初始化明细行数
            Context["userDeRowCount"] = 14;
            Context["strUserCode"] = new CommonUtils().GetBaseTypeInfo(btypelx, strflag)["strUserCode"];
            Context["strFullName"] = new CommonUtils().GetBaseTypeInfo(btypelx, strflag)["strFullName"];
            Context["strReportName"] = new CommonUtils().GetBaseTypeInfo(btypelx, strflag)["strReportName"];
            Context["showLeveal"] = PageParams["filterstr"].ToString() == "" ? true : false;
            // showUnit is true only when barCodePrint is not "1" and the raw strflag parameter is
            // "P". For example, barCodePrint "0" with strflag "p" gives false, because the raw
            // parameter is compared here, not the upper-cased field.
            Context["showUnit"] = PageParams["barCodePrint"].ToString() != "1" ? PageParams["strflag"].ToString() == "P" ? true : false : false;
            Context["showptype"] = strflag == "P" ? AppUtils.productName == "QP" ? true :false : false;
            // For flag P in the QP product the grid is 700 wide, matching showptype above;
            // otherwise it is 580.
            Context["gridwidth"] = strflag == "P" ? AppUtils.productName == "QP" ? "700":"580" : "580";
            Context["hint"] = "可以输入"+ GetHint(strflag) + "进行快速查找";
            Context["mAty"] = UserInfo.PublicManAty;
            Context["userid"] = PageParams["userid"].ToString();//临时初始化用户ID
            
        }
        private string GetHint(string strflag)
        {
            // This is a substring test: btype values B, J or G get the hint that also mentions
            // phone numbers, and otherwise the WCI flag gets the plate number hint.
            if ("B、J、G".IndexOf(PageParams["btype"].ToString())!=-1)
                return "编号、名称、拼音码或者联系电话";
            return strflag == "WCI" ? "车牌号" : "编号、名称或拼音码";
        }

    }
    [Serializable()]
    public class SearchOneTreeSingleDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// queryParams refers to the page's own parameter object, so every key set below is also
        /// visible through the service's PageParams.
        /// </summary>
        public SearchOneTreeSingleDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // operatorid takes the userid settled in Initialize, including the "00001" override.
            queryParams["operatorid"] = queryParams["userid"];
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
            queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", "");

            queryParams["btype"] = queryParams["strflag"];
            queryParams["typeid"] = queryParams["strbaseid"];
            // frombill is 1 only when durl is exactly RepairCombBill.gaml or VoucherBill.
            queryParams["frombill"] = (queryParams["durl"].ToString().Equals("RepairCombBill.gaml") || queryParams["durl"].ToString().Equals("VoucherBill")) ? 1 : 0; ;
            // ntypeid keeps the typeid chosen at construction so that DoQuery can restore it.
            queryParams["ntypeid"] = queryParams["typeid"];
            queryParams["verifyid"] = pageParams.GetValue<string>("verifyid", string.Empty);
        }
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // For the base types accepted by IsNtypeidToTypeid, typeid is reset to the saved
            // ntypeid before every query, discarding any later change to typeid.
            if (IsNtypeidToTypeid())
            {
                queryParams["typeid"] = queryParams["ntypeid"];

            }
            return AppUtilsFunction.ExecuteProcedure(ReturnProcedureName(), queryParams);
        }
        private string ReturnProcedureName()
        {
            // The checks run in order: KS with tag del, then any del, then KS, then the general
            // search. For example, strflag KS with no tag selects Web_SearchOneKIncludeStypeid.
            if (this.queryParams.GetValue<string>("strflag") == "KS" && queryParams.GetValue<string>("tag", "") == "del")
                return "Web_SearchOneKIncludeStypeiddel";
            else if (queryParams.GetValue<string>("tag", "") == "del")
                return "Web_QuerySearchOneBaseInfoDelete";
            else if (this.queryParams.GetValue<string>("strflag") == "KS")
            {
                return "Web_SearchOneKIncludeStypeid";
            }
            else
                return "Web_QuerySearchOneBaseInfo";
        }
        private bool IsNtypeidToTypeid()
        {
            // btype must be present and be accepted by AppUtils.ListContains against A, FY, FYB,
            // SR, SRB, GDZC, ZC.
            return queryParams.ContainsKey("btype") && AppUtils.ListContains("A,FY,FYB,SR,SRB,GDZC,ZC", queryParams["btype"].ToString());
        }

    }
    /// <summary>
    /// Needs no login and adds nothing beyond base initialisation.
    /// </summary>
    [Galbenia.Web.Script.NoNeedLogin]
    public class ReportCommService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
