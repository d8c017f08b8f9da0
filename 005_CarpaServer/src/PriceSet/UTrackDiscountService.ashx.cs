/*
 * Backs a price and discount tracking page that works in modes "1", "2" and "3", each showing one
 * grid with its own captions. Initialize fills the "info" filter defaults, the mode-dependent
 * visibility flags and captions, the delete and print rights and two cost mask texts. It then
 * registers UTrackDiscountPagerSource over PageParams, which sends mode, the two dates, product,
 * partner, branch and user id to FN_PriceTraceReport. Del removes one PriceTrace row inside a
 * transaction, and UpdateFlag forwards to TrankDiscountEditPageHelper.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceSet
{
    public class UTrackDiscountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startDate"] = AppUtils.CheckMonthProcDate();
            info["endDate"] = AppUtils.GetCruDate();
            // When IsJmOperator is true the operator defaults to their own branch id and its
            // looked-up name; everyone else gets the fixed id "00001" with the fixed name on the
            // next line.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString()
                                : "00001";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString())
                                : "内部机构";
            info["mode"] = this.PageParams["mode"].ToString();
            this.Context["info"] = info;
            this.Context["mode"] = this.PageParams["mode"].ToString();
            // PageParams["mode"] must be present and non-null, or ToString throws; a mode other
            // than "1", "2" or "3" sets none of the visibility flags or captions.
            switch (this.PageParams["mode"].ToString())
            {
                case "1":
                    this.Context["buyVisible"] = true;
                    this.Context["saleVisible"] = false;
                    this.Context["sendVisible"] = false;
                    this.Context["capname"] = "采购";
                    this.Context["strBeginDes"] = "采购时间";
                    break;
                case "2":
                    this.Context["buyVisible"] = false;
                    this.Context["saleVisible"] = true;
                    this.Context["sendVisible"] = false;
                    this.Context["capname"] = "销售";
                    this.Context["strBeginDes"] = "销售时间";
                    break;
                case "3":
                    this.Context["buyVisible"] = false;
                    this.Context["saleVisible"] = false;
                    this.Context["sendVisible"] = true;
                    this.Context["capname"] = "配货";
                    this.Context["strBeginDes"] = "配货时间";
                    break;
            }
            this.Context["dataSource"] = new UTrackDiscountPagerSource(this.PageParams);
            this.Context["enableDelete"] = UserLimit.JGZKGZ_SC;
            this.Context["enablePrint"] = UserLimit.JGZKGZ_DY;
            this.Context["replaceText"] = UserLimit.JGZKGZ_CBCK ? "" : "****";
            // jmreplaceText masks only for Jm operators: a non-Jm user always gets "", and a Jm
            // operator gets "****" unless JGZKGZ_CBCK holds. replaceText, by contrast, masks for
            // any user lacking that right.
            this.Context["jmreplaceText"] = !AppUtils.UserInfo.IsJmOperator
                                           ? ""
                                           : UserLimit.JGZKGZ_CBCK ? ""
                                           : "****";

        }


        [WebMethod]
        public bool Del(IHashObject data)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                // The id is read through GetValue<int>, so only an integer is spliced into the
                // SQL. Fewer than one affected row means no row matched, so the transaction is
                // rolled back and an error is reported through AppUtils.CheckError before
                // returning false.
                result = dbHelper.ExecuteNonQuerySQL("Delete PriceTrace  where PriceTraceID=" + data.GetValue<int>("pricetraceid") + " ");
                if (result < 1)
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, "删除失败");
                    return false;
                }
                // The commit has to run inside the using block, before dbHelper is disposed.
                dbHelper.CommitTransaction();
            }
            return true;
        }
        [WebMethod]
        public bool UpdateFlag(string ptypeid, string btypeid, bool isprint)
        {
            return TrankDiscountEditPageHelper.UpdateFlag(ptypeid, btypeid, isprint);
        }

    }
}

[Serializable]
[DelayQuery]
public class UTrackDiscountPagerSource : XWDbPagerDataSource
{
    public UTrackDiscountPagerSource(IHashObject pageParams)
        : base(CarpaServer.AppUtils.UserInfo.ConnectionString)
    {
        this.queryParams = pageParams;
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        // The keys read here are the camel-case startDate and endDate. Both dates are converted to
        // DateTime and sent as yyyy-MM-dd strings, so any time of day is dropped. @branchid takes
        // its value from the ctypeid key.
        dbHelper.AddParameter("@mode", queryParams["mode"]);
        dbHelper.AddParameter("@beginDate", queryParams.GetValue<DateTime>("startDate").ToString("yyyy-MM-dd"));
        dbHelper.AddParameter("@endDate", queryParams.GetValue<DateTime>("endDate").ToString("yyyy-MM-dd"));
        dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
        dbHelper.AddParameter("@btypeid", queryParams["btypeid"]);
        dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
        dbHelper.AddParameter("@OperatorId", CarpaServer.AppUtils.UserInfo.UserID.ToString());
        DataTable dt = dbHelper.ExecuteProcedure("FN_PriceTraceReport");
        return dt;
    }
}
