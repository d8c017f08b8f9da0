/*
 * Runs the cash, bank and account balance page. Initialize checks the opening-balance state, then
 * sets up the branch group selector, and the event handlers use the chosen branch or the selected
 * grid row to reload the grid or open other pages. ServerContext["ftag"] picks the mode and limit
 * codes sent to the chart and detail pages, so one class serves several kinds of account.
 * Initialize must find the Branch selector before ShowHistory or doConfirm run, because both of
 * them read it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaClient.Selector;

using Carpa.Collections;


namespace CarpaClient.Account
{
	public class CashBankAction : PageAction<CashBankForm, CarpaServer.Account.Proxy.CashBankServiceProxy>
	{
		/// <summary>
		/// Set from the page parameter ftag and read only in Initialize; every other check in this
		/// class reads ftag from ServerContext instead.
		/// </summary>
		private string cPub;
		private XWSelectorEdit Branch = null;

		/// <summary>
		/// Wraps the form's BranchGroup radio and tree selectors. It is set up once in Initialize,
		/// and only there.
		/// </summary>
		private CarpaClient.Selector.BCGroupControl _BCGroup;

		#region Action
		public override void Initialize()
		{

			base.Initialize();

			// The unboxing cast needs ServerContext to hold IniOver as a bool, or it throws here.
			bool IniOver = (bool)ServerContext["IniOver"];
			cPub = PageParams["ftag"].ToString();
			//期初账未开账不能查看资产负债表
			if (!IniOver && cPub == "C")
			{
				Galbenia.Windows.Common.MessageBox.Show("尚在期初，开账前不能查看！");
				Form.DoCancel();
			}
			// A cloned copy of the form data supplies ctypeid and cfullname, which the else branch
			// below uses as the fixed default branch.
			IHashObject param = Form.SaveData().Clone();
			string ctypeid = param.GetValue<string>("ctypeid");
			string cfullname = param.GetValue<string>("cfullname");

			_BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

			// Selector index 1 is also the one that the else branch below disables and presets.
			_BCGroup.TCControl_SetIsSelectLeaf(1, true);
			Branch = Form.FindControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");


			// Non-Jm operators start on branch "00001" and can pick only branches with selfhelp=0.
			// Jm operators get the radio and the tree selector locked to the branch taken from the
			// form data.
			if (!AppUtils.IsJmOperator)
			{
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
				CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
			}
			else
			{
				_BCGroup.RdoControl_SetIsEnabled(false);
				_BCGroup.RdoControl_SetSelectIndex(1);
				_BCGroup.TCControl_SetIsEnabled(1, false);
				_BCGroup.TCControl_SetDefaultValue(1, ctypeid);
				_BCGroup.TCControl_SetDefaultText(1, cfullname);

			}
			// For ftag "G" the radio group is hidden, so the user cannot switch branch kinds.
			if (ServerContext["ftag"].ToString() == "G")
			{
				_BCGroup.RdoControl_SetIsVisible(false);
			}
		}
		#endregion
		#region Event
		//历史余额查询
		internal void ShowHistory(object sender, EventArgs e)
		{
			// A branch counts as chosen only when its text and its value are both non-empty.
			// Otherwise focus goes back to the selector and no query runs.
			if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
			{
				Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再查询！");
				Branch.Focus();
				return;
			}
			MonthListAction action = new MonthListAction();

			action.PageParams["ctypeid"] = Branch.Value.ToString();
			action.ExecuteModal();
			// The Ok handler builds a new query from the month list's hidden period field and the
			// Branch value and text read at Ok time, then reloads the grid with that query. For
			// example, period "2" and branch "00001" refresh the grid with szPeriod "2" and
			// ctypeid "00001".
			action.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
			{
				IHashObject param = new HashObject();
				param["szPeriod"] = ((EditControl)action.Form.GetControl<HiddenField>("period")).Value.ToString();
				param["ctypeid"] = Branch.Value.ToString();
				param["cfullname"] = Branch.Text.ToString();
				Form.CashBankGrid.Pager.Refresh(param);
			};
		}
		internal void CompareMonth(object sender, EventArgs e)
		{
			// With no rows there is no selected row to read, so the handler leaves at once.
			if (Form.CashBankGrid.RecordCount == 0)
				return;

			IHashObject rowdata = Form.CashBankGrid.SelectedRowData;
			// The callback acts only on result codes -1, -3 and 0. Any other code shows nothing
			// and opens nothing.
			Service.CheckGetData("A", rowdata["atypeid"].ToString(), delegate(int result)
			{
				switch (result)
				{
					case -1:
						//失败
						Galbenia.Windows.Common.MessageBox.Show("没有符合条件的数据！");
						break;
					case -3:
						//失败
						Galbenia.Windows.Common.MessageBox.Show("访问数据库失败！");
						break;
					case 0:
						//成功
						string szLimitType = "";
						// Maps ftag to a limit code; for example, "E" gives "_FYZC_DY". An ftag
						// outside B, E, Z, O and G leaves szLimitType empty, and the chart still
						// opens.
						switch (ServerContext["ftag"].ToString())
						{
							//现金银行
							case "B":
								szLimitType = "_XJYXCX_DY";
								break;
							//费用
							case "E":
								szLimitType = "_FYZC_DY";
								break;
							//收益
							case "Z":
								szLimitType = "_SYB_DY";
								break;
							case "O":
								szLimitType = "_QTSRCX_DY";
								break;
							case "G":
								szLimitType = "_GDZCCX_DY";
								break;

						}
						// The chart gets the account id, branch and name from the selected row,
						// the fixed publib "A", empty ids for the other types, and ifjs 0.
						PageAction action = new GetDrawBarAction();
						action.PageParams.Add("cPublib", "A");
						action.PageParams.Add("AtypeId", rowdata["atypeid"].ToString());
						action.PageParams.Add("PtypeId", "");
						action.PageParams.Add("BtypeId", "");
						action.PageParams.Add("EtypeId", "");
						action.PageParams.Add("KtypeId", "");
						action.PageParams.Add("BranchId", rowdata["branchid"].ToString());
						action.PageParams.Add("TypeName", rowdata["fullname"].ToString());
						action.PageParams.Add("ifjs", 0);
						action.PageParams.Add("LimitType", szLimitType);
						action.ExecuteModal();
						break;
				}
			});
		}
		internal void Detail(object sender, EventArgs e)
		{
			if (Form.CashBankGrid.RecordCount < 1) return;

			IHashObject param = new HashObject();
			param.Add("szAtypeId", Form.CashBankGrid.SelectedRowData["atypeid"].ToString());

			// For every ftag except "E", a row with child accounts (sonnum other than "0") has no
			// detail page. For "E" such a row still opens, after the summary warning below.
			if (ServerContext["ftag"].ToString() != "E")
			{
				if (Form.CashBankGrid.SelectedRowData["sonnum"].ToString() != "0")
				{
					Galbenia.Windows.Common.MessageBox.Show("无当前条目明细信息！");
					return;
				}
			}
			// An empty account id and three fixed account ids each show their own message and open
			// no detail page.
			if (param["szAtypeId"].ToString() == "")
			{
				Galbenia.Windows.Common.MessageBox.Show("无当前条目明细信息！");
			}
			else if (param["szAtypeId"].ToString() == "0000500002")
			{
				Galbenia.Windows.Common.MessageBox.Show("利润科目没有明细账！");
			}
			else if (param["szAtypeId"].ToString() == "0000200001")
			{
				Galbenia.Windows.Common.MessageBox.Show("此科目只能和单位的应付结合查询！");
			}
			else if (param["szAtypeId"].ToString() == "0000100005")
			{
				Galbenia.Windows.Common.MessageBox.Show("此科目只能和单位的应收结合查询！");
			}
			else
			{
				string szMode;
				switch (ServerContext["ftag"].ToString())
				{
					//现金银行
					case "B":
						szMode = "XJYH";
						break;
					//费用
					case "E":
						szMode = "FYZC";
						break;
					case "O":
						szMode = "QTSR";
						break;
					case "G":
						szMode = "GDZC";
						break;
					case "Z":
						szMode = "JYQKB";
						break;
					case "C":
						szMode = "ZCFZB";
						break;
					// An ftag that has no mode code ends the handler silently.
					default: return;

				}
				//费用帐新版本打开本明细账的全部明细帐（开始明细）
				if (ServerContext["ftag"].ToString() == "E" && Form.CashBankGrid.SelectedRowData["sonnum"].ToString() != "0")
				{
					Galbenia.Windows.Common.MessageBox.Show("本明细显示的是合计帐本，请注意！");
				}

				PageAction action = new CashBankAccountDetailAction();
				IHashObject rowData = Form.CashBankGrid.SelectedRowData;
				if (rowData == null) return;
				// The detail page gets the pager's last query parameters with szMode and atypeid
				// added. For example, ftag "B" and row atypeid "0000300001" send szMode "XJYH"
				// with that atypeid.
				IHashObject qryForm = Form.CashBankGrid.Pager.QueryParams;
				qryForm["szMode"] = szMode;
				qryForm["atypeid"] = rowData["atypeid"];
				action.PageParams = qryForm;
				action.ExecuteMDI();
			}
		}
		internal void doConfirm(object sender, EventArgs e)
		{
			if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
			{
				Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再查询！");
				Branch.Focus();
				return;
			}
			// Needs the same branch check as ShowHistory, then sends the whole cloned form data as
			// the grid query.
			IHashObject param = Form.SaveData().Clone();

			Form.CashBankGrid.Pager.Refresh(param);
		}
		#endregion
		#region Gaml
		public CashBankAction(CashBankForm form)
			: base(form)
		{
		}
		public CashBankAction()
		{
		}
		protected override CashBankForm CreateForm()
		{
			return GamlReader.LoadForm<CashBankForm>("Account/CashBank.gaml");
		}
		#endregion
	}
}
