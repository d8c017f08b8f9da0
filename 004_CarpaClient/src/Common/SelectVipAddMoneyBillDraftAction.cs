/*
 * Runs a dialog for picking a draft of an account bill, with bill type 181 by default. Initialize
 * sets branch visibility and the currency field from page parameters, and doLoaded fills the
 * branch from ServerContext. doQuery requires both dates, builds the query, stores its audit state
 * in IfAudit and refreshes the grid. doConfirm runs three permission checks based on IfAudit, the
 * row's checke value and the current user. If any check fails it opens the bill through
 * doShowBill; otherwise it returns the bill id, bill type and audit state and closes with OK.
 * doShowBill opens the bill page modally and refreshes or closes this dialog when that page closes
 * or confirms.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
	/// <summary>
	/// Action:处理选择帐款草稿逻辑.
	/// <para>文件名	: SelectVipAddMoneyBillDraftAction.cs</para>
	/// </summary>
	public class SelectVipAddMoneyBillDraftAction : PageAction<SelectVipAddMoneyBillDraftForm, CarpaServer.Common.Proxy.SelectVipAddMoneyBillDraftServiceProxy>
	{
		/// <summary>
		/// 返回行数据
		/// </summary>
		public IHashObject ReturnRowData { get; set; }
		/// <summary>
		/// 初始化调用
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			Form.stype.IsVisible = SysData.IfSType;

			// cidnotexist equal to 1 hides the currency field, otherwise cidisreadonly equal to 1
			// locks it; in every case its value and text come from cid and fullname.
			if (PageParams.GetValue("cidnotexist", "0") == "1")
				Form.Currency.IsVisible = false;
			else if (PageParams.GetValue<string>("cidisreadonly") == "1")
			{
				Form.Currency.IsReadOnly = true;
			}
			Form.Currency.Value = PageParams.GetValue<string>("cid");
			Form.Currency.Text = PageParams.GetValue<string>("fullname");
		}
		/// <summary>
		/// 加载时初始化单据状态
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doLoaded(object sender, EventArgs e)
		{
			string sfullName = ServerContext["sfullname"].ToString();
			Form.stype.Value = ServerContext["stypeid"];
			Form.stype.Text = sfullName;
		}

		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doQuery(object sender, EventArgs e)
		{
			HashObject dateVal = new HashObject();
			IHashObject qryParams = new HashObject();
			dateVal["startDate"] = DateUtils.DateToStr(Form.startDate.Value);
			dateVal["endDate"] = DateUtils.DateToStr(Form.endDate.Value);
			// The start date is checked first, so when both dates are empty only the start-date
			// alert appears and no query runs.
			if(dateVal["startDate"]==null)
				UIUtils.CheckAlert(true, "请输入开始时间！");
			else if(dateVal["endDate"]==null)
				UIUtils.CheckAlert(true, "请输入结束时间！");
			else
			{
				// The department and branch ids come from a clone of the saved form data rather
				// than directly from the controls.
				IHashObject row = Form.SaveData().Clone();
				qryParams["startdate"] = DateUtils.DateToStr(Form.startDate.Value)==null?"":DateUtils.DateToStr(Form.startDate.Value);
				qryParams["enddate"] = DateUtils.DateToStr(Form.endDate.Value)==null?"":DateUtils.DateToStr(Form.endDate.Value);
				qryParams["billcode"] = Form.billcode.Value;//单据号码
				qryParams["btypeid"] = Form.Denominated.Value;//币种ID
				qryParams["etypeid"] = Form.etypeFullName.Value;//制单人
				qryParams["ifaudit"] = Form.auditState.Value;//状态
				qryParams["dtypeid"] = row.GetValue<string>("dtypeid");//部门ID
				qryParams["stypeid"] = row.GetValue<string>("stypeid");//机构ID
				qryParams["strcurrencyid"] = Form.Currency.Value;//Cid  2008.05.27

				// IfAudit keeps the audit state of the last query, not the current dropdown;
				// doConfirm and doShowBill depend on it, and it is 2 before any query.
				IfAudit = qryParams.GetValue<int>("ifaudit");
				Form.grid.Pager.Refresh(qryParams);
			}
		}
		/// <summary>
		/// 额外单据类型
		/// </summary>
		private bool ExtShowBill
		{
			// True when AppUtils.CheckExists finds 181 in the ExtBillType value from
			// ServerContext.
			get
			{
				//181  C450VipAddMoney  C1520  新业务 客户储备
				return AppUtils.CheckExists("181",ServerContext["ExtBillType"].ToString());
			}
		}
		/// <summary>
		/// 确认
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doConfirm(object sender, EventArgs e)
		{
			SelectVipAddMoneyBillDraftForm form = this.Form;
			DataGrid dataGrid = form.GetControl<DataGrid>("grid");
			IHashObject drawData = dataGrid.SelectedRowData;
			if (drawData == null) return;

			// Defaults to 181 and is replaced only by a non-empty billType parameter; int.Parse
			// below throws if the value is not numeric.
			string billtype="181";
			if(PageParams.ContainsKey("billType")&&string.IsNullOrEmpty(PageParams.GetValue<string>("billType",""))==false)
			{
				billtype= PageParams.GetValue<string>("billType","");
			}
			
			//false 不允许进入单据页面
			bool bl = true;

			// First check, for states 2 and 1: a draft made by another user, with
			// LIMIT_DRAFTREADONLY_BILLPASS set, needs both LIMIT_DRAFTREADONLY and the draft edit
			// limit for the bill type.
			if(IfAudit==2||IfAudit==1)
				if(drawData["checke"].ToString()!=UserInfo.UserID&&Limit.LIMIT_DRAFTREADONLY_BILLPASS)
					bl = Limit.LIMIT_DRAFTREADONLY && ClientBillUtils.GetDraftEditLimit(int.Parse(billtype));
			if(bl==false)
			{
				// The sender and args are placeholders, since doShowBill uses neither; the bill is
				// shown instead of being returned to the caller.
				doShowBill(new Button(),null);
				return;
			}

			bl = true;
			// Second check, for states 2 and -1, applies to the user's own drafts and uses
			// LIMIT_MYSELF_DRAFTREADONLY.
			if(IfAudit==2||IfAudit==-1)
				if(drawData["checke"].ToString()==UserInfo.UserID)
					bl = Limit.LIMIT_MYSELF_DRAFTREADONLY && ClientBillUtils.GetDraftEditLimit(int.Parse(billtype));
			if(bl==false)
			{
				doShowBill(new Button(),null);
				return;
			}
			
			bl = true;
			// Third check, for states 2 and -1, on other users' drafts. For example, with IfAudit
			// -1 and a row made by someone else, the first two checks are skipped and only this
			// one applies.
			if(IfAudit==2||IfAudit==-1)
				if(drawData["checke"].ToString()!=UserInfo.UserID)
					bl = Limit.LIMIT_DRAFTREADONLY && ClientBillUtils.GetDraftEditLimit(int.Parse(billtype));
			if(bl==false)
			{
				// There is no return here, but the else chain ends afterwards, so the effect
				// matches the other failure branches.
				doShowBill(new Button(),null);
			}
			else if (!ClientBillUtils.GetDraftEditLimit(int.Parse(billtype)))
			{
				doShowBill(new Button(),null);
				return;
			}
			else
			{
				// Only billnumberid, billtype and ifaudit are returned to the caller through
				// ReturnRowData.
				HashObject returnRowData = new HashObject();
				returnRowData.Add("billnumberid", drawData["billnumberid"]);
				returnRowData.Add("billtype", billtype);
				returnRowData.Add("ifaudit",IfAudit);
				this.ReturnRowData = returnRowData;
				form.DoOk();
			}
		}
		/// <summary>
		/// 显示单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowBill(object sender, EventArgs e)
		{
			// Read as an int with 181 as the default, matching the default bill type used in
			// doConfirm.
			int BillType = this.PageParams.GetValue<int>("billType", 181);

			DataGrid dataGrid = Form.grid;
			IHashObject drawData = dataGrid.SelectedRowData;
			if (drawData == null) return;

			IHashObject billurl = CommonUtils.doReturnVchUrl(BillType);
			// An empty url stops the method with an alert before any page is opened.
			if (billurl["url"].ToString() == "")
			{
				UIUtils.CheckAlert(true, "没有找到单据链接地址！");
				return;
			}

			string IsAllowPass = string.Empty;
			//能进来的都是拥有审核权限的 1为允许审核
			if(IfAudit==0||IfAudit==-1)
				IsAllowPass="0";
			else
				IsAllowPass="1";

			HashObject hasParams = new HashObject();
			hasParams.Add("BillnumberId", drawData["billnumberid"]);
			hasParams.Add("showsourcebill", "1");//查看来源单据
			hasParams.Add("ismodalform", "1");//查看来源单据
			hasParams.Add("allowPass", IsAllowPass);
			// Only state 0 also passes ShowAudit and ifaudit set to 0.
			if(IfAudit==0)
			{
				hasParams.Add("ShowAudit", 0);
				hasParams.Add("ifaudit", 0);
			}
			
			// Width and height come from the same lookup result that supplied the url.
			Form form = PageManager.ShowModal(billurl["url"].ToString(), hasParams, billurl.GetValue<double>("width"), billurl.GetValue<double>("height"));

			//标志是否从查看替页进入  的参数初始化
			form.FormParams.Add("ifClose", true);

			// Printing and export are switched off on every control whose type is exactly
			// XWPrintButton; subclasses are not matched by this comparison.
			foreach (IControl control in form.Controls)
			{
				if (control.GetType() == typeof(XWPrintButton))
				{
					ReportAction rptAction = ((XWPrintButton)control).Action as ReportAction;
					rptAction.AllowPrint = false;
					rptAction.AllowExport = false;
				}
			}
			// Closing the bill page always refreshes this grid. On OK, the child's FormParams
			// decide: draftselectclose equal to 1 closes this dialog, otherwise needrefresh equal
			// to 1 refreshes the grid.
			form.Closed += (sender_, e_) => Form.grid.Pager.Refresh();
			form.Ok += (sender_, e_) =>
			{
				string closePage = form.FormParams.GetValue<string>("draftselectclose");
				string refresh = form.FormParams.GetValue<string>("needrefresh");
				if (closePage == "1")
					Form.Close();
				else if (refresh == "1")
					Form.grid.Pager.Refresh();
			};
		}

		/// <summary>
		/// 状态变量
		/// </summary>
		int IfAudit = 2;

		public SelectVipAddMoneyBillDraftAction(SelectVipAddMoneyBillDraftForm form)
			: base(form)
		{
		}

		public SelectVipAddMoneyBillDraftAction()
			: base()
		{
		}

		protected override SelectVipAddMoneyBillDraftForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectVipAddMoneyBillDraftForm>("Common/SelectVipAddMoneyBillDraft.gaml");
		}
	}
}
