/*
 * Shows the detail report of an allotment distribution query. It fills the header from the page
 * parameters (start and end date, out and in warehouse names), applies cost-price text replacement
 * and spec column visibility, and wires up sorting, bill viewing, row tips and print/export
 * permissions.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Stock
{	
	public class AllotDistQueryDetailAction : ReportBasePager<AllotDistQueryDetailForm, CarpaServer.Stock.Proxy.AllotDistQueryDetailServiceProxy>
	{
		public override void Initialize()
		{
            CsShowIndex = true;
			base.Initialize ();
			
			//绑定日期、仓库名
            this.Form.startTime.Text = this.PageParams["startdate"].ToString();
            this.Form.endTime.Text = this.PageParams["enddate"].ToString();
            this.Form.Outstock.Text = this.PageParams["kfullname"].ToString();
            this.Form.Instock.Text = this.PageParams["kfullname1"].ToString();
			
            //替换列内容
            ColunmReplaceText(new string[] { "costprice", "costtotal", "price", "total" });
			
			//当不开启规格属性时将规格属性列隐藏
			StypeIsVisible();
		}
		
		//当不开启规格属性时将规格属性列隐藏
		private void StypeIsVisible()
		{
			if (!SysData.IfSType)
			{
				// Only the stypeid column is hidden, and nothing here shows it again.
				this.Form.grid.FindColumn("stypeid").IsVisible = false;;
			}
		}
	
		//使用一行代码替换控件的值
		private void ColunmReplaceText(string[] str)
		{
			for (int i = 0; i < str.Length; i++)
			{
				string strTmp = str[i];
                // Each listed column gets ReplaceText "" when LIMIT_CHECKCOSTPRICE is on and
                // "****" when it is off.
                if (Limit.LIMIT_CHECKCOSTPRICE)
				{
                    this.Form.grid.FindColumn(strTmp).ReplaceText = "";
				}
				else
				{
                    this.Form.grid.FindColumn(strTmp).ReplaceText = "****";
				}
			}
		}
		
		//按单据日期升序排列
		public void doSort(object sender, EventArgs e) 
		{
			// The label, field and value lists are comma-separated and parallel, so the nth label
			// sorts by the nth field. For example, the second label uses billcode with value 1.
			string strKey = "按单据日期,按单据编号,按经手人,按调拨数量";
			string strField = "billdate,billcode,efullname,qty";
			string strValue = "0,1,2,3";
			string strTip = "选中即按升序排列（缺省按降序排列）";
			string strBk = "0";
			new SortNormalTraveler(strKey,strField,strValue,strTip,strBk).Sort(this.Form.grid);
		}			
		
		//查单据
		public void doShowBill(object sender, EventArgs e)
		{
			ShowBillTraveler showBill = new ShowBillTraveler(EShowBillModel.AuditBill);
			showBill.ShowBill(this.Form.grid,0);
		}
		
		//打印权限
        public override bool PrintLimit()
		{
			// Printing and exporting are gated by the allotment distribution permissions.
			return Limit.LIMIT_DIAOBO_FENBU_PRINT;
		}
        //导出权限
        public override bool ExportLimit()
		{
			return Limit.LIMIT_DIAOBO_FENBU_EXPORT;
		}

	    public AllotDistQueryDetailAction() { }
		public AllotDistQueryDetailAction(AllotDistQueryDetailForm form) : base(form) { }
		protected override AllotDistQueryDetailForm CreateForm()
		{
            return GamlReader.LoadForm<AllotDistQueryDetailForm>("Stock/AllotDistQueryDetail.gaml");
        }

		//设置tip
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
    }
}
