/*
 * Lets the user query bills, pick one, and return its id to the caller. doQuery collects the date
 * range and filter fields and refreshes the grid's pager. doConfirm stores the selected row's
 * billnumberid in ReturnRowData and closes the form with DoOk. doShowBill opens the selected bill
 * in a modal page with printing and export turned off. Loaded sets the title and the business-type
 * lookups from the PageParams "billtype".
 */
using System;
using System.Windows;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CommonAttribute;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{	
	[ExtendMap]
	public class LoadBillAction : PageAction<LoadBillForm, CarpaServer.Common.Proxy.LoadBillServiceProxy>
	{
		/// <summary>
		/// Holds the chosen billnumberid as a string. It is set only in doConfirm and stays null
		/// until a row is confirmed.
		/// </summary>
		private string _ReturnRowData;
		public string ReturnRowData
        {
            get
            {
                return this._ReturnRowData;
            }
            set
            {
                this._ReturnRowData = value;
            }
        }
		public override void Initialize ()
		{
			base.Initialize ();
		}
		public void doConfirm (object sender, EventArgs e)
        {
            var ret = this.Form.grid.SelectedRowData;
            if (ret == null)
                return;
            HashObject hash = new HashObject();
            // The id is stored before DoOk closes the form, so it is already set when the form
            // closes.
            this.ReturnRowData = ret["billnumberid"].ToString();
            base.Form.DoOk();
        }
		
		public void doShowBill(object sender,EventArgs e)
        {
        	// Convert.ToInt32 turns a null billtype value into 0.
        	int billtype = Convert.ToInt32(this.Form.billtype.Value);
        	var ret = this.Form.grid.SelectedRowData;
            if (ret == null)
                return;
            // The lookup returns the page url plus its width and height. An empty url shows an
            // alert, and no page opens.
            var dict = CommonUtils.doReturnVchUrl(billtype);
            if(dict["url"].ToString() == "")	
            {
            	UIUtils.CheckAlert(true,"没有找到单据链接地址！");
            	return;
            }
    		HashObject hash = new HashObject();
    		hash.Add("BillnumberId",ret["billnumberid"]);
    		hash.Add("showsourcebill","1");
    		var billForm = PageManager.ShowModal(dict["url"].ToString(), hash, dict.GetValue<double>("width"), dict.GetValue<double>("height"));
    		// Only controls whose exact type is XWPrintButton are matched; subclasses are not.
    		// Each one has printing and export turned off on its ReportAction.
    		foreach(var control in billForm.Controls)
    		{
    			if(control.GetType() == typeof(Galbenia.Windows.Controls.XWPrintButton))
    			{
    				var action = ((Galbenia.Windows.Controls.Primitives.ButtonBase)control).Action as Galbenia.Windows.Controls.ReportAction;
    				action.AllowPrint = false;
    				action.AllowExport = false;
    			}
    		}
        }

        public void doQuery(object sender, EventArgs e)
        {
            HashObject para = new HashObject();
            // Both dates are checked for null with CheckError messages before the other filters
            // are added.
            para["startDate"] = DateUtils.DateToStr(this.Form.startDate.Value);
            para["endDate"] = DateUtils.DateToStr(this.Form.endDate.Value);
            UIUtils.CheckError(para["startDate"] == null, "请输入开始时间");
            UIUtils.CheckError(para["endDate"] == null, "请输入结束时间");
            // The dealing unit comes from btypeFullName, and btypeid comes from the Denominated
            // field.
            para["dealbtypeid"] = this.Form.btypeFullName.Value;
            para["btypeid"] = this.Form.Denominated.Value;
            para["etypeid"] = this.Form.etypeFullName.Value;
            para["billcode"] = this.Form.billcode.Value;
            para["dtypeid"] = this.Form.dtypeFullName.Value;
            para["stypeid"] = this.Form.stype.Value;
            para["cid"] = this.Form.Currency.Value;
            this.Form.grid.Pager.Refresh(para);
        }

        public void Loaded(object sender, EventArgs e)
        {
            // billtype "11" selects the sales-out title and the "rtjtype" lookups. Any other
            // value, including a missing one, selects purchase-in and "rtgtype". The lookups
            // change only when UserConfig.BtypeAll is false.
            if (base.PageParams.GetValue<string>("billtype") == "11")
            {
            	this.Form.Title = "调入销售出库单";
            	if(!UserConfig.BtypeAll)
            	{
            		this.Form.btypeFullName.TypeName = "rtjtype";
            		this.Form.Denominated.TypeName = "rtjtype";            		
            	}
            }
            else
            {
            	this.Form.Title = "调入采购入库单";
            	if(!UserConfig.BtypeAll)
            	{
            		this.Form.btypeFullName.TypeName = "rtgtype";
            		this.Form.Denominated.TypeName = "rtgtype";            		
            	}
            }
        }

        public LoadBillAction(LoadBillForm form)
            : base(form)
        {

        }
        public LoadBillAction()
        {
        }

        /// <summary>
        /// The form layout is read from "Common/LoadBill.gaml".
        /// </summary>
        protected override LoadBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LoadBillForm>("Common/LoadBill.gaml");
        }
	}
}
