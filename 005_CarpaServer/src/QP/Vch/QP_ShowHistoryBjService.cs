/*
 * Finds earlier bills that match a given bill and merges the chosen ones. FindAllHistoryBj passes
 * the operator, ktypeid, stypeid and bill number to the Qp_Web_QueryPicking procedure and returns
 * its rows. BackPick sends the selected ids and related keys to Gp_QP_AutoPickingBill and returns
 * the order id that the procedure writes to an output parameter. Each call opens and disposes its
 * own DbHelper, so the two methods share no state.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_ShowHistoryBjService : PageService
    {

        #region 查找所有历史除价格外相同的单据
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        [NeedSyncProxy]
        public DataTable FindAllHistoryBj(string ktypeid, string stypeid, string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@Ktypeid", ktypeid);
                dbHelper.AddParameter("@stypeid", stypeid);
                dbHelper.AddParameter("@BillNumberId", billnumberid);

                return dbHelper.ExecuteProcedure("Qp_Web_QueryPicking");
            }
        }

        #endregion

        #region 选择历史除价格外相同的单据，进行合并操作

        [WebMethod]
        public string BackPick(HashObject has)
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@KTypeId", has["ktypeid"]);
                dbHelper.AddParameter("@checke", UserInfo.UserID);
                dbHelper.AddParameter("@BillNumberId", has["billnumberid"]);
                dbHelper.AddParameter("@Ids", has["ids"]);
                // @OrderId starts empty and is filled by the procedure. It is read back from the
                // result hash under the same name, including the @ sign.
                dbHelper.AddOutputParameter("@OrderId", "");
                dbHelper.AddParameter("@edRAType", has["edRAType"]);
                dbHelper.AddParameter("@btypeid", has["btypeid"]);
                dbHelper.AddParameter("@etypeid", has["etypeid"]);
                dbHelper.AddParameter("@quickrepairid", has["quickrepairid"]); //通过快修单打单

                IHashObject result = dbHelper.ExecuteOutputParameterProcedure("Gp_QP_AutoPickingBill");
                return result["@OrderId"].ToString();
            }
        }
        #endregion
    }
}
