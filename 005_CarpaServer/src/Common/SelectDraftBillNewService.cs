/*
 * Drives a page that lists draft bills of one type and their detail lines. Initialize copies
 * request values and display flags into Context and builds two pager data sources on the same
 * PageParams object: ImportBillDataSource1 lists bills through Qp_ImportDataToBill and
 * ImportBillDataSource2 lists detail lines through Qp_ImportDataToBillMx, each handing its query
 * to a helper that calls the procedure with the DbHelper it receives. Because both sources share
 * that object, keys one sets are visible to the other.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Service;


namespace CarpaServer.Common
{
    [NeedLogin]
    public class SelectDraftBillNewService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The request sends billType; it is copied under the lowercase key billtype, which the
            // data sources and helpers read.
            string billtype = PageParams.GetValue<string>("billType");
            PageParams.Add("billtype", billtype);
            Context["billtype"] = billtype;//单据类型
            string _btypeid = PageParams.GetValue<string>("btypeid");
            Context["btypeid"] = _btypeid;
            // An empty or missing stypeid falls back to the user's own stype.
            string _stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            Context["stypeid"] = _stypeid;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", _stypeid);
            // Both dates default to today, giving a one-day range in PageParams and Context.
            string startDate = AppUtils.GetCruDate();
            string endDate = AppUtils.GetCruDate();
            PageParams.Add("startdate", startDate);
            PageParams.Add("enddate", endDate);
            Context["startdate"] = startDate;
            Context["enddate"] = endDate;
            // billtype 185 picks the first title; any other value picks the second.
            Context["title"] = billtype == "185" ? "询价单列表" : "报价单列表";
            string gridType = UserConfig.Gridtype.ToString();
            // gridType 4 shows both, 1 only showsl, 2 only showzk, and 3 or any other value
            // neither; for example 2 gives showsl false and showzk true.
            Context["showsl"] = gridType == "4" ? true : gridType == "3" ? false : gridType == "1" ? true : false;
            Context["showzk"] = gridType == "4" ? true : gridType == "3" ? false : gridType == "2" ? true : false;
            Context["gridtype"] = gridType;
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;

            if (Limit.LIMIT_CHECKCOSTPRICE)
                Context["showCostPrice"] = "";
            else
            {
                if(AppUtils.ListContains("34,6,144,146,17,21,57", billtype))
                    Context["showCostPrice"] = "";
                else
                    Context["showCostPrice"] = "";
            }
            Context["IsShowStype"] = AppUtils.productName == "A8";

            // Order matters: ImportBillDataSource1 adds isdraft to the shared PageParams, and
            // ImportBillDataSource2Helper reads isdraft without a fallback, relying on that key
            // already being there.
            Context["FillSelectDraftBillDs"] = new ImportBillDataSource1(PageParams);

            // This constructor turns billtype 7689 into 305 in the shared object after
            // Context["billtype"] has already taken the original string, so the data sources see
            // 305 while the page context keeps 7689.
            Context["ImportBillDetailDataSource"] = new ImportBillDataSource2(PageParams);
        }

        [Serializable]
        public class ImportBillDataSource1 : XWDbPagerDataSource
        {
            public ImportBillDataSource1(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                // queryParams is the page's PageParams object itself, so the keys set here are
                // written into it.
                queryParams = pageParams;
                queryParams["billcode"] = "";
                queryParams.CheckSetValue("stypeid", "");
                queryParams.Add("isdraft", 1);
            }

            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                ImportBillDataSource1Helper helper = new ImportBillDataSource1Helper(dbHelper);
                return helper.DoQuery(queryParams);
            }
        }

        [Serializable]
        public class ImportBillDataSource2 : XWDbPagerDataSource
        {
            public ImportBillDataSource2(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                if (queryParams["billtype"].ToString() == "7689")
                {
                    queryParams["billtype"] = "305";
                }
                queryParams.Add("nbillids", "");
            }

            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                ImportBillDataSource2Helper helper = new ImportBillDataSource2Helper(dbHelper);

                return helper.DoQuery(queryParams);
            }
        }

        /// <summary>
        /// Runs the bill-list procedure for ImportBillDataSource1 on the DbHelper it is given and
        /// adds account columns to the result.
        /// </summary>
        public class ImportBillDataSource1Helper
        {
            private DbHelper dbHelper;
            public ImportBillDataSource1Helper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            public System.Data.DataTable DoQuery(IDictionary<string, object> queryParams)
            {
                // Optional keys missing from queryParams are sent as empty strings; startdate,
                // enddate, isdraft, billtype and billcode are read by indexer and must already be
                // set, which Initialize and the constructor do.
                object stypeid;
                if (!queryParams.TryGetValue("stypeid", out stypeid))
                    stypeid = string.Empty;

                object dealbtypeid;
                if (!queryParams.TryGetValue("dealbtypeid", out dealbtypeid))
                    dealbtypeid = string.Empty;

                object etypeid;
                if (!queryParams.TryGetValue("etypeid", out etypeid))
                    etypeid = string.Empty;

                object dtypeid;
                if (!queryParams.TryGetValue("dtypeid", out dtypeid))
                    dtypeid = string.Empty;

                object pageBillType;
                if (!queryParams.TryGetValue("pagebilltype", out pageBillType))
                    pageBillType = string.Empty;


                // Arguments go by position, so their order must match the procedure's parameter
                // list.
                DataTable dt = GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBill",
                    UserInfo.UserID,
                    queryParams["startdate"],
                    queryParams["enddate"],
                    queryParams["isdraft"],
                    queryParams["billtype"],
                    queryParams["billcode"],
                    stypeid,
                    dealbtypeid,
                    dtypeid
                    ));
                // An empty result is returned at once, without calling Web_GetAtype.
                if (dt.Rows.Count == 0)
                    return dt;
                else
                {
                    int rc = 0;
                    // Web_GetAtype receives pagebilltype and the stypeid from queryParams.
                    DataTable atypeDt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype",ref rc,
                    pageBillType,
                    queryParams["stypeid"]);
                    // Only when Web_GetAtype returns a row are atypeid1 and atypeid1name added,
                    // each row getting that first row's values; otherwise the result has no such
                    // columns, so callers cannot assume they exist.
                    if (atypeDt != null && atypeDt.Rows.Count != 0)
                    {
                        DataColumn dcAtypeid1 = new DataColumn("atypeid1");
                        DataColumn dcAtype1Name = new DataColumn("atypeid1name");
                        dt.Columns.Add(dcAtypeid1);
                        dt.Columns.Add(dcAtype1Name);
                        foreach (DataRow r in dt.Rows)
                        {
                            r["atypeid1"] = atypeDt.Rows[0]["atypeid1"];
                            r["atypeid1name"] = atypeDt.Rows[0]["atypeid1name"];
                        }
                    }
                    return dt;
                }
                
            }

            /// <summary>
            /// Returns the table unchanged; the detail helper's version of this method is the one
            /// that alters its table.
            /// </summary>
            public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
            {
                return dt;
            }
        }

        /// <summary>
        /// Runs the detail-line procedure for ImportBillDataSource2 and marks every returned row as
        /// selected.
        /// </summary>
        public class ImportBillDataSource2Helper
        {
            private DbHelper dbHelper;
            public ImportBillDataSource2Helper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            public System.Data.DataTable DoQuery(IDictionary<string, object> queryParams)
            {

                // ktypeid and dealbtypeid default to empty strings and OperateType to 0; isdraft,
                // billtype and nbillids are read by indexer, with isdraft coming from
                // ImportBillDataSource1's constructor.
                object ktypeid;
                if (!queryParams.TryGetValue("ktypeid", out ktypeid))
                    ktypeid = string.Empty;

                object dealbtypeid;
                if (!queryParams.TryGetValue("dealbtypeid", out dealbtypeid))
                    dealbtypeid = string.Empty;

                object operateType;
                if (!queryParams.TryGetValue("OperateType", out operateType))
                    operateType = 0;

                DataTable dt = new DataTable();

                // For OperateType 184, 204 or 185 ktypeid goes to the procedure as a sixth
                // argument; other values, including the default 0, call it with five.
                // Convert.ToInt32 accepts a numeric string such as "184" as well as a number.
                if (System.Convert.ToInt32(operateType) == 184 || System.Convert.ToInt32(operateType) == 204 || System.Convert.ToInt32(operateType) == 185)
                {
                    dt = GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBillMx",
                    UserInfo.UserID,
                    queryParams["isdraft"],
                    queryParams["billtype"],
                    queryParams["nbillids"],
                    dealbtypeid,
                    ktypeid));
                }
                else
                {
                    dt = GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBillMx",
                    UserInfo.UserID,
                    queryParams["isdraft"],
                    queryParams["billtype"],
                    queryParams["nbillids"],
                    dealbtypeid));
                }

                return dt;
            }

            public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
            {
                // The new selected column is set to 1 in every row, so all detail lines start out
                // selected.
                dt.Columns.Add("selected");
                foreach (DataRow dr in dt.Rows)
                {
                    dr["selected"] = 1;
                }
                return dt;
            }
        }
    }
}
