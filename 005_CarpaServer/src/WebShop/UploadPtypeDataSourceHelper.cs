/*
 * Builds the product list for the web shop upload page as a single parameterized SQL query.
 */
using Galbenia.Web.Script;
using System.Data;


namespace CarpaServer.WebShop
{
	public class UploadPtypeDataSourceHelper
	{
		private DbHelper dbHelper;

		public UploadPtypeDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
            string strWhere = "";
            IHashObject vPars = new HashObject();
            // A non-empty ptypeid limits rows to that id and every id it prefixes, so "001"
            // matches both "001" and "00102".
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ptypeid","")))
            {
                strWhere += "and d.typeid LIKE @ptypeid+'%' ";
                vPars["ptypeid"] = queryParams.GetValue<string>("ptypeid", "");

            }
            // Only products that have barcode, color and size rows are listed, each with its LSSJ1
            // price, or 0 when it has none.
            string strSql = "SELECT d.Typeid as PtypeId,d.barcode,d.usercode,d.[Standard],d.[type],d.area,d.Unit1,d.Unit2,d.UnitRate1,d.UnitRate2,CASE WHEN d.deleted=1 THEN '是' ELSE '否' END isdelete,CASE WHEN d.[stop]=1 THEN '是' ELSE '否' END isstop,ISNULL(pp.price,0) price FROM Ptype d LEFT JOIN PtypePrice pp ON d.typeid=pp.ptypeid AND priceTypeid='LSSJ1' WHERE exists (select 1 from ptypebar where ptypeid=d.typeid) and exists (select 1 from PtypeColor where ptypeid=d.typeid) and exists (select 1 from PtypeSize where ptypeid=d.typeid) "+strWhere;
            // For any user other than "00000", rows are limited to products whose id starts with
            // one of that user's UserPowerRange entries with basetype 0.
            if (AppUtils.UserInfo.UserID != "00000")
            {
                strSql += " AND EXISTS ( SELECT 1 FROM UserPowerRange b WHERE b.basetype = 0 AND b.etypeid = @operatorid AND d.typeid LIKE b.typeid + '%')";
                vPars["operatorid"] = AppUtils.UserInfo.UserID;
            }
			return dbHelper.ExecuteSQL(strSql,vPars);
		}
	}
}
