/*
 * Backs a login-only order search page. Initialize registers a paged data source whose helper
 * calls Gp_SearchOrderBill with the full filter set, or Gp_SearchSaleOrderBill when a billnumberid
 * key is present. Every web method other than ExecOrder opens and disposes its own DbHelper.
 * ExecOrder forwards to a shared utility. IsOrderCanEdit, Copy and the two auditing checks turn
 * procedure return values or row counts into results for the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch {

    [NeedLogin]
    public class J_SearchOrderBillBaseService : PageService {

        public override void Initialize() {
            base.Initialize();
            Context["SearchOrderDataSource"] = new SearchOrderDataSource(PageParams);
        }

        [WebMethod]
        public HashObject ExecOrder(HashObject obj) {
            HashObject result = new HashObject();
            // The result sent back is whatever VchFunctionUtils.ExecOrder returns for the same
            // object.
            result = VchFunctionUtils.ExecOrder(obj);

            return result;
        }

        [WebMethod]
        public bool IsOrderCanEdit(string billnumberid) {
            int check = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                check = dbHelper.ExecuteReturnValueProcedure("gp_IsOrderCanEdit", billnumberid);
            }

            // The order is editable only when the procedure returns 0; any other value means it is
            // not.
            return check == 0;
        }

        [WebMethod]
        public HashObject Copy(HashObject obj) {
            HashObject ht = new HashObject();
            // re = 0 with the success message is the default, and it is kept when the procedure
            // returns 0.
            ht["re"] = 0;
            ht["msg"] = "订单复制成功";
            int result = 0;
            IHashObject oparam = new HashObject();
            int ccode = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // Arguments go by position: user id, billnumberid, billType, then ccode, which is
                // always 0 here.
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Web_CopyOrderBill", out oparam, UserInfo.UserID, obj["billnumberid"], obj["billType"], ccode);
                if (result != 0) {
                    // Codes -1 to -5 map to fixed messages, and re carries the code itself. For
                    // example, -5 gives re = -5 with the duplicate-number message.
                    switch (result) {
                        case -1:
                            ht["re"] = result;
                            ht["msg"] = "订单不存在！";
                            break;
                        case -2:
                            ht["re"] = result;
                            ht["msg"] = "插入索引失败！";
                            break;
                        case -3:
                            ht["re"] = result;
                            ht["msg"] = "插入明细失败！";
                            break;
                        case -4:
                            ht["re"] = result;
                            ht["msg"] = "读取系统版本信息错误！";
                            break;
                        case -5:
                            ht["re"] = result;
                            ht["msg"] = "单据编号重复,请重新复制！";
                            break;
                    }
                }
            }

            return ht;
        }

        [WebMethod]
        public int IsExistsAuditingFlow(string billtype, string stypeid) {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@billtype", billtype);
                dbHelper.AddParameter("@stypeid", stypeid);
                // Counts the active flows for this bill type and branch whose AuditingReason does
                // not start with 1. A count above 0 means such a flow exists.
                result = dbHelper.ExecuteIntSQL(@"SELECT COUNT(BillType) FROM AuditingFlowSet WHERE stypeid=@stypeid AND  BillType=@billtype AND IfUse = 1 AND LEFT(AuditingReason,1)<>1");
            }
            return result;
        }

        [WebMethod]
        [NeedSyncProxy]
        public int IsExistsAuditingBill(string billnumberid) {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                // Counts the auditing records for the bill that have BillIndexType 0. The caller
                // gets the count itself, not a yes or no.
                result = dbHelper.ExecuteIntSQL("SELECT COUNT(BillCode) FROM AuditingBill WHERE BillNumberID=@billnumberid AND BillIndexType=0");
            }
            return result;
        }
    }

    [Serializable]
    public class SearchOrderDataSource : XWDbPagerDataSource {
        public SearchOrderDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString) {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {
            SearchOrderHelper helper = new SearchOrderHelper(dbHelper);

            DataTable dt = helper.DoQuery(queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items) {
            // Each key names a result column that the pager totals in its summary row.
            items.Add("orderqty");      //合计订货数量
            items.Add("reachqty");      //合计已到数量
            items.Add("noreachqty");    //合计未到数量
            items.Add("ordermoney");    //合计订货金额
            items.Add("reachmoney");    //合计已到金额
            items.Add("noreachmoney");  //合计未到金额
            items.Add("customertotal");     //客户合计数
            items.Add("ncustomertotal");    //客户实际数
        }
    }

    public class SearchOrderHelper {
        DbHelper dbHelper;

        public SearchOrderHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams) {
            // The presence of the key decides the branch, not its value, so even an empty
            // billnumberid switches to the single-bill procedure. In the full search, the literal
            // SearchOrder and the two empty strings sit at fixed positions, so the argument order
            // must match the procedure's parameters.
            if (!queryParams.ContainsKey("billnumberid"))
                return dbHelper.ExecuteProcedure("Gp_SearchOrderBill", UserInfo.UserID, queryParams["type"], queryParams["startdate"], queryParams["enddate"], queryParams["startdate1"], queryParams["enddate1"], queryParams["billCode"], queryParams["etypeid"], queryParams["dealbtypeid"], queryParams["ktypeid"], queryParams["ptypeid"], queryParams["stypeid"], queryParams["comment"], queryParams["explain"], queryParams["waybillcode"], queryParams["tel"], queryParams["goodsnumber"], queryParams["packway"], queryParams["beizhu"], "SearchOrder", queryParams["radioname"], queryParams["sortfield"], queryParams["sorttype"], "", "",queryParams["shzt"],queryParams["cid"]);
            else
                return dbHelper.ExecuteProcedure("Gp_SearchSaleOrderBill", UserInfo.UserID, queryParams["billnumberid"]);
        }

    }
}
