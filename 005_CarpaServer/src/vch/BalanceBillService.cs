/*
 * Backs the bill settlement page. BalanceBillService.Initialize queries matching bills through
 * FillBalanceBillDataSource and fills the page context with labels, bill-type choices and flags;
 * RefreshQuery, ReBalance and DeleteBalance serve later web calls. The flag page parameter selects
 * payment mode (0) or receipt mode (any other value). It drives the amount title, the offered
 * bill-type list and the default bill types queried. FillBalanceBillDataSource fills missing
 * filters with defaults and runs Web_BalanceQuery. It then adds completetotal2 and totalinmoney2
 * columns holding either formatted amounts or a **** mask, depending on the cost-price right and
 * the bill type.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BalanceBillService : PageService
    {

      public override void Initialize()
      {
            base.Initialize();
            // The data source is queried right away, and the resulting table, not the data source,
            // goes into the context.
            DataTable TmpData = new FillBalanceBillDataSource(this.PageParams).QueryData;
            //最大行的判定
            bool OverRowLimit = false;
            Context["BalanceBillDataSource"] = TmpData;
            Context["ifOverRows"] = OverRowLimit;
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["billnumberId"] = base.PageParams["billnumberid"];//流水号
            Context["bFullname"] = base.PageParams["bfullname"];//业务伙伴
            Context["startDate"] = SysData.MothFirstDay;//开始时间
            Context["endDate"] = AppUtils.GetCruDate();
            // Holds a comma-separated code=name string of selectable bill types. Which one is used
            // depends on the mode, the edition flag FxOrNet, the product name and, for QP, the
            // QPVer value.
            string billTypeList = "";
            Context["costlimt"] = false; //购销易的成本价限制
            Context["ptypebalanceVisible"] = true; 
            //获取账户收款币别
            IHashObject cidObj = VoucherBillUtils.GetAccountCurrencyByCID(AppUtils.CreateDbHelper(), this.PageParams.GetValue<int>("cid", 0));
            Context["cidfullname"] = cidObj.GetValue<string>("fullname");

            //进销模式
            if (base.PageParams["flag"].ToString() == "0")
            {
                Context["TotalTitle"] = "付款金额";
                if (SysData.FxOrNet == true)//专业版
                {
                    if (AppUtils.productName == "QP")
                    {
                        billTypeList = AppUtils.QPVer == "2" ? "0=所有单据,34=采购入库单,6=采购退货单,161=采购换货单,145=受托代销结算,150=获利执行单,36=费用单,84=固定资产购买"
                            : "0=所有单据,34=采购入库单,6=采购退货单,145=受托代销结算单,150=获利核算执行单,36=费用单,84=固定资产购买,161=采购换货单";
                    }
                    else
                    {
                        billTypeList = "0=所有单据,34=采购入库单,6=采购退货单,161=采购换货单,145=受托代销结算,151=获得价保,150=获利执行单,36=费用单,84=固定资产购买,170=送修返回单,128=应付增加单,129=应付减少单";
                    }
                }
                else//标准版
                {
                    billTypeList = "0=所有单据,34=采购入库单,6=采购退货单,161=采购换货单,145=受托代销结算,36=费用单,84=固定资产购买";
                }

                // Only in payment mode do costlimt and ptypebalanceVisible follow the cost-price
                // right; in receipt mode they keep the false and true values set above.
                bool IfCanSeeCost = Limit.LIMIT_CHECKCOSTPRICE;
                Context["costlimt"] = IfCanSeeCost;
                Context["ptypebalanceVisible"] = IfCanSeeCost;
            }
            //往来模式
            else
            {
                Context["TotalTitle"] = "收款金额";
                if (SysData.FxOrNet == true)//专业版
                {
                    if (AppUtils.productName == "QP")
                    {
                        billTypeList = AppUtils.QPVer == "2" ? "0=所有单据,11=销售出库单,45=销售退货单,160=销售换货单,148=返利执行单,141=委托代销结算,93=其他收入单,85=固定资产变卖,178=快修单,186=保险理赔单,179=洗车结算单,181=会员储值充值单,182=洗车次数充值单"
                            : "0=所有单据,11=销售出库单,45=销售退货单,160=销售换货单,93=其他收入单,85=固定资产变卖,178=快修单,186=保险理赔单,195=维修结算单, 148=返利执行单,141=委托代销结算单,200=三包索赔单,179=洗车结算单,196=救援单,181=会员储值充值单,182=洗车次数充值单";
                    }
                    else
                    {
                        billTypeList = "0=所有单据,11=销售出库单,45=销售退货单,160=销售换货单,148=返利执行单,149=价保执行单,141=委托代销结算,93=其他收入单,85=固定资产变卖,167=维修取件单,168=整机更换单,172=上门维修单,116=应收增加单,115=应收减少单,181=会员储值充值单";
                        // When expensetoar is 1, expense bills (36) are also offered in receipt
                        // mode on the non-QP professional edition.
                        if (SysData.expensetoar == 1)
                            billTypeList += ",36=费用单";
                    }
                }
                else//标准版
                {
                    billTypeList = "0=所有单据,11=销售出库单,45=销售退货单,160=销售换货单,141=委托代销结算,93=其他收入单,85=固定资产变卖";
                }
            }
            Context["billTypeList"] = billTypeList;//单据类型
            // total is formatted with two decimals.
            Context["Total"] = AppUtils.FormatNumberZero(base.PageParams["total"], 2);//应收金额
            // ifrebalance is true only when rebalance is present and converts to 1; any other
            // value, or no key at all, gives false.
            Context["ifrebalance"] = (base.PageParams.ContainsKey("rebalance") ? (Convert.ToInt32(base.PageParams["rebalance"]) == 1 ? 1 : 0) : 0) == 0 ? false : true;
            Context["balancetype"] = (bool)Context["ifrebalance"] ? string.Empty : "按单结算";//如果是重算，就是空的；否则就是“按单结算”
            // 1 == 0 and 1 == 1 are the constants false and true. ifEnabled is false only when
            // this is not a rebalance, billnumberid is non-empty and CheckBillAuditState finds an
            // audit record. For example, rebalance 0 with billnumberid 120 that has an audit row
            // gives false.
            Context["ifEnabled"] = (!(bool)Context["ifrebalance"] && Convert.ToString(this.PageParams["billnumberid"]) != "" && CheckBillAuditState(Convert.ToInt32(this.PageParams["billnumberid"]))) ? 1 == 0 : 1 == 1;
            Context["billTypes"] = AppUtils.GetBillTypeList();//单据类型名称s
            // stypeid falls back to the logged-in user's own department when the page sends none.
            string p_stypeid = this.PageParams.GetValue("stypeid",UserInfo.StypeID);//部门stypeid
            Context["stypeid"] = p_stypeid;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", p_stypeid);//部门sfullname
            //经手人
            if (base.PageParams["billnumberid"] == null || base.PageParams["billnumberid"].ToString() == "" || base.PageParams["billnumberid"].ToString().Equals("-1"))
            {
                Context["etypeid"] = this.PageParams.GetValue<string>("etypeid");
                Context["efullname"] = AppUtils.GetBaseFullName("employee", this.PageParams.GetValue<string>("etypeid"));
            }
            else
            {
                Context["etypeid"] = "";
                Context["efullname"] = "";
            }
      }

      [WebMethod]
      public DataTable RefreshQuery(HashObject PageParams)
      {
          // Builds a fresh data source from the client's parameters, so each refresh gets the same
          // defaults as the first query in Initialize.
          return new FillBalanceBillDataSource(PageParams).QueryData;
      }

      private Boolean CheckBillAuditState(int billNumberId)
      {
          using (DbHelper dbHelper = AppUtils.CreateDbHelper())
          {
              // TOP 1 1 only tests whether a row exists: any AuditingBill row for this bill with
              // IfAudit 0 or 1 and BillIndexType 2 makes the method return true.
              string strSql = "SELECT TOP 1 1 FROM AuditingBill WHERE billNumberId=@billnumberid AND (IfAudit='1' OR IfAudit='0')  AND BillIndexType='2'";
              dbHelper.AddParameter("@billnumberid", billNumberId);
              IHashObject result = dbHelper.SelectFirstRow(strSql);
              return (result == null) ? false : true;
          }
      }

      [WebMethod]
      public void ReBalance(IHashObject paramObject)
      {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The procedure call and dealBalances share one transaction, so a failure in
                // either rolls both back.
                dbHelper.BeginTransaction(); //开始一个事物
                try
                {
                    Bill bill = new Bill();
                    bill = PassVch_Helper.Convert2ClassBalance(paramObject);
                    PassVch_Helper passVchHelper = new PassVch_Helper(dbHelper, bill);
                    bill.flag = 1; //往来单据标志

                    // The same procedure is called with @todel N here and with Y in DeleteBalance;
                    // todel is the only parameter that differs between the two calls.
                    dbHelper.AddParameter("@intMoneyNumberId", bill.billnumberid);
                    dbHelper.AddParameter("@todel", "N");
                    dbHelper.ExecuteReturnValueProcedure("GP_DelReInsertCompleteTotal");
                    passVchHelper.dealBalances(1);

                    dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    //判断产生错误原因
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("ReBalance Error", ex);
                        }
                    }
                    throw new Exception(ex.Message);
                }
            }
        
      }

      [WebMethod]
      public void DeleteBalance(int billNumberId)
      {
          using (DbHelper dbHelper = AppUtils.CreateDbHelper())
          {
                // No transaction is opened here; the procedure's return value is compared with 1,
                // paired with a bill-does-not-exist message.
                dbHelper.AddParameter("@intMoneyNumberId", billNumberId);
                dbHelper.AddParameter("@todel", "Y");
                int result = dbHelper.ExecuteReturnValueProcedure("GP_DelReInsertCompleteTotal");

                AppUtils.CheckError(result == 1 , "单据不存在！" );
          }
      }

     
    }

     [Serializable]
    public class FillBalanceBillDataSource : XWDbPagerDataSource
     {
         /// <summary>
         /// Read once when the data source is created; the same value decides both the per-row
         /// masking in DoQuery and the masking of the summary.
         /// </summary>
         private bool ifCostLimit = Limit.LIMIT_CHECKCOSTPRICE;

         public FillBalanceBillDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
         {
             // Default bill-type lists apply only when the caller sent none. Each mode's default
             // has the same codes that DoQuery substitutes when the list is 0.
             if (pageParams["flag"].ToString() == "0")
             {
                 pageParams["billtypelist"] = pageParams.ContainsKey("billtypelist") ? pageParams["billtypelist"] : "34,6,145,151,150,36,84,161,170,128,129";
             }
             else
             {
                 if (AppUtils.productName == "QP")
                 {
                     pageParams["billtypelist"] = pageParams.ContainsKey("billtypelist") ? pageParams["billtypelist"] : "11,45,141,148,149,93,85,160,167,168,172,178,186,195,200,179,196,181,182";
                 }
                 else
                 {
                     pageParams["billtypelist"] = pageParams.ContainsKey("billtypelist") ? pageParams["billtypelist"] : "11,45,141,148,149,93,85,160,167,168,172,181,115,116";
                 }
             }
            
            // Each missing filter gets a default: the month's first day through the current date,
            // rebalance 0, and empty handler, stock and bill code.
            pageParams["startdate"] = pageParams.ContainsKey("startdate") ? pageParams["startdate"] : SysData.MothFirstDay;
            pageParams["enddate"] = pageParams.ContainsKey("enddate") ? pageParams["enddate"] : AppUtils.GetCruDate();
            pageParams["rebalance"] = pageParams.ContainsKey("rebalance") ? pageParams["rebalance"] : "0";
            pageParams["etypeid"] = pageParams.ContainsKey("etypeid") ? pageParams["etypeid"] : "";//经手人
            pageParams["ktypeid"] = pageParams.ContainsKey("ktypeid") ? pageParams["ktypeid"] : "";//仓库编码
            pageParams["billcode"] = pageParams.ContainsKey("billcode") ? pageParams["billcode"] : "";//单据编码
            //部门
            pageParams.CheckSetValue("stypeid", "");

            // The caller's object is changed in place and kept. Initialize therefore also sees
            // these defaults, for example rebalance set to 0.
            this.queryParams = pageParams; 
         }

         public override void AddSummaryItems(SummaryItemCollection items)
          {
              items.Add("npreferencemoney");
              items.Add("nuncompletetotal");
              items.Add("nnowcompletetotal");
              bool IfShow = true;
              // Without the cost-price right, the summary of both amount columns is masked as soon
              // as any cached row has bill type 34, 6, 145 or 161, because those rows hold ****
              // instead of numbers.
              if(!ifCostLimit)
              {
                    foreach (DataRow row in this.QueryCache.Rows)
                    {
                        if (Convert.ToInt32(row["billtype"]) == 34 || Convert.ToInt32(row["billtype"]) == 6 || Convert.ToInt32(row["billtype"]) == 145 || Convert.ToInt32(row["billtype"])== 161)
                        {
                            IfShow = false;
                            break;
                        }
                    }
              }
              if (IfShow)
              {
                  items.Add("completetotal2"); //列表成本金额
                  items.Add("totalinmoney2");
              }
              else 
              {
                  items.Add("completetotal2", "****");
                  items.Add("totalinmoney2", "****");
              }
            
          }
            
          protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
         {
              if (this.queryParams["flag"].ToString() == "0")
              {
                  // A list of 0, the all-bills choice, is expanded to the full code list for the
                  // current mode and product.
                  if (this.queryParams["billtypelist"].ToString() == "0")
                  {
                      this.queryParams["billtypelist"] = "34,6,145,150,151,36,84,161,170,128,129";
                  }
              }
              else
              {
                  if (this.queryParams["billtypelist"].ToString() == "0")
                  {
                      if (AppUtils.productName == "QP")
                      {
                          this.queryParams["billtypelist"] = "11,45,141,148,149,93,85,160,167,168,172,178,186,195,200,179,196,181,182";
                      }
                      else
                      {
                          this.queryParams["billtypelist"] = "11,45,141,148,149,93,85,160,167,168,172,181,115,116";
                      }
                  }
              }
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@BillNumberId", this.queryParams["billnumberid"]);//流水号
                dbHelper.AddParameter("@Rebalance", this.queryParams["rebalance"]);//重算标记
                dbHelper.AddParameter("@StartDate", this.queryParams["startdate"]);
                dbHelper.AddParameter("@EndDate", this.queryParams["enddate"]);
                dbHelper.AddParameter("@BTypeId", this.queryParams["btypeid"]);//往来单位typeid
                dbHelper.AddParameter("@ETypeId", this.queryParams["etypeid"]);//经手人typeid
                dbHelper.AddParameter("@KTypeId", this.queryParams["ktypeid"]);//仓库typeid
                dbHelper.AddParameter("@sTypeId", this.queryParams["stypeid"]);//部门typeid
                dbHelper.AddParameter("@BillTypeList", this.queryParams["billtypelist"]);//单据类型list
                dbHelper.AddParameter("@BillCode", this.queryParams["billcode"]);//单据编码
                dbHelper.AddParameter("@cid", this.queryParams["cid"]);//账户类型标志
                dbHelper.AddParameter("@flag", this.queryParams["flag"]);//进销往来模式标志
                dbHelper.AddParameter("@expensetoar", SysData.expensetoar); //判断库存调整单是否转为费用支出或其他收入：默认不转费用支出其他收入
            DataTable dt = dbHelper.ExecuteProcedure("Web_BalanceQuery");

            //增加两列存储判断出来的成本价
            DataColumn dc1 = new DataColumn();
            DataColumn dc2 = new DataColumn(); 
            dc1.ColumnName = "completetotal2";
            dc2.ColumnName = "totalinmoney2";
            dt.Columns.Add(dc1);
            dt.Columns.Add(dc2);

            //根据成本限制判断 购销易版 成本价是否显示
            foreach (DataRow dr in dt.Rows)
            {
               int btype  = Convert.ToInt32(dr["billtype"]);
                // Amounts show when the user has the cost-price right or the bill type is not 34,
                // 6, 145 or 161. For example, without the right a type 11 row shows its formatted
                // amounts, while a type 34 row gets ****.
                if (ifCostLimit || !AppUtils.ListContains("34,6,145,161", btype.ToString()))
                {
                    dr["completetotal2"] = AppUtils.FormatNumberZero(dr["ncompletetotal"], 2);
                    dr["totalinmoney2"] = AppUtils.FormatNumberZero(  dr["ntotalinmoney"] , 2);
                }
                else
                {
                    dr["completetotal2"] = "****";
                    dr["totalinmoney2"] = "****";
                }
            }
            return dt;  
          }
     }
}
