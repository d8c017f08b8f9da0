/*
 * Resolves an account item by name and code into its id for a branch and checks the user's right
 * to it. It returns null on success, or an error text built around the item kind. The kind picks a
 * type letter, a rights type code, an extra SQL filter and the LoginUser column to consult. Three
 * queries then run in order: existence, branch match and permission.
 */
using Galbenia.Web.Script;

using CarpaServer.ImportService.BillModel;
namespace CarpaServer.ImportService.BillProcessActions
{
    public static class AcItemsProcessAtion
    {
        /// <summary>
        /// 费用类型，收入类型等
        /// </summary>
        /// <param name="fullName">费用名称</param>
        /// <param name="Id">费用ID</param>
        /// <param name="dbHelper"></param>
        /// <returns>如果出错，则返回出错信息</returns>
        public static string Process(string fullName, string stypeID,string UserCode, out string Id, DbHelper dbHelper, ConfigInfo configInfo, AcItemType acType)
        {
            Id = string.Empty;
            string typeText=null;
            string atype=null;
            string atype_l = null;
            string strSql = null;
            string TableUserType = null;
            // Each kind sets the label, the type letter matched against TypeName, the rights type
            // code, an nid exclusion filter and a column name; an unlisted kind leaves them all
            // null.
            switch (acType)
            {
                case AcItemType.FYItem:
                    typeText = "费用项目";
                    atype="E";
                    atype_l="1";
                    strSql = " AND A.nid NOT IN (16,17,18,19,20,21)";
                     TableUserType = "MangerExpense";
                    break;
                case AcItemType.SRItem:
                    typeText = "收入项目";
                    atype = "G";
                    atype_l = "2";
                    strSql = " AND A.nid NOT IN (3,4,5,6,7,8,9,10,11,12)";
                    TableUserType = "MangerIncome";
                    break;
                case AcItemType.ZCItem:
                    typeText = "固定资产";
                    atype = "F";
                    atype_l = "3";
                    strSql = "";
                     TableUserType = "MangerCpaital";
                    break;
                case AcItemType.ZHItem:
                    typeText = "银行帐户";
                    atype = "B";
                    atype_l = "0";
                    TableUserType = "MangerATypeID";
                    strSql = "";
                    break;
            }
            // An empty name fails before any query runs.
            if (string.IsNullOrEmpty(fullName))
                return string.Format("{0}不能为空!", typeText);
            // First query: the code and name must match a non-deleted row.
            string sql = "SELECT 1 AS id FROM dbo.Ac_Items WHERE UserCode=@UserCode AND FullName=@FullName AND Deleted=0";
            dbHelper.AddParameter("@FullName", fullName);
            dbHelper.AddParameter("@UserCode", UserCode);
            IHashObject obj = dbHelper.SelectFirstRow(sql);
            if (obj == null)
                return string.Format("{0}编号和名称不存在或不匹配或停用!", typeText);
            // The second query matches on type letter, branch and name only; the filter text is
            // appended as literal SQL and comes only from the switch above.
            sql = string.Format(" SELECT A.nid FROM dbo.Ac_Items A \r\n                                    LEFT JOIN Ac_Items_Detail B ON a.nId=b.nId\r\n\t\t\t\t                    WHERE A.TypeName=@ac AND B.STypeId=@StypeID AND A.FullName=@FullName {0}",strSql);
            dbHelper.AddParameter("@ac", atype);
            dbHelper.AddParameter("@FullName", fullName);
            dbHelper.AddParameter("@StypeID", stypeID);
            obj = dbHelper.SelectFirstRow(sql);
            if (obj == null)
                return string.Format("{0}不存在或与对应的分支机构不匹配!", typeText);
            // Id is set before the permission check, so a permission failure still leaves it
            // filled.
            Id = obj["nid"].ToString();
            // Permission passes when the user's LoginUser column for this kind equals '0000';
            // otherwise it passes only when an atype_l row grants this item to the user.
            sql = string.Format("IF EXISTS(SELECT TOP 1 1 FROM LoginUser \r\n                                                  WHERE ETypeId = @userid AND {0} = '0000')\r\n                                            SELECT 1 AS id\r\n                                   ELSE \r\n                                            SELECT 1 AS id FROM dbo.atype_l \r\n                                            WHERE etypeid=@userid AND type=@atype_l AND typeid=@nid",TableUserType);
            dbHelper.AddParameter("@userid", configInfo.UserID);
            dbHelper.AddParameter("@atype_l", atype_l);
            dbHelper.AddParameter("@nid", Id);
            obj = dbHelper.SelectFirstRow(sql);
            if (obj == null)
                return string.Format("没有该{0}权限!", typeText);
            return null;
        }
    }
}
