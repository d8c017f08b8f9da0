/*
 * Prepares the page for choosing repair receive bills and supplies its paged query. Initialize
 * works out the bill type and the stype id, falling back to the user's own stype. It writes the
 * stype id back into PageParams before building FillSelectRepairReceiveDataSource, then fills
 * Context with dates, option lists, selector settings and read-only flags. The data source's
 * DoQuery runs Web_SearchRepairReceive with defaults for any missing filter. When rows come back,
 * it stamps each one with atypeid1 and atypeid1name taken from Web_GetAtype.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.OleDb;
using System.Web.Services;

using Galbenia.Web;
using CarpaServer.Vch;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SelectRepairReceiveService : PageService
    {
        #region PageService 成员

        public override void Initialize()
        {
            base.Initialize();

            String billtype = Convert.ToString(PageParams["billtype"]);
            String operatorID = UserInfo.UserID;
            // billtype has to parse as a number here: a missing key becomes an empty string
            // through Convert.ToString, and Convert.ToInt16 throws on that.
            string strBillStyle = AppUtils.CheckBillInfo(Convert.ToInt16(billtype), 2, 4);
            String stypeid = String.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : PageParams.GetValue<string>("stypeid");
            // This write-back has to come before the data source is built on the next line, so
            // that DoQuery filters on the resolved stype id rather than on the raw page value.
            PageParams["stypeid"] = stypeid;
            Context["FillSelectRepairReceiveDs"] = new FillSelectRepairReceiveDataSource(PageParams);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["startDate"] = AppUtils.GetCruDate();
            Context["endDate"] = AppUtils.GetCruDate();

            Context["RepairMode"] = RepairBillUtils.GetRepairMode();//专修方式
            Context["BaoXiu"] = RepairBillUtils.GetBaoXiu();//报修方式
            Context["State"] = RepairBillUtils.GetState();  //状态
            Context["IfUseSerial"] = AppUtils.CheckCanSerial();    //是否启用序列号
            Context["billtype"] = billtype;
            Context["strBillStyle"] = strBillStyle;

            // By default the unit selector is type 1 using rtjtype; users with UserConfig.BtypeAll
            // get type 3 using rtbtype.
            Context["btypeLx"] = 1;
            Context["bTypename"] = "rtjtype";
            if (UserConfig.BtypeAll)
            {
                Context["btypeLx"] = 3;
                Context["bTypename"] = "rtbtype";
            }
            //选择UI是否适用于 按单选处理
            Context["ifMult"] = true;
            // Only bill type 166 turns multi-select off; every other bill type keeps it on.
            if (System.Convert.ToInt32(billtype) == 166)
            {
                Context["ifMult"] = false;
            }
            //绑定查询条件
            HashObject Query = new HashObject();
            // Missing keys become null in Query rather than throwing.
            Query["dealbtypeid"] = PageParams.ContainsKey("dealbtypeid") ? PageParams["dealbtypeid"] : null;
            Query["dealbname"] = PageParams.ContainsKey("dealbname") ? PageParams["dealbname"] : null;
            Query["stypeid"] = stypeid;
            Query["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
            Context["Query"] = Query;

            Context["BtypeReadOnly"] = false;
            // The unit field is locked only when dealbtypeid is present and non-empty.
            if (PageParams.ContainsKey("dealbtypeid") && !string.IsNullOrEmpty(Convert.ToString(PageParams["dealbtypeid"])))
            {
                Context["BtypeReadOnly"] = true;
            }

            Context["StypeReadOnly"] = false;
            // PageParams["stypeid"] was already overwritten above. So if the page sent no stype
            // but the user has one, this field still ends up read-only.
            if (PageParams.ContainsKey("stypeid") && !string.IsNullOrEmpty(Convert.ToString(PageParams["stypeid"])))
            {
                Context["StypeReadOnly"] = true;
            }
            //维修单状态  为0即==》定时器读取时，需要获取待修理的单据
            Context["repairstatelist"] = "0=待修理,2=维修完成,4=已送修返回,100=全部";
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("repairstatelist")))
                Context["repairstate"] = PageParams.GetValue<string>("repairstatelist");
        }

        #endregion
    }

    #region 维修收货单 DataSource
    /// <summary>
    /// 维修收货单 DataSource
    /// </summary>
    [Serializable]
    public class FillSelectRepairReceiveDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The page parameters are kept as the filter source for every later DoQuery call.
        /// </summary>
        public FillSelectRepairReceiveDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        //负责提供维修收货单查询结果集。
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The operator always comes from the logged-in user, never from the page.
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBillType", queryParams["billtype"]);
            // A date range is needed only when the key is missing: both ends fall back to today's
            // date, so an unfiltered first load shows only today's bills.
            dbHelper.AddParameter("@chvStartDate", !queryParams.ContainsKey("startdate") ? AppUtils.GetCruDate() : queryParams["startdate"]);
            dbHelper.AddParameter("@chvEndDate", !queryParams.ContainsKey("enddate") ? AppUtils.GetCruDate() : queryParams["enddate"]);
            // Text filters that are absent are sent as empty strings.
            dbHelper.AddParameter("@chvBTypeID", !queryParams.ContainsKey("dealbtypeid") ? "" : queryParams["dealbtypeid"]);//往来单位ID
            dbHelper.AddParameter("@chvKTypeID", !queryParams.ContainsKey("ktypeid") ? "" : queryParams["ktypeid"]);
            dbHelper.AddParameter("@chvETypeID", !queryParams.ContainsKey("etypeid") ? "" : queryParams["etypeid"]);//职员Id
            dbHelper.AddParameter("@chvDTypeID", !queryParams.ContainsKey("dtypeid") ? "" : queryParams["dtypeid"]);
            dbHelper.AddParameter("@chvBillCode", !queryParams.ContainsKey("billcode") ? "" : queryParams["billcode"]);
            dbHelper.AddParameter("@chvLinkMan", !queryParams.ContainsKey("linkman") ? "" : queryParams["linkman"]);
            dbHelper.AddParameter("@chvLinkTel", !queryParams.ContainsKey("linktel") ? "" : queryParams["linktel"]);
            dbHelper.AddParameter("@chvPtypeId", !queryParams.ContainsKey("ptypeid") ? "" : queryParams["ptypeid"]);
            dbHelper.AddParameter("@chvSerial", !queryParams.ContainsKey("serial") ? "" : queryParams["serial"]);
            dbHelper.AddParameter("@stypeid", !queryParams.ContainsKey("stypeid") ? "" : queryParams["stypeid"]);
            // repairstate is read as an int. A page that never sets it relies on GetValue's
            // default for that type.
            dbHelper.AddParameter("@repairstate", queryParams.GetValue<int>("repairstate"));
            dbHelper.AddParameter("@IsIni", !queryParams.ContainsKey("isini") ? 0 : queryParams["isini"]);
            // billtype is sent twice. Here it defaults to 0, while @chvBillType above has no
            // default.
            dbHelper.AddParameter("@billtype", !queryParams.ContainsKey("billtype") ? 0 : queryParams["billtype"]);
            DataTable dt = dbHelper.ExecuteProcedure("Web_SearchRepairReceive");
            // With no rows, the second procedure call is skipped and no atype columns are added.
            if (dt.Rows.Count == 0) return dt;
            else
            {
                int retVal = 0;
                // retVal receives the procedure's return value but is not read afterwards; only
                // the returned table is used.
                DataTable resDt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref retVal
                                                                           , queryParams.GetValue<string>("billtype"), queryParams.GetValue<string>("stypeid", ""));
                // When Web_GetAtype returns nothing, the result keeps its original columns and has
                // no atypeid1 or atypeid1name.
                if (resDt != null && resDt.Rows.Count != 0)
                {
                    DataColumn atypeid1 = new DataColumn("atypeid1");
                    DataColumn atypeid1name = new DataColumn("atypeid1name");
                    dt.Columns.Add(atypeid1);
                    dt.Columns.Add(atypeid1name);
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every result row gets the same two values, taken from the first row of
                        // resDt.
                        dr["atypeid1"] = resDt.Rows[0]["atypeid1"];
                        dr["atypeid1name"] = resDt.Rows[0]["atypeid1name"];
                    }
                }
                return dt;
            }

        }
    }
    #endregion
}
