/*
 * Runs a query of other stock in/out bills. Initialize gives the sBtype selector a select type for
 * each parent control id. ShowData checks the dates and the branch, sets the total column's
 * ReplaceText from the chosen voucher catalogue, then refreshes the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;




namespace CarpaClient.Stock

{
		public class OtherStockInOutQueryListAction : PageAction<OtherStockInOutQueryListForm,OtherStockInOutQueryListServiceProxy>		{
			
           
            
			public override void Initialize()
			{
				base.Initialize();		
				// Each entry pairs a parentcontrolid with the select type to use when the
				// selector's parent holds that id; for example, parent 00001 gives select type 31.
				IList objview = new List<IHashObject>();
				objview.Add(new HashObject(new string[]{"parentcontrolid","selecttype"},new object[]{"00004","32"}));
		        objview.Add(new HashObject(new string[]{"parentcontrolid","selecttype"},new object[]{"00001","31"}));
        		SelectorUtils.ChangeSetByParentControlId(Form.sBtype,objview);
			}			
			
			internal void ShowData(object sender, EventArgs e)
			{
				// Each failed check shows a message and focuses the control to correct. The order
				// is start date, end date, date range, then branch.
				if (Form.startdate.Value == null )
                {
                 MessageBox.Show("请正确设置开始日期！");
                 Form.startdate.Focus();
                }
				else if (Form.enddate.Value == null )
                {
                  MessageBox.Show("请正确设置结束日期！");
                  Form.enddate.Focus();
                }
				else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
                {
                  MessageBox.Show("开始日期不能大于结束日期！");
                  Form.startdate.Focus();
                }
				else if ((Form.Branch.Text == "")||(Form.Branch.Value == null || Form.Branch.Value.ToString() == ""))
				{
					// The branch is treated as missing if either its text or its value is empty.
					MessageBox.Show("请先选择分支机构后再查询！");
					Form.Branch.Focus();
				}
                else
				{
					IHashObject par = Form.SaveData();
					// vchCatelog 251 sets the total column's ReplaceText to ServerContext
					// stockOut, and any other value sets it to stockIn. vchCatelog must have a
					// value, or ToString fails. The text is set before the refresh.
					Form.GetControl<DataGrid>("grid").Columns["total"].ReplaceText = (Form.vchCatelog.Value.ToString() == "251" ? ServerContext["stockOut"].ToString() : ServerContext["stockIn"].ToString());
					Form.GetControl<DataGrid>("grid").Pager.Refresh(par);
				}
			}
			
			public OtherStockInOutQueryListAction(OtherStockInOutQueryListForm form) : base(form){}

            public OtherStockInOutQueryListAction() { }

            protected override OtherStockInOutQueryListForm CreateForm()
            {
                return GamlReader.LoadForm<OtherStockInOutQueryListForm>("Stock/OtherStockInOutQueryList.gaml");
            }

		}
}
