/*
 * Drives the department expense statement page: it checks the date range before querying, then
 * turns the selected grid row into either a monthly comparison chart or a bill detail page. The
 * page parameter "mode" decides in every method whether a row is keyed by btypeid (mode "B") or by
 * etypeid (any other mode). The grid filled by ShowData must therefore carry the matching id
 * column, because CompareMonth and Detail read it from the selected row.
 */
using System;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Account
{
	//部门费用账单 Action
	public class BcostStatAction : PageAction<BcostStatForm, BcostStatServiceProxy>
	{
		//初始化
		public override void Initialize()
		{
			base.Initialize();
		}
		//统计
		internal void ShowData (object sender, EventArgs e)
		{
            // Each failed check shows a message, moves focus to the date control at fault and
            // sends no query. For example, a start on the 10th against an end on the 5th stops at
            // the third check.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                Form.startdate.Focus();
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                Form.enddate.Focus();
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                Form.startdate.Focus();
            }
            else
            {
                // The saved form values become the pager's query, with _stat set to true added on
                // top.
                IHashObject data = Form.SaveData();
                data["_stat"] = true;
                Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
            }
		}
		//按月对比费用
		internal void CompareMonth (object sender, EventArgs e)
		{
            // An empty grid, or a grid with no selection, has no row to compare.
            if (Form.grid.RecordCount == 0) return;
			var gridrow = Form.grid.SelectedRowData;
            if (gridrow == null) return;
            string Btypeid = "";
            string Etypeid="";
            string Fullname = "";
            // Only one of the two ids is filled, and the other is passed on as an empty string.
            if (PageParams["mode"].ToString() == "B")
            {
                Btypeid = gridrow["btypeid"].ToString();
                Fullname = "『费用合计』";
            }
            else
            {
                Etypeid = gridrow["etypeid"].ToString();
                Fullname = "『费用合计』";
            }
            // The check runs through the service with a callback, so the chart opens only after
            // the reply arrives. -1 means no matching data, -3 a database access failure and 0
            // success; any other code does nothing.
            Service.CheckGetData("A", Btypeid, Etypeid, delegate(int result)
            {
                switch (result)
                {
                    case -1:
                        MessageBox.Show("没有符合条件的数据！");
                        break;
                    case -3:
                        MessageBox.Show("访问数据库失败！");
                        break;
                    case 0:
						// The chart page gets this row's id, empty product and stock ids, the
						// fixed account id and ifjs 0, and runs modally.
						PageAction action = new GetDrawBarAction();
						action.PageParams.Add("cPublib","A");
						action.PageParams.Add("AtypeId","0000400003");
						action.PageParams.Add("PtypeId","");
						action.PageParams.Add("BtypeId",Btypeid);
						action.PageParams.Add("EtypeId",Etypeid);
						action.PageParams.Add("KtypeId","");
                        action.PageParams.Add("TypeName", Fullname);
                        action.PageParams.Add("ifjs", 0);
						action.ExecuteModal();
                        break;
                }
            });
		}
		//显示明细
		internal void Detail (object sender, EventArgs e)
		{
			PageAction action = new BcostStatBillDetailAction ();
			var gridrow=Form.grid.SelectedRowData;
            if (gridrow == null) return;
			// Detail page parameters start from the current form values, then carry the mode and
			// the row's id for that mode.
			var pageparams=Form.SaveData();
            pageparams["mode"] = PageParams["mode"].ToString();   
            if (PageParams["mode"].ToString() == "B")
            {
				pageparams["btypeid"]=gridrow["btypeid"].ToString();
            }
            else
            {
				pageparams["etypeid"]=gridrow["etypeid"].ToString();
            }
			action.PageParams=pageparams;
			action.ExecuteMDI();
		}
		public BcostStatAction (BcostStatForm form) : base(form)
		{ 
		}

		public BcostStatAction ()
		{
		}

		//加载Form用的gaml文件
		protected override BcostStatForm CreateForm ()
		{
			return GamlReader.LoadForm<BcostStatForm> ("Account/BcostStat.gaml");
		}
	}
}
