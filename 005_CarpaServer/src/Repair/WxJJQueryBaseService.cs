/*
 * Backs a repair query page. Initialize hands the page parameters to a WxJJPagerSource, which adds
 * the operator ID and fetches pages through the Web_QueryWxJJ procedure. It also fills context
 * with dates, repair option lists and permission flags. The web methods delete a fault description
 * by id, search repair receipts through a stored procedure for a set of ids, and read state,
 * repair mode and handling business type for bills listed in a loose id string.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Vch;
using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.Repair
{

    [NeedLogin]
    public class WxJJQueryBaseService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();

            // The page reads its rows from this source, which keeps the same page parameters for
            // every paged query.
            Context["WxJJDataSource"] = new WxJJPagerSource(PageParams);

            SetContext(PageParams);
        }

        #region 设置各个Context
        private void SetContext(IHashObject PageParams)
        {
            // A missing chkPt parameter counts as false, which hides the columns tied to the
            // visible flag.
            bool chkPt = PageParams.GetValue<bool>("chkPt", false);
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            Context["state"] = RepairBillUtils.GetState();
            Context["repariMode"] = RepairBillUtils.GetRepairMode();
            Context["baoXiu"] = RepairBillUtils.GetBaoXiu();
            Context["visible"] = chkPt ? true : false;
            Context["visitVisible"] = Limit.LIMIT_WX_HUIFANG_BILL;
            Context["WX_REPLACE_BILL"] = Limit.LIMIT_WX_REPLACE_BILL;
            Context["WX_SELF_BILL"] = Limit.LIMIT_WX_SELF_BILL;
            Context["WX_SEND_BILL"] = Limit.LIMIT_WX_SEND_BILL;
            Context["WX_GETBACK_BILL"] = Limit.LIMIT_WX_GETBACK_BILL;

            // Serial-number columns are shown only when the system allows serial numbers.
            Context["serialVisible"] = AppUtils.CheckCanSerial() ? true : false;
            
        }
        #endregion

        #region 删除故障
        [WebMethod]
        public bool Del(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", data["id"]);
                // Deleting by primary key should affect exactly one row; zero rows, such as an
                // already-deleted id, falls through to the error path.
                int result = dbHelper.ExecuteNonQuerySQL("delete from wx_ErrDescription where id=@id");
                if (result == 1)
                    return true;

                // Reports the failure message through CheckError; if that call returns, the caller
                // gets false.
                AppUtils.CheckError(true, "故障删除失败！");
                return false;
            }
        }

        #endregion

        #region 状态分支机构
        [WebMethod]
        public IHashObjectList PtypeOpertate(string idStr, int billtype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                // The bill type sent to the procedure is fixed at 165, while the caller's billtype
                // travels separately as @billtype.
                dbHelper.AddParameter("@chvBillType", 165);
                dbHelper.AddParameter("@idStr", idStr);
                dbHelper.AddParameter("@billtype", billtype);
                return dbHelper.ProcedureSelect("Web_SearchRepairReceive");
            }
        }
        #endregion

        #region 使用中状态
        [WebMethod]
        [NeedSyncProxy]
        public DataTable CheckStatus(string ids)
        {
            List<string> idList = new List<string>();
            // Keeps only tokens that parse as integers, so only digits and commas reach the SQL
            // text; for example "('12','x', 7)" splits into 12, x and 7 and becomes "12,7". A null
            // ids is treated as empty.
            foreach (string part in (ids ?? string.Empty).Split(new char[] { '(', ')', ',', ' ', '\'' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (int.TryParse(part, out id))
                    idList.Add(id.ToString());
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns one row per matching bill, joining to BillIndex to add the handling
                // business type.
                return dbHelper.ExecuteSQL(string.Format("SELECT a.State,a.repairmode,b.DealBTypeID FROM wx_Bill_JieJian a INNER JOIN dbo.BillIndex b ON a.BillNumberId = b.BillNumberId WHERE a.BillNumberId in ({0})", string.Join(",", idList)));

            }
        }
        #endregion
    }

    [Serializable]
    public class WxJJPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Uses the logged-in user's connection string, so queries run against that user's
        /// database.
        /// </summary>
        public WxJJPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Stamps the current operator so the procedure can apply that user's rights.
            queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Every page request runs the Web_QueryWxJJ procedure with the stored parameters,
            // including any paging values the base class has placed in queryParams.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryWxJJ", queryParams);
        }
    }
}
