/*
 * Runs a report in which each employee row has one column per subject plus subtotal and profit
 * columns. A second pager, pgCustomer, is kept in step with the grid through MultiHeadPagerEvent.
 * Double-clicking a cell asks for confirmation and a date range, then opens
 * EmpIncQueryDetailBaseAction with a subject derived from the focused column by
 * GetBasicInfoDataField. The sort, report-customisation and query-count commands each rewrite the
 * pager's query parameters before refreshing. dio resets every paging key after a customisation.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;

namespace CarpaClient.Account
{
	public class EmpIncQueryBaseAction : ReportBasePager<EmpIncQueryBaseForm, EmpIncQueryBaseServiceProxy>
	{
		#region Event

        public override void Initialize()
        {
            base.Initialize();
            this.Form.tip.IsVisible = SysData.IfQP;
        }

		#region 权限控制
		public override bool ExportLimit()
		{
			return Limit.LIMIT_EMPINC_QUERY_EXPORT;
		}
		public override bool PrintLimit()
		{
			return Limit.LIMIT_EMPINC_QUERY_PRINT;
		}
		#endregion

		#region 工具条和菜单操作
		/// <summary>
		/// 显示图形
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowLine(object sender, EventArgs e)
		{
            IHashObject hashValue = this.Form.grid.SelectedRowData;
			// The chart command needs a selected row; without one it does nothing.
			if (hashValue == null)
				return;

            new LineTwoTraveler("employee", "etypeid", "etypeid", "00001").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmpIncQueryLineBaseAction)));
		}

		/// <summary>
		/// 单友明细
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowDetail(object sender, EventArgs e)
		{
			Column currColumn = this.Form.grid.FocusedColumn;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
			Form currForm = action.Form;
            IHashObject hashData = this.Form.grid.SelectedRowData;
			if (hashData == null)
				return;
			string message = "";
			string aType = "";
			// A column that resolves to "name" (an employee subtotal), or one captioned 利润, makes
			// the prompt cover all subjects. Any other column names its subject by its caption.
			if (GetBasicInfoDataField() == "name")
			{
                message = "将会显示职员【" + hashData["name"].ToString() + "】所有科目的明细单据\n\n是否确定继续 ？";				
			}
			else
			{
				aType = currColumn.Caption;
				if (aType == "利润")
				{
                    message = "将会显示职员【" + hashData["name"].ToString() + "】所有科目的明细单据\n\n是否确定继续 ？";	
				}
				else
				{
                    message = "将会显示职员【" + hashData["name"].ToString() + "】在科目【" + aType + "】中的明细单据\n\n是否确定继续 ？";
				}
			}
			// The date dialog opens only after the user confirms. The Ok handler uses the hashData
			// and aType captured from this click, but it evaluates GetBasicInfoDataField again, so
			// it reads whichever column is focused when Ok fires.
			MessageBoxConfirm.ConfirmOk(message, delegate()
			{
				action.ExecuteModal();
                currForm.Ok += delegate(object send, CancelEventArgs eOk)
                {
                    IHashObject hashParams = this.Form.grid.Pager.QueryParams;
                    // The detail parameters are built on a clone so they never change the report
                    // pager's own QueryParams.
                    IHashObject hashParamsShowBill = hashParams.Clone();
					#region ShowBill
                    hashParamsShowBill["etypeid"] = hashData["etypeid"];
					// Worked case: a focused DataField containing "etypeid_" resolves to "name",
					// which gives an empty atypeid. The caption 收入类小计 gives "00003", 费用类小计 gives
					// "00004", and 利润 gives an empty value. Any other column passes its derived
					// field name.
					if ( GetBasicInfoDataField() == "name")
					{
						hashParamsShowBill["atypeid"] = "";
					}
					else
					{
						if (aType == "收入类小计")
						{
							hashParamsShowBill["atypeid"] = "00003";
						}
						else if (aType == "费用类小计")
						{
							hashParamsShowBill["atypeid"] = "00004";
						}
						else if (aType == "利润")
						{
							hashParamsShowBill["atypeid"] = "";
						}
						else
						{
							hashParamsShowBill["atypeid"] = GetBasicInfoDataField();
						}
					}
                    IHashObject hashInput = currForm.SaveData();
                    hashParamsShowBill["startdate"] = hashInput["startdate"];
                    hashParamsShowBill["enddate"] = hashInput["enddate"];
                    // condition and order are blanked so the detail report does not inherit this
                    // report's filter or sort.
                    hashParamsShowBill["condition"] = "";
                    hashParamsShowBill["order"] = "";
					#endregion

					ActionFormEvent actionEvent = new ActionFormEvent();
					PageAction showBill = ObjectFactory.Create<PageAction>(typeof(EmpIncQueryDetailBaseAction));
                    actionEvent.doExecuteMDI(showBill, hashParamsShowBill, this.Form);
				};
			});
		}


		//获取要明细的字段名
		public string GetBasicInfoDataField()
		{
            // A DataField containing "etypeid_" in any letter case returns "name". Otherwise, a
            // field without "payed" is passed to AppUtils.Right with its length minus one; for
            // example, "x12345" becomes Right("x12345", 5). Fields containing "payed" are returned
            // unchanged. A focused column is required.
            Column currColumn = this.Form.grid.FocusedColumn;
			string basicInfoDataField = currColumn.DataField;
			if (currColumn.DataField.ToLower().IndexOf("etypeid_") >= 0) //点职员下的小计
			{
				basicInfoDataField = "name";
			}
			else if (currColumn.DataField.ToLower().IndexOf("payed") < 0)
			{
				basicInfoDataField = AppUtils.Right(basicInfoDataField, basicInfoDataField.Length - 1);
			}
			return basicInfoDataField;
		}

		/// <summary>
		/// 定制报表
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doBillSet(object sender, EventArgs e)
		{
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillSetBaseAction));
			action.ExecuteModal();
			// dio runs only when the customisation dialog is confirmed.
			action.Form.Ok += new EventHandler<CancelEventArgs>(dio);
		}

		/// <summary>
		/// 帮助
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doHelp(object sender, EventArgs e)
		{
			MessageBox.Show("双击职员时，显示该职员的所有项目的明细单据！\t\n\n双击具体项目时，显示该职员的对应项目的明细单据！\n\n本系统显示的项目都是可以任意配置的！");
		}
		#endregion

		/// <summary>
		/// 设置显示备注
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipListTraveler traveler = new SetTipListTraveler();
			traveler.Set(sender, e);
		}

		/// <summary>
		/// 自定义过滤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doQueryCond(object sender, EventArgs e)
		{
			new FilterTravelerToAnother("employee").PtypeReplaceNoEntryCodeFilter(Form.grid, "etypeid", "", ObjectFactory.Create<PageAction>(typeof(EmpIncQueryBaseAction)));
		}

		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doOrder(object sender, EventArgs e)
		{
			PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(OrderByAction)); //显示排序窗口
			Form orderForm = pageAction.Form;
            // The dialog is preloaded with the orderCol and orderType stored on the form. The Ok
            // handler writes the user's choice back to them, so reopening the dialog shows the
            // last sort.
            IHashObject pageParams = new HashObject();
            pageParams["orderCol"] = this.Form.orderCol.Value;
            pageParams["orderType"] = this.Form.orderType.Value;
			pageAction.PageParams = pageParams;
			pageAction.ExecuteModal();

            IHashObject hashOkParams = new HashObject();
			orderForm.Ok += delegate(object send, CancelEventArgs eOk)
			{
				string orderCol = orderForm.PageParams.GetValue<string>("orderCol", string.Empty);
				string orderType = orderForm.PageParams.GetValue<string>("orderType", string.Empty);

				// The column "name" sorts on alias b and every other column on alias a. For
				// example, orderCol "total" with orderType "desc" gives " order by a.  [total]
				// desc".
				if (orderCol == "name")
				{
					hashOkParams["order"] = " order by b. ";
				}
				else
				{
					hashOkParams["order"] = " order by a. ";
				}

				hashOkParams["order"] = hashOkParams["order"] + " [" + orderCol + "]  " + orderType;

				this.Form.orderCol.Value = orderCol;
				this.Form.orderType.Value = orderType;
				// Refresh is given a new HashObject that holds only the order key.
				this.Form.grid.Pager.Refresh(hashOkParams);
			};
		}

		#region 客户小计分页
		//设置查询客户条数
		public void doGridPagerRefresh(object sender, EventArgs e)
		{
			PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputAction));
            action.PageParams["notre"] = 1;
			action.ExecuteModal();
			action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
			{
                IHashObject qinput = action.Form.SaveData();
                // Each date is cut to its first 10 characters for the label, so both must render
                // to at least 10 characters or Substring throws.
                this.Form.date.Text = qinput["startdate"].ToString().Substring(0, 10) + "至" + qinput["enddate"].ToString().Substring(0, 10);
				GridPagerRefresh.doGridPagerRefresh(qinput , null, null, this.Form.grid);
			});
		}
		//pgCustomer分页条PageIndex改变时触发
		public void doCustomerPageIndexChanged(object sender, EventArgs e)
		{
			// The sender must be the DataPager that raised the event; its new index is applied to
			// the grid under the bpageno key.
			new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "bpageno", this.Form.grid);
		}
		//pgCustomerSummaryPanel的Summary加载时触发
		public void doSummaryLoaded(object sender, EventArgs e)
		{
			new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, this.Form.pgCustomer);
		}
		/// <summary>
		/// 定制报表后重置分页并刷新
		/// </summary>
		/// <param name="senderRefresh"></param>
		/// <param name="eRefresh"></param>
		private void dio(object senderRefresh, CancelEventArgs eRefresh)
		{
			// Clears the sort and returns both pagers to their first page. The query keys hpage
			// and bpageno count from 1, while pgCustomer.PageIndex counts from 0. htotalpage is
			// zeroed before RefreshPage reloads.
			this.Form.grid.Pager.QueryParams["order"] = "";
			this.Form.grid.Pager.QueryParams["hpage"] = 1;
			this.Form.grid.Pager.QueryParams["bpageno"] = 1;
			this.Form.grid.Pager.QueryParams["htotalpage"] = 0;
			this.Form.pgCustomer.PageIndex = 0;
			this.Form.grid.Pager.RefreshPage();
		}
		#endregion

		#endregion

		#region Initialize

		public EmpIncQueryBaseAction(EmpIncQueryBaseForm form)
			: base(form)
		{
		}

		public EmpIncQueryBaseAction()
		{
		}

		protected override EmpIncQueryBaseForm CreateForm()
		{
            return GamlReader.LoadForm<EmpIncQueryBaseForm>("Account/EmpIncQueryBase.gaml");
		}
		#endregion
	}
}
