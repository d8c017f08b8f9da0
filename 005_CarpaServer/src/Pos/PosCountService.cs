/*
 * Sets up the POS balance page with two independent filter sets. Unsuffixed fields feed
 * PosCountDataSource and fields ending in 1 feed PosCountDataSource1, and both are built over the
 * same PageParams. Dates run from AppUtils.CheckMonthProcDate to AppUtils.GetCruDate, and the
 * count and print switches come from user rights.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Pos
{
    public class PosCountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "POS结存";
            
            bool isJm=AppUtils.UserInfo.IsJmOperator;
            HashObject data = new HashObject();
            data["startdate"]=AppUtils.CheckMonthProcDate();
            data["enddate"]=AppUtils.GetCruDate();
            data["startdate1"]=AppUtils.CheckMonthProcDate();
            data["enddate1"]=AppUtils.GetCruDate();
            // JM operators get their own branch prefilled with the selector disabled, for both
            // filter sets. Other users start with no branch and may pick one.
            data["ctypeid"] =  isJm ? AppUtils.UserInfo.BranchID : "";
            data["cfullname"] = isJm ? AppUtils.UserInfo.BranchName : "";
            Context["BranchIsEnabled"] = !isJm;
            data["ctypeid1"] = isJm ? AppUtils.UserInfo.BranchID : "";
            data["cfullname1"] = isJm ? AppUtils.UserInfo.BranchName : "";
            Context["BranchIsEnabled1"] = !isJm;
            Context["info"] = data;

            Context["enableCount"] = UserLimit.POSJC_JCGZ;
            Context["enablePrint"] = UserLimit.POSJC_DY;

            Context["datasource"] = new PosCountDataSource(PageParams);
            Context["datasource1"] = new PosCountDataSource1(PageParams);
            IHashObjectList _billtypedata = new HashObjectList();
            // The values 0 to 3 here are the sBillCode choices that PosCountDataSource1.GetVtypeID
            // turns into procedure codes.
            _billtypedata.Add(new string[] { "value", "text" }, new object[] { 0, "调配单" });
            _billtypedata.Add(new string[] { "value", "text" }, new object[] { 1, "调拨单" });
            _billtypedata.Add(new string[] { "value", "text" }, new object[] { 2, "补货申请单" });
            _billtypedata.Add(new string[] { "value", "text" }, new object[] { 3, "退货申请单" });
            Context["billtypedata"] = _billtypedata;
        }
    }
}
