/*
 * Backs a unit selection page for one product. Initialization reads ptypeid and the isUse flag
 * from the page parameters, sets isShow to the negation of isUse, and stores in the context a grid
 * of the product's units, each paired with the current operator's preprice. A user setting chooses
 * which unit rows the grid query keeps.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System.Data;

    [NeedLogin]
    public class SelectUnitService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = base.PageParams["ptypeid"].ToString();
            // This is a direct cast, so isUse must hold a boxed bool; any other value makes it
            // throw InvalidCastException.
            bool flag = (bool)base.PageParams["isUse"];
            base.Context["isShow"] = !flag;
            base.Context["SelectUnit"] = this.initialGrid(ptypeid);
        }

        public DataTable initialGrid(string ptypeid)
        {
            DataTable table;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string str2;
                string str = UserInfo.UserID.ToString();
                // With DoubleUnit on, units whose RateType is 1 are excluded; otherwise only the
                // default unit is kept. The condition is appended to the INNER JOIN's ON clause,
                // not to the WHERE clause.
                if (UserConfig.DoubleUnit)
                {
                    str2 = " AND p1.RateType<>1 ";
                }
                else
                {
                    str2 = " AND p1.IsDefaultUnit=1 ";
                }
                helper.AddParameter("@ptypeid", ptypeid);
                // The user ID is bound as @etypeid and matched against OperatorConfig.ETYpeID.
                // OperatorConfig is listed with a comma and has no join condition, so each
                // matching config row is paired with every unit row of the product.
                helper.AddParameter("@etypeid", str);
                table = helper.ExecuteSQL("SELECT p1.UnitsId, UserCode,FullName,ISNULL(EntryCode,'') AS EntryCode,p1.Rate ,o.price AS preprice FROM dbo.OperatorConfig o , dbo.PType_Units_Ext p1  INNER JOIN PType_Units p2 ON p1.UnitsId=p2.UnitsId " + str2 + "  WHERE PtypeID=@ptypeid AND o.ETYpeID=@etypeid");
            }
            return table;
        }
    }
}
