/*
 * Paged data source for the repair-item selector, backed by the QP_Web_SearchOneRiCarpa stored
 * procedure. DoQuery sends the filter, paging and pricing parameters and keeps the procedure's
 * output parameters in a field. DoSum reads the total row count from that field, so DoQuery must
 * run before DoSum.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.XiWa;

namespace CarpaServer.QP.Base
{
	[ Serializable ]
	public class RITypeSelectorPagerSource : XWSpPagerDataSource
	{
		/// <summary>
		/// Output parameters of the last DoQuery call; it is not serialized, so it is null after
		/// deserialization until the next query.
		/// </summary>
		[ NonSerialized ]
		IHashObject data;
		public RITypeSelectorPagerSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
		{
			itemCount = (int)data[ "intRowCount" ];

			return new HashObject();
		}

		protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
		{
          
            string vipcardid = "";
            string pagediscount = "1";
            string pricerate = "0";
            // Optional pricing context; if otherparams is missing or not a HashObject, the
            // defaults above are sent.
            IHashObject otherparams = queryParams["otherparams"] as HashObject;
            if (otherparams != null)
            {
                if (otherparams["vipcardid"] != null)
                {
                    vipcardid = otherparams["vipcardid"].ToString();
                }

                if (otherparams["pagediscount"] != null)
                {
                    pagediscount = otherparams["pagediscount"].ToString();
                }

                if (otherparams["pricerate"] != null)
                {
                    pricerate = otherparams["pricerate"].ToString();
                }
            }
		    
			// isMult true sends "0" and false sends "1"; Convert.ToBoolean turns a missing (null)
			// value into false.
			dbHelper.AddParameter("chvIsMult", Convert.ToBoolean(queryParams["isMult"])==true ? "0" : "1");//用于控制是否是线性表
            dbHelper.AddParameter("chvQueryType", queryParams["type"]);
			dbHelper.AddParameter("chvParid", queryParams["parid"]);
			dbHelper.AddParameter("chvPOS", queryParams["filter"]);
			// Turns the first-row offset into a 1-based page number: first 40 and count 20 give
			// ceiling(41/20) = 3.
			dbHelper.AddParameter("intPageNo", Math.Ceiling((decimal)(first + 1) / count));
			dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddParameter("chrRowsReturn", 0);
            dbHelper.AddParameter("chvVipCardID", vipcardid);
            dbHelper.AddParameter("chvPageDiscount", pagediscount);
            dbHelper.AddParameter("decManhouresrate", pricerate);              
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);                      
			dbHelper.AddOutputParameter("intRowCount", 0);

			return dbHelper.ExecuteProcedureAndOutputParameter("QP_Web_SearchOneRiCarpa", out data);
		}
	}
}
