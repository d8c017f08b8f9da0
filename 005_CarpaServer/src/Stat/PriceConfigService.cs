/*
 * Copies the current user's price rights from Limit into the page context as booleans when the
 * page initializes, one key per price field, with no masking text or read-only flags derived from
 * them.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
	///<summary>
	///金额有效位数配置的CS文件
	///</summary>
	[NeedLogin]
	public class PriceConfigService : PageService
	{
		/// <summary>
		/// Passes the raw price rights as booleans; the recprice keys carry the sale price rights 1
		/// to 10, not the suggested-price right.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// Buy prices 1 to 5 each take their own numbered buy-price right, so granting one does
			// not reveal the others.
			Context["showbuyprice1"] = Limit.LIMIT_DEFAULT_BUYPRICE1;
			Context["showbuyprice2"] = Limit.LIMIT_DEFAULT_BUYPRICE2;
			Context["showbuyprice3"] = Limit.LIMIT_DEFAULT_BUYPRICE3;
			Context["showbuyprice4"] = Limit.LIMIT_DEFAULT_BUYPRICE4;
			Context["showbuyprice5"] = Limit.LIMIT_DEFAULT_BUYPRICE5;
			Context["showrecprice1"] = Limit.LIMIT_DEFAULT_SALEPRICE1;
			Context["showrecprice2"] = Limit.LIMIT_DEFAULT_SALEPRICE2;
			Context["showrecprice3"] = Limit.LIMIT_DEFAULT_SALEPRICE3;
			Context["showrecprice4"] = Limit.LIMIT_DEFAULT_SALEPRICE4;
			Context["showrecprice5"] = Limit.LIMIT_DEFAULT_SALEPRICE5;
			Context["showrecprice6"] = Limit.LIMIT_DEFAULT_SALEPRICE6;
			Context["showrecprice7"] = Limit.LIMIT_DEFAULT_SALEPRICE7;
			Context["showrecprice8"] = Limit.LIMIT_DEFAULT_SALEPRICE8;
			Context["showrecprice9"] = Limit.LIMIT_DEFAULT_SALEPRICE9;
			Context["showrecprice10"] = Limit.LIMIT_DEFAULT_SALEPRICE10;
			// The unnumbered retail, top sale, low sale and top buy prices each read a separate
			// right of their own.
			Context["showretailprice"] = Limit.LIMIT_DEFAULT_RETAILPRICE;
			Context["showtopsaleprice"] = Limit.LIMIT_DEFAULT_TOPSALEPRICE;
			Context["showlowsaleprice"] = Limit.LIMIT_DEFAULT_LOWSALEPRICE;
			Context["showtopbuyprice"] = Limit.LIMIT_DEFAULT_TOPBUYPRICE;
		}
	}
}
