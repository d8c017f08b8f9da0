/*
 * Sets up a paged report of settlement detail rows whose titles, visible columns, masking, sort
 * options and rights all depend on the "type" page parameter, "WJ" or "SJ". Initialize reads that
 * parameter, fills the titles and date label, and copies it into TypeField. doOrder later reads
 * TypeField rather than the page parameters when it builds its sort options. ExportLimit,
 * PrintLimit and doLoading each read the page parameter again on every call.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Commission.Proxy;
using Carpa.Net;
using CarpaClient.Base;
using CarpaServer.Utils.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Commission
{
	public class NewJ_Js_CommissionDetailBaseAction : ReportBasePager<NewJ_Js_CommissionDetailBaseForm, NewJ_Js_CommissionDetailBaseServiceProxy>
	{

        public NewJ_Js_CommissionDetailBaseAction(NewJ_Js_CommissionDetailBaseForm form) : base(form)
        {
        }

        public NewJ_Js_CommissionDetailBaseAction()
        {
        }

        protected override NewJ_Js_CommissionDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<NewJ_Js_CommissionDetailBaseForm>("Commission/NewJ_Js_CommissionDetailBase.gaml");
        }

        public override void Initialize()
        {
			// Both flags are set before base.Initialize runs, so they are already in place during
			// the base setup.
			CsShowIndex = true;
			CsShowDetail = true;
        	
            base.Initialize();
            Form.grid.Columns["stypeid"].IsVisible= SysData.IfSType;
            
            //type: WJ-委托  SJ-受托
            string type = PageParams.GetValue<string>("type", "");
            // For any type other than "WJ" or "SJ", including the empty default, Title stays
            // empty, so the form title, the label and the report name are all blank.
            string Title = string.Empty;
            if (type == "WJ")
            {
                Title = "委托结算明细查询";
            }
            else if (type == "SJ")
            {
                Title = "受托结算明细查询";
            }

            Form.Title = Title;
            Form.lblReport.Text = Title;
            Form.tReport.ReportName = Title;
            // The raw startdate and enddate strings are joined with the "至" separator, with no
            // formatting or checking.
            Form.lblData.Text = PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate");
            // costtotal is shown only for "WJ". It is masked with "****" when the user lacks
            // LIMIT_CHECKCOSTPRICE. total is masked only for "SJ" without that right.
            Form.grid.Columns["costtotal"].IsVisible = type == "WJ";
            Form.grid.Columns["costtotal"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.grid.Columns["total"].ReplaceText = (type == "SJ" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";
            // Stores the type on the form, where doOrder reads it back.
            Form.TypeField.Value = type;
        }
        
        public override bool ExportLimit()
        {
        	// Every type other than "WJ", an empty one included, is checked against the SJ export
        	// right.
        	return PageParams.GetValue<string>("type", "") == "WJ" ? Limit.LIMIT_COMMISSION_WJ_STAT_EXPORT : Limit.LIMIT_COMMISSION_SJ_STAT_EXPORT;
        }
        public override bool PrintLimit()
        {
        	return PageParams.GetValue<string>("type", "") == "WJ" ? Limit.LIMIT_COMMISSION_WJ_STAT_PRINT : Limit.LIMIT_COMMISSION_SJ_STAT_PRINT;
        }
        
        /// <summary>
        /// 排序
        /// </summary>
        public void doOrder(object sender, EventArgs e)
        {
            //type: WJ-委托  SJ-受托
            string type = Form.TypeField.Value == null ? "" : Form.TypeField.Value.ToString().ToUpper();
            // The three lists are parallel: entry n of each describes one sort option. For "WJ" a
            // seventh entry (costtotal, index 6) is appended to all three, so they stay aligned at
            // seven items.
            string sortColumns = "按单据编号,按往来单位名称,按商品编号,按商品名称,按数量,按结算金额";
            string propertiesNames = "billcode,bfullname,pusercode,pfullname,qty,total";
            string comparerIndexs = "0,1,2,3,4,5";
            if(type == "WJ")
            {
	            sortColumns += ",按成本金额";
	            propertiesNames += ",costtotal";
	            comparerIndexs += ",6";
            }

            string description = "选中即按升序排列（缺省按降序排列）";
            string defaultIndex = "1";
            new SortNormalTraveler(sortColumns, propertiesNames, comparerIndexs, description, defaultIndex).Sort(Form.grid);
        }
        
        /// <summary>
        /// 单据查询
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 鼠标悬停显示详细
        /// </summary>
        public void RowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

		public void doLoading(object sender, EventArgs e)
		{
			// A missing type defaults to "WJ" here and gives configuration 0. "SJ" or any other
			// value gives 1.
			Form.grid.ConfigID = PageParams.GetValue<string>("type", "WJ") == "WJ" ? 0 : 1;
		}

	}
}
