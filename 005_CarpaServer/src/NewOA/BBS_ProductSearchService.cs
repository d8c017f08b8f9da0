/*
 * Prepares a product search page: a map of search-field choices and the catalog entries under one
 * fixed parent ID, both placed in Context.
 */
namespace CarpaServer.NewOA
{
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;



    [NeedLogin]
	public class BBS_ProductSearchService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Each key pairs with the label at the same position in the value array.
			string[] keyStr = new string[]{"0","1","2"};
            object[] valueStr = new object[] { "产品名称", "作者", "产品编号" };
			Context["datafield"] = new HashObject(keyStr, valueStr);

			using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
			{
				string sql = @"SELECT * FROM [OA_Catalog] where ParentID = '001004'";
				Context["productlist"] = objDbHelper.ExecuteSQL(sql);
			}
		}
	}
}
