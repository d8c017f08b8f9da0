/*
 * Drives a paged report. Initialize labels the date range, creates the Stat helper that doBillType
 * relies on and masks cost columns the user may not see. Export and print are gated by permission
 * flags, and the detail handler opens a detail page keyed by parid and typeid. doFilter refreshes
 * the pager with a code/name condition taken from either a btype range dialog or the shared ptype
 * range helper, depending on the query's statisticstype.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using ZalmeZa.Buy.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Stat;
using Carpa.Net;

namespace CarpaClient.Buy
{
	public class BuyAppraisalCXLineAction : ReportBasePager<BuyAppraisalCXLineForm, BuyAppraisalCXLineServiceProxy>
	{
        /// <summary>
        /// Created in Initialize, so doBillType must not run before it.
        /// </summary>
        CarpaClient.Stat.Stat statClient;

        public override void Initialize()
        {
            base.Initialize();
            statClient = new Stat.Stat();
            // Missing start or end dates render as empty strings, so with neither set the label
            // shows only the parentheses and 至.
            Form.lbldata.Text ="(" + PageParams.GetValue<string>("startdate", "") + "至" + PageParams.GetValue<string>("enddate", "") + ")";
            LimitSet();
        }

        public void LimitSet()
        {
            // An empty ReplaceText leaves the real values visible. Without the cost-price
            // permission, total and both invoice money columns display ****.
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicemoneyex"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicemoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUYREPORT_TEMPESSTATISTICS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BUYREPORT_TEMPESSTATISTICS_PRINT;
        }
        internal void doShowDetail(object sender, EventArgs e)
        {
            // Passes parid and typeid as the keys for opening the detail report from the grid,
            // with this action given as the caller.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(BuyAppraisalCXDetailAction)), Form.Action);
        }
        internal void doBillType(object sender, EventArgs e)
        {
            statClient.doAppraisalBillType(Form);
        }
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        #region 筛选
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject Query;
            string EditKey;
            Query = Form.grid.Pager.QueryParams;
            // ToUpper leaves the digit codes unchanged. Only "1" selects btype, while "0" and any
            // other value fall back to ptype.
            string statisticstype = Query.GetValue<string>("statisticstype").ToUpper();
            EditKey = "ptype";
            switch (statisticstype)
            {
                case "0":
                    EditKey = "ptype";
                    break;
                case "1":
                    EditKey = "btype";
                    break;
            }
            if (EditKey == "btype")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangeBtypeAction));
                // Subscribed before ExecuteModal so the handler is in place when the dialog's OK
                // fires. The dealbtypeid field is sent under the fullname key.
                action.Form.Ok += (isender, ie) =>
                {
                    IHashObject btype = action.Form.SaveData();
                    string usercode = btype.GetValue<string>("usercode", string.Empty);
                    string fullname = btype.GetValue<string>("dealbtypeid", string.Empty);
                    IHashObject condition = new HashObject();
                    condition["usercode"] = usercode;
                    condition["fullname"] = fullname;
                    Form.grid.Pager.Refresh(condition);
                };
                action.ExecuteModal();
            }
            else
            {
                string type = EditKey;
                // Both branches store the value that was passed, so an empty string stays empty.
                // The keys here are userCode and fullName, cased differently from the btype
                // branch.
                CommonHelper.BasePtypeFilterRangeResult result = (usercode, fullname) =>
                {
                    IHashObject condition = new HashObject();
                    if (usercode != "")
                    {
                        condition["userCode"] = usercode;
                    }
                    else
                    {
                        condition["userCode"] = "";
                    }
                    if (fullname != "")
                    {
                        condition["fullName"] = fullname;
                    }
                    else
                    {
                        condition["fullName"] = "";
                    }

                    Form.grid.Pager.Refresh(condition);

                };
                // Hands the range type and the callback to the shared helper. The pager refresh
                // happens only when that callback runs.
                CommonHelper.GetBasePtypeFilterRange(type, result);
            }
        }

        #endregion

		public BuyAppraisalCXLineAction(BuyAppraisalCXLineForm form)
            : base(form)
		{

		}

        public BuyAppraisalCXLineAction()
		{
		}

		#region Form Create
		protected override BuyAppraisalCXLineForm CreateForm()
		{
			return GamlReader.LoadForm<BuyAppraisalCXLineForm>("Buy/BuyAppraisalCXLine.gaml");
		}
		#endregion
	}
}
