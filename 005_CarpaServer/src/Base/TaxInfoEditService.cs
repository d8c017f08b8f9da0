/*
 * Shows the tax-item page with its parameters as "obj" and saves by passing the posted object to
 * Gp_InsertTaxInfo.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Base
{
	/// <summary>
	/// TaxInfoEditService
	/// 税目设置
	/// </summary>
	public class TaxInfoEditService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["obj"] = PageParams;
		}

		[WebMethod]
		public void Save(HashObject obj)
		{
			AppUtilsFunction.ExecuteReturnValueProcedure("Gp_InsertTaxInfo", obj);
		}
	}
}
