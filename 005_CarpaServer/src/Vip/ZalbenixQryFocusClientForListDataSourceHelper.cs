using System.Data;
using System.Linq;
using Galbenia.Web.Script;

namespace CarpaServer.Vip {
    /// <summary>
    /// 会员消费列表的查询：条件同汇总页（ZalbenixQryFocusClientDataSourceHelper），
    /// 过程 FN_FZBSGetVipPtypeSale 的 @Distype 取 1（汇总 0、按商品 2、单据明细 3 之间的列表一级）
    /// </summary>
    public class ZalbenixQryFocusClientForListDataSourceHelper {
        private DbHelper dbHelper;
        public ZalbenixQryFocusClientForListDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams) {
            if (string.IsNullOrEmpty(queryParams.GetValue<string>("ochildfullname", "")))
                queryParams["ochildfullname"] = "全部";
            dbHelper.AddParameter("@HandOutDept", "");
            dbHelper.AddParameter("@Colorid", "");
            dbHelper.AddParameter("@Sizeid", "");
            dbHelper.AddParameter("@vchType", "");
            dbHelper.AddParameter("@inputno", "");
            dbHelper.AddParameter("@isCount", "");
            dbHelper.AddParameter("@isRed", "");
            dbHelper.AddParameter("@Distype", 1);
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            dbHelper.AddParameter("@CardTypeid", queryParams["CardType"]);
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@SaleTrait", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("@Operateid", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@CustType", queryParams["oparenttypeid"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            return dbHelper.ExecuteProcedure("FN_FZBSGetVipPtypeSale");
        }
    }
}
