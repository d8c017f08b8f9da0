/*
 * Prepares the product price edit page: it copies the incoming price values into a pds object and
 * publishes the results of per-price permission checks into Context. Initialize runs four steps in
 * turn: setPds fills pds and the title, setContextLimit sets mask text, setTextReadOnly sets
 * read-only flags, and setContextButton sets cost price masking and flags for the first four sale
 * prices. Each price is tied to one Limit flag, which produces both a mask string and an inverted
 * read-only flag for that price.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;
using Galbenia.Web;

namespace CarpaServer.PriceInfo
{
	///<summary>
	///PmPriceInfoModify.aspx对应的ScriptService
	///</summary>
	[NeedLogin]
	public class PmPriceInfoModifyService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Page parameters are read here, so this must come after base.Initialize.
			setPds(base.PageParams);
			setContextLimit(); // 设置页面中一些控制的内容
			setTextReadOnly(); // 设置页面中的文本框是否可用
			setContextButton();//设置按钮是否可用
		}

		/// <summary>
		/// Builds pds from the page parameters, filling a default for each key that is missing.
		/// </summary>
		private void setPds(IHashObject PageParams)
		{
			Context["title"] = AppUtils.productName == "QP" ? "商品" : "商品";//商品价格
			IHashObject pds = new HashObject();
			// Prices default to "0" when absent, while stypeid and sfullname default to an empty
			// string; for example, a request without retailprice yields pds["retailprice"] = "0".
			pds["usercode"] = PageParams.GetValue<string>("usercode", "0");
			pds["fullname"] = PageParams.GetValue<string>("fullname", "0");
			pds["stypeid"] = PageParams.GetValue<string>("stypeid", ""); //ok
			pds["sfullname"] = PageParams.GetValue<string>("sfullname", ""); //ok
			pds["recprice"] = PageParams.GetValue<string>("recprice", "0"); //ok
			pds["presaleprice1"] = PageParams.GetValue<string>("presaleprice1", "0"); //ok
			pds["presaleprice2"] = PageParams.GetValue<string>("presaleprice2", "0"); //ok
			pds["presaleprice3"] = PageParams.GetValue<string>("presaleprice3", "0"); //ok
			pds["presaleprice4"] = PageParams.GetValue<string>("presaleprice4", "0"); //ok
			pds["presaleprice5"] = PageParams.GetValue<string>("presaleprice5", "0"); //ok
			pds["presaleprice6"] = PageParams.GetValue<string>("presaleprice6", "0"); //ok
			pds["presaleprice7"] = PageParams.GetValue<string>("presaleprice7", "0"); //ok
			pds["presaleprice8"] = PageParams.GetValue<string>("presaleprice8", "0"); //ok
			pds["presaleprice9"] = PageParams.GetValue<string>("presaleprice9", "0"); //ok
			pds["presaleprice10"] = PageParams.GetValue<string>("presaleprice10", "0"); //ok
			pds["retailprice"] = PageParams.GetValue<string>("retailprice", "0");
			pds["topsaleprice"] = PageParams.GetValue<string>("topsaleprice", "0");
			pds["lowsaleprice"] = PageParams.GetValue<string>("lowsaleprice", "0");
			pds["prebuyprice1"] = PageParams.GetValue<string>("prebuyprice1", "0");
			pds["prebuyprice2"] = PageParams.GetValue<string>("prebuyprice2", "0");
			pds["prebuyprice3"] = PageParams.GetValue<string>("prebuyprice3", "0");
			pds["prebuyprice4"] = PageParams.GetValue<string>("prebuyprice4", "0");
			pds["prebuyprice5"] = PageParams.GetValue<string>("prebuyprice5", "0"); //ok
			pds["topbuyprice"] = PageParams.GetValue<string>("topbuyprice", "0");
			// The page reads pds as one object and does not read the individual parameters.
			Context["pds"] = pds; //传递到页面上来.
		}

		/// <summary>
		/// For each price, the text is "" when the operator holds that price's permission and
		/// "****" otherwise, so the page can mask values it must not show.
		/// </summary>
		private void setContextLimit()
		{
			Context["prebuyprice1Text"] = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";//“采购价1”
			Context["prebuyprice2Text"] = Limit.LIMIT_DEFAULT_BUYPRICE2 ? "" : "****";
			Context["prebuyprice3Text"] = Limit.LIMIT_DEFAULT_BUYPRICE3 ? "" : "****";
			Context["prebuyprice4Text"] = Limit.LIMIT_DEFAULT_BUYPRICE4 ? "" : "****";
			Context["prebuyprice5Text"] = Limit.LIMIT_DEFAULT_BUYPRICE5 ? "" : "****";
			// The suggested price (recprice) is governed by LIMIT_CHECKRECPRICE rather than by a
			// LIMIT_DEFAULT_* flag.
			Context["recpriceText"] = Limit.LIMIT_CHECKRECPRICE ? "" : "****";//商品档案-基本信息，建议售价
			Context["topbuypriceText"] = Limit.LIMIT_DEFAULT_TOPBUYPRICE ? "" : "****";
			Context["presaleprice1Text"] = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
			Context["presaleprice2Text"] = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
			Context["presaleprice3Text"] = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
			Context["presaleprice4Text"] = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
			Context["presaleprice5Text"] = Limit.LIMIT_DEFAULT_SALEPRICE5 ? "" : "****";
			Context["presaleprice6Text"] = Limit.LIMIT_DEFAULT_SALEPRICE6 ? "" : "****";
			Context["presaleprice7Text"] = Limit.LIMIT_DEFAULT_SALEPRICE7 ? "" : "****";
			Context["presaleprice8Text"] = Limit.LIMIT_DEFAULT_SALEPRICE8 ? "" : "****";
			Context["presaleprice9Text"] = Limit.LIMIT_DEFAULT_SALEPRICE9 ? "" : "****";
			Context["presaleprice10Text"] = Limit.LIMIT_DEFAULT_SALEPRICE10 ? "" : "****";
			Context["retailpriceText"] = Limit.LIMIT_DEFAULT_RETAILPRICE ? "" : "****";
			Context["topsalepriceText"] = Limit.LIMIT_DEFAULT_TOPSALEPRICE ? "" : "****";
			Context["lowsalepriceText"] = Limit.LIMIT_DEFAULT_LOWSALEPRICE ? "" : "****";
		}

		/// <summary>
		/// Each b-prefixed key is the negation of the same flag setContextLimit uses, so true means
		/// the text box is read-only; for example, without LIMIT_DEFAULT_SALEPRICE3 the page gets
		/// presaleprice3Text "****" and bpresaleprice3Text true.
		/// </summary>
		private void setTextReadOnly()
		{
			Context["bprebuyprice1Text"] = !Limit.LIMIT_DEFAULT_BUYPRICE1;
			Context["bprebuyprice2Text"] = !Limit.LIMIT_DEFAULT_BUYPRICE2;
			Context["bprebuyprice3Text"] = !Limit.LIMIT_DEFAULT_BUYPRICE3;
			Context["bprebuyprice4Text"] = !Limit.LIMIT_DEFAULT_BUYPRICE4;
			Context["bprebuyprice5Text"] = !Limit.LIMIT_DEFAULT_BUYPRICE5;
			Context["brecpriceText"] = !Limit.LIMIT_CHECKRECPRICE;//建议售价
			Context["btopbuypriceText"] = !Limit.LIMIT_DEFAULT_TOPBUYPRICE;
			Context["bpresaleprice1Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE1;
			Context["bpresaleprice2Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE2;
			Context["bpresaleprice3Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE3;
			Context["bpresaleprice4Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE4;
			Context["bpresaleprice5Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE5;
			Context["bpresaleprice6Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE6;
			Context["bpresaleprice7Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE7;
			Context["bpresaleprice8Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE8;
			Context["bpresaleprice9Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE9;
			Context["bpresaleprice10Text"] = !Limit.LIMIT_DEFAULT_SALEPRICE10;
			Context["bretailpriceText"] = !Limit.LIMIT_DEFAULT_RETAILPRICE;
			Context["btopsalepriceText"] = !Limit.LIMIT_DEFAULT_TOPSALEPRICE;
			Context["blowsalepriceText"] = !Limit.LIMIT_DEFAULT_LOWSALEPRICE;
		}

		private void setContextButton()
		{
			// eshow is the cost price permission; it decides both branches below and is also
			// passed to the page as a bool.
			bool eshow = Limit.LIMIT_CHECKCOSTPRICE;
			if (!eshow)
			{
				// Without cost price permission, both cost displays are masked whatever the buy
				// price 1 permission is.
				Context["showcostprice5"] = "****";
				Context["showcostprice"] = "****";
			}
			else
			{
				// With cost permission, showcostprice5 is still masked unless the operator may
				// also see buy price 1.
				Context["showcostprice5"] = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";
				Context["showcostprice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			}
			Context["eshow"] = eshow;
			// The s1–s4 keys hold mask text and the e1–e4 keys hold the raw flags, and they cover
			// only sale prices 1 to 4.
			Context["s1"] = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
			Context["s2"] = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
			Context["s3"] = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
			Context["s4"] = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
			Context["e1"] = Limit.LIMIT_DEFAULT_SALEPRICE1;
			Context["e2"] = Limit.LIMIT_DEFAULT_SALEPRICE2;
			Context["e3"] = Limit.LIMIT_DEFAULT_SALEPRICE3;
			Context["e4"] = Limit.LIMIT_DEFAULT_SALEPRICE4;
		}
	}

}
