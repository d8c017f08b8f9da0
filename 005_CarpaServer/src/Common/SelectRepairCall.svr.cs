/*
 * Serves the repair-call selection page. Initialize hands the whole page-parameter object to
 * FillSelectRepairCallDataSource. It puts today's dates, repair lookup lists, party-picker
 * settings and a prefilled Query object into Context. On each query, the data source maps page
 * parameters to Web_SearchRepairReceive arguments, using today's date or an empty string for
 * missing keys. When rows come back, it adds one atypeid1 pair from Web_GetAtype to every row.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System;
using System.Data;
using Galbenia.Web;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SelectRepairCallService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            String strBilltype = Convert.ToString(PageParams["billtype"]);
            string strOperatorID = UserInfo.UserID;
            string strBillStyle = AppUtils.CheckBillInfo(Convert.ToInt16(strBilltype), 2, 4);

            // The data source keeps a reference to PageParams itself, so its filters are the keys
            // in that object, not the values computed in this method.
            Context["FillSelectRepairReceiveDs"] =
                new FillSelectRepairCallDataSource(PageParams);

            #region 报修单所需参数
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["startDate"] = AppUtils.GetCruDate(); //起始日期
            Context["endDate"] = AppUtils.GetCruDate(); //截止日期

            Context["RepairMode"] = CarpaServer.Vch.RepairBillUtils.GetRepairMode();
            Context["BaoXiu"] = CarpaServer.Vch.RepairBillUtils.GetBaoXiu();
            Context["State"] = CarpaServer.Vch.RepairBillUtils.GetCallState();

            Context["IfUseSerial"] = AppUtils.CheckCanSerial();
            #endregion

            Context["billtype"] = strBilltype;
            Context["strBillStyle"] = strBillStyle;
            Context["btypeLx"] = 1;
            Context["bTypename"] = "rtjtype";
            // BtypeAll switches to the wider rtbtype picker and type 3.
            if (UserConfig.BtypeAll)
            {
                Context["btypeLx"] = 3;
                Context["bTypename"] = "rtbtype";
            }

            Context["ifMult"] = true;
            // Only bill type 172 sets ifMult false; all others keep true.
            if (Convert.ToInt32(strBilltype) == 172)
            {
                Context["ifMult"] = false;
            }

            HashObject Query = new HashObject();
            // btypeid and bfullname become null rather than empty when absent.
            Query["btypeid"] = PageParams.ContainsKey("btypeid") ? PageParams["btypeid"] : null;
            Query["bfullname"] = PageParams.ContainsKey("bfullname") ? PageParams["bfullname"] : null;
            // Falls back to the user's stype when stypeid is not supplied.
            string stypeid = PageParams.GetValue<string>("stypeid", UserInfo.StypeID);
            Query["stypeid"] = stypeid;
            Query["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
            Context["Query"] = Query;
            Context["BtypeReadOnly"] = false;
            // A non-empty btypeid passed in locks the party field; an empty or absent one leaves
            // it editable.
            if (PageParams.ContainsKey("btypeid") && !string.IsNullOrEmpty(Convert.ToString(PageParams["btypeid"])))
            {
                Context["BtypeReadOnly"] = true;
            }


        }
    }

    [Serializable]
    public class FillSelectRepairCallDataSource : XWDbPagerDataSource
    {
        public FillSelectRepairCallDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBillType", queryParams["billtype"]);
            // Each ContainsKey check tests only presence. A missing startdate or enddate becomes
            // today, other missing keys become an empty string and isini becomes 0. A key that is
            // present with a null value is passed through as is.
            dbHelper.AddParameter("@chvStartDate", (!queryParams.ContainsKey("startdate")) ? AppUtils.GetCruDate() : queryParams["startdate"]);
            dbHelper.AddParameter("@chvEndDate", (!queryParams.ContainsKey("enddate")) ? AppUtils.GetCruDate() : queryParams["enddate"]);
            dbHelper.AddParameter("@chvBTypeID", (!queryParams.ContainsKey("btypeid")) ? "" : queryParams["btypeid"]);
            dbHelper.AddParameter("@chvKTypeID", (!queryParams.ContainsKey("ktypeid")) ? "" : queryParams["ktypeid"]);
            dbHelper.AddParameter("@chvETypeID", (!queryParams.ContainsKey("etypeid")) ? "" : queryParams["etypeid"]);
            dbHelper.AddParameter("@chvDTypeID", (!queryParams.ContainsKey("dtypeid")) ? "" : queryParams["dtypeid"]);
            dbHelper.AddParameter("@chvBillCode", (!queryParams.ContainsKey("billcode")) ? "" : queryParams["billcode"]);
            dbHelper.AddParameter("@chvLinkMan", (!queryParams.ContainsKey("linkman")) ? "" : queryParams["linkman"]);
            dbHelper.AddParameter("@chvLinkTel", (!queryParams.ContainsKey("linktel")) ? "" : queryParams["linktel"]);
            dbHelper.AddParameter("@chvPtypeId", (!queryParams.ContainsKey("ptypeid")) ? "" : queryParams["ptypeid"]);
            dbHelper.AddParameter("@chvSerial", (!queryParams.ContainsKey("serial")) ? "" : queryParams["serial"]);
            dbHelper.AddParameter("@stypeid", (!queryParams.ContainsKey("stypeid")) ? "" : queryParams["stypeid"]);
            dbHelper.AddParameter("@IsIni", (!queryParams.ContainsKey("isini")) ? 0 : queryParams["isini"]);
            DataTable dt = dbHelper.ExecuteProcedure("Web_SearchRepairReceive");
            // With no rows, the Web_GetAtype call is skipped and the table is returned without the
            // extra columns.
            if (dt.Rows.Count == 0) return dt;

            int retcode = 0;
            // Only the first row of Web_GetAtype is used: with three repair rows, all three get
            // that same atypeid1 and atypeid1name. If it returns nothing, the columns are not
            // added at all.
            DataTable dt1 = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref retcode, queryParams.GetValue<string>("billtype"), queryParams.GetValue<string>("stypeid", ""));
            if (dt1 != null && dt1.Rows.Count != 0)
            {
                DataColumn dcatypeid = new DataColumn("atypeid1");
                DataColumn dcatypename = new DataColumn("atypeid1name");
                dt.Columns.Add(dcatypeid);
                dt.Columns.Add(dcatypename);
                foreach (DataRow dr in dt.Rows)
                {
                    dr["atypeid1"] = dt1.Rows[0]["atypeid1"];
                    dr["atypeid1name"] = dt1.Rows[0]["atypeid1name"];
                }
            }
            return dt;
        }
    }


}
