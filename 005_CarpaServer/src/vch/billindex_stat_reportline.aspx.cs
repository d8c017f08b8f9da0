/*
 * Prepares the bill statistics line-report page. Initialize registers the data source first and
 * then calls SetContext. SetContext defaults typeid to "00000" and showItem to 1, and raises
 * exactly one of the flags show1 to show8. It also derives which quantity, price and total columns
 * appear and which captions they carry. The defaults land in the same PageParams object that the
 * data source holds, so its later reads of showItem see them. Parid, however, was copied in the
 * constructor before typeid is defaulted.
 */
using System;
using System.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Stock;
namespace CarpaServer.Vch
{
	[NeedLogin]
	public class BillIndexStatReportLineService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
			Context["BillIndexStatReportLineDataSource"] = new BillIndexStatReportLineDataSource(PageParams);

			SetContext(PageParams);

		}


		private void SetContext(IHashObject PageParams)
		{
			int billType = Convert.ToInt32(PageParams["billtype"]);

			#region

			PageParams.CheckSetValue("typeid", "00000");

			PageParams.CheckSetValue("showItem", 1);

			// Only the flag whose number equals showItem is true. A showItem outside 1 to 8 leaves
			// all eight flags false.
			for (int i = 1; i <= 8; i++)
			{
				if (Convert.ToInt32(PageParams["showItem"]) == i)
					Context["show" + i] = true;
				else
					Context["show" + i] = false;
			}

			Context["showItem"] = PageParams["showItem"].ToString();
			Context["repname"] = PageParams["repname"].ToString();



			#endregion

			#region

			bool showqty = false;
			bool showrqty = false;
			bool showcqty = false;
			bool showprice = false;
			bool showtotal = false;
			bool showntotal = false;
			bool showtaxtotal = false;

			string cprice = "单价";
			string ctotal = "金额";
			string ctaxtotal = "金额";

			// Example: showItem 1 turns on qty, price, tax total and net total. showItem 4 turns
			// on only the retail and converted quantities, and showItem 5 turns on only total.
			if (AppUtils.ListContains("1,2,3,7", PageParams["showItem"].ToString()))
			{
				showqty = true;
			}
			if (AppUtils.ListContains("4,8", PageParams["showItem"].ToString()))
			{
				showrqty = true;
				showcqty = true;
			}
			if (AppUtils.ListContains("1,2", PageParams["showItem"].ToString()))
			{
				showprice = true;
				showtaxtotal = true;
			}

			if (AppUtils.ListContains("1,3", PageParams["showItem"].ToString()))
			{
				showntotal = true;
			}


			if (AppUtils.ListContains("5,6", PageParams["showItem"].ToString()))
			{
				showtotal = true;
			}

			// Only showItem 1 switches the captions to the pre-tax and price-plus-tax wording.
			if (Convert.ToInt32(PageParams["showItem"]) == 1)
			{
				cprice = "税前单价";
				ctotal = "税前金额";
				ctaxtotal = "价税合计";
			}


			Context["showqty"] = showqty;
			Context["showrqty"] = showrqty;
			Context["showcqty"] = showcqty;
			Context["showprice"] = showprice;
			Context["showtotal"] = showtotal;
			Context["showntotal"] = showntotal;
			Context["showtaxtotal"] = showtaxtotal;
			Context["cprice"] = cprice;
			Context["ctotal"] = ctotal;
			Context["ctaxtotal"] = ctaxtotal;
			 #endregion


		}



	}
}
