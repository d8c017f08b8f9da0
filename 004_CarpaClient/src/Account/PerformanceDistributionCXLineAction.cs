/*
 * Shows a performance distribution summary driven by the PageParams passed in when the page opens.
 * Initialize copies the date range and stype name into labels and hides the performance or
 * noperformance column according to billtype. It also masks the maoli column for users without
 * cost price permission. doFilter narrows the grid by a user code and full name picked in an
 * employee filter dialog. doShowDetail opens a detail page for the selected row, keyed by etypeid
 * and typeid.
 */
using System;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaServer.Proxy;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
	public class PerformanceDistributionCXLineAction : ReportBasePager<PerformanceDistributionCXLineForm, PerformanceDistributionCXLineServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            // startdate, enddate and sfullname must be present in PageParams, since each is read
            // directly with ToString.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();

            // An empty sfullname shows a fixed default label instead of a blank.
            Form.stype.Text = PageParams["sfullname"].ToString() ==""? "所辖分支机构": PageParams["sfullname"].ToString() ;
            Form.stype.IsVisible = SysData.IfSType;

            // billtype defaults to 0 when absent, which leaves both columns visible. A value of 1
            // hides noperformance and a value of 2 hides performance.
            int type = PageParams.GetValue<int>("billtype",0);
            if (type == 1)
            {
                Form.grid.FindColumn("noperformance").IsVisible = false ;
            }
            else if (type == 2)
            {
                Form.grid.FindColumn("performance").IsVisible = false ;
            }

            SetControlValueOrText();
		}

		public override bool ExportLimit()
		{
            return Limit.LIMIT_YEJI_FENPEI_SUM_EXPORT;
		}

		public override bool PrintLimit()
		{
            return Limit.LIMIT_YEJI_FENPEI_SUM_PRINT;
		}

        private void SetControlValueOrText()
        {
            // ReplaceText is set from the cost price permission, so the column either shows its
            // values or shows the mask text.
            Form.grid.FindColumn("maoli").ReplaceText = ShowCostPrice();
        }

        private string ShowCostPrice()
        {
            // Users with cost price permission get an empty replacement text, and all others see
            // "****" in place of the column's values.
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

		public void doFilter(object sender, EventArgs e)
		{
            // The callback receives the chosen code and name. Each empty value sets both the
            // matching form field and the pager parameter to an empty string. For example, a code
            // of E01 with an empty name refreshes the pager with userCode E01 and fullName "".
            CommonHelper.GetBasePtypeFilterRange("employee",
                     delegate(string usercode, string fullname)
                     {
                         IHashObject m = new HashObject();
                         if (usercode != "")
                         {
                             m["userCode"] = usercode;
                             Form.userCode.Value = m["userCode"];
                         }
                         else
                         {
                             m["userCode"] = "";
                             Form.userCode.Value = "";
                         }
                         if (fullname != "")
                         {
                             m["fullName"] = fullname;
                             Form.fullName.Value = m["fullName"];
                         }
                         else
                         {
                             m["fullName"] = "";
                             Form.fullName.Value = "";
                         }
                         // The refresh gets only the two filter keys built here.
                         Form.grid.Pager.Refresh(m);
                     });
		}

		public void doShowDetail(object sender, EventArgs e)
		{
			IHashObject selectedData = Form.grid.SelectedRowData;
			// Nothing opens when no row is selected. Form.Action is passed to the traveler
			// together with the new detail page.
			if (selectedData == null) return;
            new DetailTwoTraveler("etypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionCXMXAction)), Form.Action);
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{

            new SetTipListTraveler().Set(sender,e);
		}

		public PerformanceDistributionCXLineAction(PerformanceDistributionCXLineForm form)
            :
            base(form)
		{
		}
        public PerformanceDistributionCXLineAction() { }
		protected override PerformanceDistributionCXLineForm CreateForm() 
		{
            return GamlReader.LoadForm<PerformanceDistributionCXLineForm>("Account/PerformanceDistributionCXLine.gaml");
        }
	}
}
