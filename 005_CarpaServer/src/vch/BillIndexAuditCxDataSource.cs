/*
 * Paged data source for a bill index query. The constructor maps incoming page parameters onto the
 * keys that Gp_QueryBillIndexLi receives. DoQuery fetches a page, or the full set when reporting,
 * and GetResultDataTable adds display columns, masking amounts as "****" without cost price
 * permission. DoQuery also reads the total bill count from the first row's totalnum into
 * intBillCount, and DoSum returns it, so DoSum depends on DoQuery running first. chrFlag is 1 for
 * a page, 2 for a report and 3 for totals.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa.Script;
using CarpaServer.Help;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 各分公司审单整合
    /// </summary>
    [Serializable]
    public class BillIndexAuditCxDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// 账单条数
        /// </summary>
        private int intBillCount = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams">查询参数</param>
        public BillIndexAuditCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The caller's hash is used directly, so every key set below also appears in
            // pageParams.
            queryParams = pageParams;
            // The sort, user, name, order and filter values are reset to empty, whatever the
            // caller sent.
            queryParams["sortfield"] = "";
            queryParams["sorttype"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["orderby"] = "";
            queryParams["filter"] = "";
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("ktypeid1", "");
            // The *Name keys receive the raw id values under new key names.
            queryParams["EtypeName"] = queryParams["etypeid"];

            queryParams["BtypeName"] = queryParams["btypeid"];
            queryParams["KtypeName"] = queryParams["ktypeid"];
            queryParams["KtypeName2"] = queryParams["ktypeid1"];
            queryParams["AtypeName"] = queryParams["atypeid"];
            queryParams["PTypeName"] = queryParams["ptypeid"];
            queryParams["ZYDetail"] = queryParams["mxcomment"];

            queryParams["StartMoney"] = queryParams["mintotal"];
            queryParams["EndMoney"] = queryParams["maxtotal"];
            queryParams["Department"] = queryParams["dtypeid"];
            queryParams["Area"] = queryParams["areatypeid"];
            queryParams["kcsp"] = queryParams["kcsp"];
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="dbHelper">数据库访问对象</param>
        /// <param name="first">起始行数</param>
        /// <param name="count">指取行数</param>
        /// <returns>查询结果</returns>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // These copy usercode and fullname, which the constructor always set to empty.
            queryParams["cUserCode"] = queryParams["usercode"];
            queryParams["cFullName"] = queryParams["fullname"];
            queryParams["UserDeRowCount"] = count; 
            int intPageNo;
            //报表标志
            if (IsReporting)
            {
                queryParams["intReporting"] = 1;
                queryParams["PageNo"] = 0;
                queryParams["chrFlag"] = 2;
            }
            else
            {
                //取得当前页码
                intPageNo = (int)Math.Ceiling((decimal)(first + 1) / count);
                queryParams["PageNo"] = intPageNo;
                queryParams["intReporting"] = 0;
                queryParams["chrFlag"] = 1;
            }

            bool bolFalg = false;
            DataTable dtResult = null;
            try
            {
                // The switched path is used only when the switch for B09002 is on. Three cases
                // fall back to the plain procedure call: the switch is off, the switched path
                // throws, or it returns null.
                if (ReportSwitchHelper.Switch("B09002"))
                    dtResult = GetResultDataTable(ReportSwitchHelper.Exec("B09002", "Gp_QueryBillIndexLi", queryParams), queryParams["billtype"].ToString(), out intBillCount, Convert.ToInt32(queryParams["intReporting"]));
                else
                    bolFalg = true;
            }
            catch
            {
                bolFalg = true;
            }
            if (bolFalg || dtResult == null)
                return GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Gp_QueryBillIndexLi", queryParams), queryParams["billtype"].ToString(), out intBillCount, Convert.ToInt32(queryParams["intReporting"]));
            else
                return dtResult;          
            
        }

        /// <summary>
        /// 合计行,无权限时不显示数量和金额
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // For bill type "-1", no summary items are added.
            if (queryParams["billtype"].ToString() != "-1")
            {
                IHashObject sumObj = base.GetSumData();
                items.Add("totalqty", sumObj["totalqty"]);

                // This list includes 17, but the in-money list below does not. So for bill type 17
                // without permission, atotal is masked while atotalinmoney falls through to the
                // empty value.
                if (!Limit.LIMIT_CHECKCOSTPRICE && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174,188,201,202,9,14", queryParams["billtype"].ToString()))
                {
                    items.Add("atotal", "****");
                    items.Add("ptotalmoney", "****");
                }
                else
                {
                    // For bill type 17, the in-money sums are shown in the atotal and ptotalmoney
                    // columns.
                    if (queryParams["billtype"].ToString() == "17")
                    {
                        items.Add("atotal", sumObj["totalinmoney"]);
                        items.Add("ptotalmoney", sumObj["ntotalinmoney"]);
                    }
                    else
                    {
                        items.Add("atotal", sumObj["totalmoney"]);
                        items.Add("ptotalmoney", sumObj["ntotalmoney"]);
                    }
                    
                }


                if (!Limit.LIMIT_CHECKCOSTPRICE && AppUtils.ListContains("34,6,145,21,57,144,146,147,157,161,173,174,188,201,202,9,14", queryParams["billtype"].ToString()))
                {
                    items.Add("atotalinmoney", "****");
                    items.Add("ptotalinmoney", "****");
                }
                else
                {
                    if (queryParams["billtype"].ToString() == "17")
                    {
                        items.Add("atotalinmoney", "");
                        items.Add("ptotalinmoney", "");  
                    }
                    else
                    {
                        items.Add("atotalinmoney", sumObj["totalinmoney"]);
                        items.Add("ptotalinmoney", sumObj["ntotalinmoney"]);
                    }

                }


            }
        }


        /// <summary>
        /// 合计所有行
        /// </summary>
        /// <param name="dbHelper">数据库访问对象</param>
        /// <returns>查询结果</returns>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // This is the count that DoQuery stored from the first row's totalnum.
            itemCount = intBillCount;
            
            if (queryParams["billtype"].ToString() != "-1")
            {
                // Only the first row of the totals query is returned, so the procedure must
                // produce at least one row.
                queryParams["chrFlag"] = 3;
                queryParams["PageNo"] = 1;

                IHashObjectList dt = AppUtilsFunction.ProcedureSelect("Gp_QueryBillIndexLi", queryParams);
                return dt[0];
            }
            else
            {                
                return new HashObject();
            }
        }
        /// <summary>
        /// 判断是否查询为单据汇总查询,不同查询其数据显示不同列。
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetResultDataTable(DataTable dt, string queryBillType, out int intBillCount, int intIsReport)
        {
            intBillCount = 0;
            bool bolLimit = Limit.LIMIT_CHECKCOSTPRICE;	//权限
            string strBillType = "";
            // The five display columns are added to the table itself. A table that already has any
            // of these names would make Columns.Add throw DuplicateNameException.
            dt.Columns.Add("atotal", typeof(string));
            dt.Columns.Add("atotalinmoney", typeof(string));
            dt.Columns.Add("ptotalmoney", typeof(string));
            dt.Columns.Add("ptotalinmoney", typeof(string));
            dt.Columns.Add("checkelist", typeof(string));
            // The count is taken only for paged queries that return rows. In report mode it stays
            // 0.
            if (intIsReport == 0 && dt.Rows.Count != 0)
            {
                //取账单总条数
                intBillCount = Convert.ToInt32(dt.Rows[0]["totalnum"]);
            }

            foreach (DataRow dr in dt.Rows)
            {
                strBillType = dr["billtype"].ToString();
                // Without permission, bill types in this list are masked, except 187, whose
                // amounts are still shown. 187 is absent from both the summary lists and the
                // in-money list below.
                if (!bolLimit && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174,187,188,201,202,9,14", strBillType))
                {
                    //如果没有权限
                    if (strBillType == "187")
                    {
                        dr["atotal"] = AppUtils.FormatNumberZero(dr["totalmoney"], 2);
                        dr["ptotalmoney"] = AppUtils.FormatNumberZero(dr["ntotalmoney"], 2);
                    }
                    else
                    {
                        dr["atotal"] = "****";
                        dr["ptotalmoney"] = "****";
                    }
                }
                else if (queryBillType == "")   //账单类型为-1,汇总
                {
                    if (strBillType == "17")   //成本调整单
                    {
                        dr["atotal"] = AppUtils.FormatNumberZero(dr["totalinmoney"], 2);
                        dr["ptotalmoney"] = AppUtils.FormatNumberZero(dr["ntotalinmoney"], 2);
                    }
                    else
                    {
                        dr["atotal"] = AppUtils.FormatNumberZero(dr["totalmoney"], 2);
                        dr["ptotalmoney"] = AppUtils.FormatNumberZero(dr["ntotalmoney"], 2);
                    }

                }
                else
                {
                     //有权限或者汇总则显示金额
                    if (strBillType == "17")   //成本调整单
                    {
                        if (!bolLimit)
                        {
                            dr["atotal"] = "****";
                            dr["ptotalmoney"] = "****";
                        }
                        else
                        {
                            dr["atotal"] = AppUtils.FormatNumberZero(dr["totalinmoney"], 2);
                            dr["ptotalmoney"] = AppUtils.FormatNumberZero(dr["ntotalinmoney"], 2);
                        }
                    }
                    else
                    {
                        // Amounts are passed to AppUtils.FormatNumberZero with 2 before being
                        // stored as strings.
                        dr["atotal"] = AppUtils.FormatNumberZero(dr["totalmoney"], 2);
                        dr["ptotalmoney"] = AppUtils.FormatNumberZero(dr["ntotalmoney"], 2);
                    }
                    
                }

                // This list omits 17 and 187. Rows of those types therefore reach the branches
                // below even without permission.
                if (!bolLimit && AppUtils.ListContains("34,6,145,21,57,144,146,147,157,161,173,174,188,201,202,9,14", strBillType))
                {
                    dr["atotalinmoney"] = "****";
                    dr["ptotalinmoney"] = "****";
                }
                else if (queryBillType == "")   //账单类型为-1
                {
                    if (strBillType == "17")   //成本调整单
                    {
                        // Bill type 17 rows always get empty in-money columns unless they were
                        // masked above.
                        dr["atotalinmoney"] = "";
                        dr["ptotalinmoney"] = "";
                    }
                    else
                    {
                        dr["atotalinmoney"] = AppUtils.FormatNumberZero(dr["totalinmoney"], 2);
                        dr["ptotalinmoney"] = AppUtils.FormatNumberZero(dr["ntotalinmoney"], 2);
                    }

                }
                else
                {
                    if (strBillType == "17")   //成本调整单
                    {
                        dr["atotalinmoney"] = "";
                        dr["ptotalinmoney"]="";                      
                    }
                    else
                    {
                        dr["atotalinmoney"] = AppUtils.FormatNumberZero(dr["totalinmoney"], 2);
                        dr["ptotalinmoney"] = AppUtils.FormatNumberZero(dr["ntotalinmoney"], 2);
                    }
                }

                // Bill type 11 rows with costsale "1" have all four amount columns masked when
                // permission is missing. This overrides the values set above.
                if (!Limit.LIMIT_CHECKCOSTPRICE && dr["billtype"].ToString() == "11" && dr["costsale"].ToString() == "1")
                {
                    dr["atotal"] = "****";
                    dr["ptotalmoney"] = "****";
                    dr["atotalinmoney"] = "****";
                    dr["ptotalinmoney"] = "****";
                }  
                //增加审核单据人
                dr["checkelist"] = BillUtils.GetAuditer(dr["billdetail"].ToString());
            }
            // The input table is returned with the added columns filled in place, not as a copy.
            return dt;

        }
    }


}
