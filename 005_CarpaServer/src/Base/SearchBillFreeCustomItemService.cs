/*
 * Serves the bill custom-item search page. Initialize binds BillCustomItemData to the page
 * parameters, and the two web methods look up a ptype by user code to return its customitemid,
 * customitemfrom and customitemname.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{	
    [NeedLogin]
	public class SearchBillFreeCustomItemService : PageService
	{
        /// <summary>
        /// TOP 1 returns at most one ptype row; the escaped code is substituted for {0}.
        /// </summary>
        private const string STR_QUERY_PINFOBYCODE = "select top 1 p.customitemid,p.customitemfrom,p.customitemname from ptype  p where  p.UserCode='{0}'";

		public override void Initialize()
		{
			base.Initialize(); 
            Context["grid1"] = new BillCustomItemData(PageParams);
        }

        /// <summary>
        /// Unlike SqlText, this keeps null as null, and string.Format then writes null as an empty
        /// string inside the literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject GetPTypeInfoByCODE(string code)
        {
            IHashObject hs = new HashObject();
            // The new HashObject is replaced by whatever SelectFirstRow returns.
            hs = AppUtilsFunction.SelectFirstRow(string.Format(STR_QUERY_PINFOBYCODE, EscapeSql(code)));
            return hs;
        }
        [WebMethod]
        public IHashObject GetPTypeInfoByCODENotSyncProxy(string code)
        {
            IHashObject hs = new HashObject();
            // An empty code skips the query and returns an empty HashObject, but a null code still
            // runs the query.
            if (code != "")
            {
                hs = AppUtilsFunction.SelectFirstRow(string.Format(STR_QUERY_PINFOBYCODE, EscapeSql(code)));
            }            
            return hs;
        }
	}
}
