/*
 * Shows a paged auxiliary-account detail report: a tree on the left lists accounts or items, and a
 * grid on the right shows ledger rows for the selected tree node. Initialize sizes the layout,
 * fills the header labels from the page parameters, builds the grid's amount columns for the
 * chosen currency and sets the flag mode. Tree selection, grid refresh and general-ledger
 * drill-down all read and write the shared ServerContext "pageparams" dictionary in place, so
 * values set by one handler are seen by the next. The flag field picks whether the tree holds
 * accounts (0) or items (1), and doChange flips it and reloads the tree. Double-click and the
 * voucher button open the selected row's voucher read-only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Proxy = CarpaServer.Account.Proxy;

using CarpaClient;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Account
{
	/// <summary>
	/// Pager action that binds the auxiliary detailed report form to its service proxy; Form and
	/// Service come from the base class.
	/// </summary>
	public class AuxiliaryAccountDetailedReportAction : ReportBasePager<AuxiliaryAccountDetailedReportForm, Proxy.AuxiliaryAccountDetailedReportServiceProxy>
	{
		#region AtCommand constructors
		public AuxiliaryAccountDetailedReportAction(AuxiliaryAccountDetailedReportForm form) : base(form)
		{
		}
		
		/// <summary>
		/// Parameterless constructor; the form is then built through CreateForm.
		/// </summary>
		public AuxiliaryAccountDetailedReportAction()
		{
		}		
		#endregion
		
		/// <summary>
		/// Loads the form layout from its GAML file instead of constructing controls in code.
		/// </summary>
		protected override AuxiliaryAccountDetailedReportForm CreateForm()
		{
			return GamlReader.LoadForm<AuxiliaryAccountDetailedReportForm>("Account/AuxiliaryAccountDetailedReport.gaml");
		}
		
		/// <summary>
		/// Base initialization must run first so Form, PageParams and Service are ready before the
		/// sizing and binding below.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// Sizes are fixed offsets from the host size; for a 1280x800 host the tree is 550
			// high, the grid is 530 high and 1040 wide, and the tree gets 1280-1040-20 = 220 wide,
			// so the tree width is always 220 whatever the host width.
			Form.tree.Height = UIUtils.ApplicationHostSize.Height  - 250;
			Form.grid.Height = UIUtils.ApplicationHostSize.Height  - 270;
			Form.grid.Width = UIUtils.ApplicationHostSize.Width - 240;
			Form.tree.Width = UIUtils.ApplicationHostSize.Width - Form.grid.Width - 20;
			Form.tree.Columns[1].Width = DataGridLength.SizeToCells;
			Form.tree.NeedResponseMouseWheelEvent = false;
			Form.aacategoryname.Text = this.PageParams.GetValue<string>("aacategoryfullname","");
			
			// Both period labels take the form "<fyear>年第<period>期", with empty text for any
			// missing parameter.
			Form.lblStartDate.Text = this.PageParams.GetValue("fyear","")+"年第"+ this.PageParams.GetValue("fperiodstart","")+"期";
			Form.lblEndDate.Text = this.PageParams.GetValue("fyear","")+"年第"+ this.PageParams.GetValue("fperiodend","")+"期";
			Form.lbStype.Text = this.PageParams.GetValue("sfullname","");			
			// Cid chooses the currency label: a positive id is looked up through the service, -1
			// shows all currencies, 0 shows the combined base currency, and any other negative
			// value leaves the label as loaded.
			int cidNow = this.PageParams.GetValue("Cid",0);
			Form.lbStype.IsVisible   = SysData.IfSType;
			if(cidNow > 0){
			   Form.lbCname.Text=   Service.Getcurrency(cidNow);
			}
			if(cidNow == -1){
			   Form.lbCname.Text = "所有币种";
			}
			if(cidNow == 0){
			   Form.lbCname.Text = "综合本位币";
			}
			// Columns are built before flag is read, so BindData does not depend on the mode.
			BindData();
			flag = this.PageParams.GetValue<int>("flag");
			// In mode 0 the item label is hidden and the code and name columns are captioned as
			// account columns; in mode 1 the account label is hidden and they are captioned as
			// item columns.
			if(flag == 0){
				Form.accountname.IsVisible = false;
				Form.grid.FindColumn("atypeusercode").Caption = "科目编号";
				Form.grid.FindColumn("atypeid").Caption = "科目编号";
			    Form.grid.FindColumn("atypename").Caption = "科目名称";
			}else{
				Form.aacategorypro.IsVisible = false;
				Form.grid.FindColumn("atypeusercode").Caption = "项目编号";
				Form.grid.FindColumn("atypeid").Caption = "项目编号";
			    Form.grid.FindColumn("atypename").Caption = "项目名称";
			}
			
		}
		
		/// <summary>
		/// Export and print are allowed only when the detail-ledger export or print permission is
		/// set.
		/// </summary>
		public override bool ExportLimit() {
			return Limit.LIMIT_CHECK_DETAIL_LEDGER_EXPORT;
		}
		
		public override bool PrintLimit() {
			return Limit.LIMIT_CHECK_DETAIL_LEDGER_PRINT;
		}
		
		#region doTreeChange
		public void doTreeChange(Object sender,EventArgs e)
		{
			// Without a selected tree row nothing changes, including the grid.
			if(Form.tree.SelectedRowData == null)return;
			
			IHashObject row = Form.tree.SelectedRowData;
			if (flag == 0)
				Form.aacategorypro.Text = row["fullname"].ToString()+" "+row["usercode"].ToString();
		    else
				Form.accountname.Text = row["fullname"].ToString();
			// The shared pageparams dictionary is edited in place, so the typeid or atypeid1
			// written here stays for later grid refreshes and doGeneral.
			IHashObject pageParams=(IHashObject)ServerContext["pageparams"];
			if (flag == 0) {
				pageParams["typeid"] = row["typeid"];
				pageParams["flag"] = 0;
			}else{
				pageParams["atypeid1"] = row["typeid"];
				pageParams["flag"] = 1;
			}
			
			// The grid is filled asynchronously in the callback, so its contents may change after
			// this handler returns.
			Service.GetGridData(pageParams, delegate(IList list) { Form.grid.DataSource=list; });
			  
		}
		#endregion
		
		#region doGridPagerRefresh
		public void doGridPagerRefresh(Object sender,EventArgs e)
		{   
			// Opens the condition-entry dialog modally; the marker notre is set to 1 before it
			// runs.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountDetailedInputAction));
			action.PageParams["notre"] = 1;
			action.ExecuteModal();
			
			//在条件录入窗口点击确定时，设置当前数据过滤条件，刷新数据，使当前窗口与录入窗口设置的条件一致
			action.Form.Ok+=delegate(Object sender2,CancelEventArgs e2)
			{
				IHashObject pageParams = action.Form.SaveData(false, true).Clone(true);
				// leveal is forced to 9 before the form reloads with the new conditions, the same
				// value doGeneral passes on.
				pageParams["leveal"]  = 9;

				Form.Refresh(Form.Url,pageParams);
			};
		}
		#endregion

		#region doGridRefresh
		public void doGridRefresh(Object sender,EventArgs e)
		{
			// Like doTreeChange, this writes typeid or atypeid1 according to the mode.
			if(Form.tree.SelectedRowData == null)return;
			IHashObject row = Form.tree.SelectedRowData;
			
			IHashObject pageParams=(IHashObject)ServerContext["pageparams"];
			if (flag == 0)
				pageParams["typeid"] = row["typeid"];
			else
				pageParams["atypeid1"] = row["typeid"];
			Service.GetGridData(pageParams, delegate(IList list) { Form.grid.DataSource=list; });
		}
		#endregion

		#region BindData
		/// <summary>
		/// Picks the column layout from Cid and the server's sysrow value. Examples: Cid -1 with
		/// sysrow 0 gives per-currency columns only; Cid 3 with sysrow 1 gives the single-currency
		/// columns only; Cid -1 with sysrow 1 runs both branches, and the second clears the grid
		/// and leaves the single-currency layout.
		/// </summary>
		void BindData()
		{
			IHashObject params2 = PageParams;
			int cid = params2.GetValue<int>("Cid");
			int sysRow = (int)ServerContext["sysrow"];
			
			if(cid == -1 || (sysRow == 0 && cid >0)){   //表头添加
				Form.grid.Clear();
			    AddCol();			   
			}
			if(cid == 0 || sysRow == 1){   //原币添加
				Form.grid.Clear();
				CreatedefaulCol();
			}
			
			// The general-ledger button is hidden unless that permission is granted.
			if (!Limit.LIMIT_CHECK_GENERAL_LEDGER)
			    Form.btnGeneral.IsVisible = false;
		}
		#endregion

		#region 汇总方法
		//表头添加
		void AddCol()
		{
			// Each entry of the server's currency map becomes one sub-column under debit, credit
			// and balance: the key is the caption and the lowercased value is the field suffix, so
			// an entry with value "USD" binds debitusd, creditusd and balanceusd.
			IHashObject row = (IHashObject)ServerContext["currency"];
		  
			Column firstColumn = new Column();
			firstColumn.Caption = "借方";
			Column secondColumn = new Column();
			secondColumn.Caption = "贷方";
		   
		    // The balance group starts with the direction text column bound to balancefdc, before
		    // the per-currency amounts.
		    Column lastColumn = new Column();
			lastColumn.Caption = "余额";
		    TextColumn lastLastColumn = new TextColumn();
		    lastLastColumn.Caption = "方向";
		    lastLastColumn.DataField = "balancefdc";
		    lastColumn.Children.Add(lastLastColumn);
		   
		   
		    foreach(KeyValuePair<string,Object> info in row){
				string currencyname = info.Key.ToString();
				string currencyid = info.Value.ToString().ToLower();
				
				XWNumberColumn first = new XWNumberColumn();
			    first.TypeName = "total";
				first.Caption = currencyname;
				first.DataField = "debit"+ currencyid;
				first.DisplayEmptyForZero = true;
				firstColumn.Children.Add(first);
				
				XWNumberColumn second = new XWNumberColumn();
			    second.Caption = currencyname;
			    second.TypeName = "total";
				second.DataField = "credit"+ currencyid;
				second.DisplayEmptyForZero = true;
				secondColumn.Children.Add(second);
				
				XWNumberColumn last = new XWNumberColumn();
			    last.Caption = currencyname;
			    last.TypeName = "total";
				last.DataField = "balance"+ currencyid;
				last.DisplayEmptyForZero = true;
				lastColumn.Children.Add(last);
			   
			}
			
			// After the currency loop, each group gets a final base-currency column bound to the
			// unsuffixed debit, credit or balance field, and only then is the group added to the
			// grid.
			XWNumberColumn firstLast = new XWNumberColumn();
			firstLast.Caption = "本位币";
			firstLast.DataField = "debit";
			firstLast.TypeName = "total";
			firstLast.DisplayEmptyForZero = true;
			firstColumn.Children.Add(firstLast);
			
			Form.grid.Columns.Add(firstColumn);
			
			XWNumberColumn secondLast = new XWNumberColumn();
		    secondLast.Caption = "本位币";
		    secondLast.TypeName = "total";
			secondLast.DataField = "credit";
			secondLast.DisplayEmptyForZero = true;
			secondColumn.Children.Add(secondLast);
			Form.grid.Columns.Add(secondColumn);
		   
		    XWNumberColumn lastLast = new XWNumberColumn();
		    lastLast.Caption = "本位币";
		    lastLast.TypeName = "total";
			lastLast.DataField = "balance";
			lastLast.DisplayEmptyForZero = true;
			lastColumn.Children.Add(lastLast);
			Form.grid.Columns.Add(lastColumn);
		}
		
		
		//原币添加
		void CreatedefaulCol()
		{
			// Single-currency layout: flat debit and credit columns, plus a balance group holding
			// the direction and the amount.
			XWNumberColumn first = new XWNumberColumn();
			first.Caption = "借方";
		    first.TypeName = "total";
			first.DataField = "debit";
			first.DisplayEmptyForZero = true;
			Form.grid.Columns.Add(first);
			
			XWNumberColumn second = new XWNumberColumn();
		    second.Caption = "贷方";
		    second.TypeName = "total";
			second.DataField = "credit";
			second.DisplayEmptyForZero = true;
			Form.grid.Columns.Add(second);
			
			Column last = new Column();
			last.Caption = "余额";
			TextColumn textColumn = new TextColumn(); 
			textColumn.Caption = "方向";
		    textColumn.DataField = "balancefdc";
		    last.Children.Add(textColumn);
		    
		    XWNumberColumn lastLast = new XWNumberColumn();
			lastLast.Caption = "金额";
		    lastLast.TypeName = "total";
			lastLast.DataField = "balance";
			lastLast.DisplayEmptyForZero = true;
			last.Children.Add(lastLast);
			Form.grid.Columns.Add(last);
		}
		#endregion
        
		#region 双击凭证单行和凭证信息之操作
		public void doRowDouble(Object sender,EventArgs e)
		{
			// A missing selection stops the handler through CheckError with a prompt to pick a
			// row.
			IHashObject hash = Form.grid.SelectedRowData;
			UIUtils.CheckError(hash == null,"请选择数据行！");
			
			// 双击汇总行不弹出凭证  
			if(string.IsNullOrEmpty(hash.GetValue("vg",string.Empty)) || hash.GetValue("summary",string.Empty).Equals("期初余额") || hash.GetValue("summary",string.Empty).Equals("本期合计")  || hash.GetValue("summary",string.Empty).Equals("本年累计"))	
				return;	
			//权限控制-不能查看他人制单
			UIUtils.CheckError(UserInfo.UserID != "00001" && Limit.LIMIT_AC_VIEWOWNVOUCHERBILL && (hash.GetValue("etypeid","") != UserInfo.UserID), "不能查看其他操作员制单的会计凭证！");
			// The voucher opens read-only with its source bill shown; NewVoucherShow picks between
			// the 1024x600 voucher window and the 980x600 GAML page.
			HashObject pageParams = new HashObject();
			pageParams.Add("BillnumberId",hash["billnumberid"]);
			pageParams.Add("showsourcebill","1");
			pageParams.Add("isquerymodify", "-1");
			pageParams.Add("queryauditatype", 1);
			pageParams.Add("IsReadOnly", 1);
			if(SysData.NewVoucherShow){
			    CarpaClient.AC.SpecialtyUIVoucherBill f = new CarpaClient.AC.SpecialtyUIVoucherBill();
			    f.PageParams = pageParams;
			    f.Width = 1024;
			    f.Height = 600;
				f.ShowModal();
			}else
			    PageManager.ShowModal("~/AC/VoucherBill.gaml", pageParams,980,600);
		}
		#endregion

		#region doGeneral
		/// <summary>
		/// Drills from a grid row into the general report for that row's single period, carrying
		/// over every current filter.
		/// </summary>
		public void doGeneral(Object sender,EventArgs e)
		{
			IHashObject pageParams=new HashObject();
			
			IHashObject hash = Form.grid.SelectedRowData;
			UIUtils.CheckError(hash == null, "请选择数据行！");
			string atypeid = hash.GetValue<string>("atypeid");
			// Rows whose atypeid is X, Y or Z are refused with a message asking not to pick a
			// total row.
			if(atypeid.Equals("X") || atypeid.Equals("Y") || atypeid.Equals("Z"))
				UIUtils.CheckError(true, "请勿选择合计行！");

			IHashObject parameters =(IHashObject)ServerContext["pageparams"];
			// The shared parameters are copied into a new dictionary so the overrides below do not
			// change the pageparams this report keeps using.
			parameters.CopyTo(pageParams);
			// Start and end period are both set to the row's fperiod, narrowing the drill-down to
			// that one period.
			pageParams["fperiodstart"] = hash.GetValue<string>("fperiod");
			pageParams["fperiodend"] = hash.GetValue<string>("fperiod");
			if (flag == 0) {
				// In mode 0 the account id is looked up from stypeid, the current atypeid and the
				// row's typeusercode, and the tree's typeid becomes the item id; in mode 1 the
				// atypeid1 written by the tree becomes the account id and the item id is looked up
				// from the row's code.
				pageParams["atypeid"] = Service.GetAtypeId(parameters["stypeid"].ToString(), parameters["atypeid"].ToString(), hash.GetValue<string>("typeusercode"));
				pageParams["aacategoryprotypeid"] = parameters["typeid"];
				pageParams["flag"] = 0;
			}else{
				pageParams["atypeid"] = pageParams["atypeid1"];
				pageParams["aacategoryprotypeid"] = Service.GetAssistId(parameters["aacategorytypeid"].ToString(), hash.GetValue<string>("typeusercode"));
				pageParams["flag"] = 1;
			}
			pageParams["leveal"]  = 9;

			PageAction action =ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountRepotAction));
			action.PageParams = pageParams;
			action.ExecuteMDI();
			
		}
		#endregion
		
		#region doVoucher
		/// <summary>
		/// Same checks as the double-click, but a non-voucher row reports an error here instead of
		/// being silently ignored.
		/// </summary>
		public void doVoucher(Object sender,EventArgs e)
		{
			IHashObject hash = Form.grid.SelectedRowData;
			UIUtils.CheckError(hash == null,"请选择数据行！");
			
			//如果是期初行，不允许查看凭证
			
			if(!string.IsNullOrEmpty(hash.GetValue("vg",string.Empty)) && !hash.GetValue<string>("summary").Equals("期初余额") && !hash.GetValue<string>("summary").Equals("本期合计")  && !hash.GetValue<string>("summary").Equals("本年累计")){
				//权限控制-不能查看他人制单
				UIUtils.CheckError(UserInfo.UserID != "00001" && Limit.LIMIT_AC_VIEWOWNVOUCHERBILL && (hash.GetValue("etypeid","") != UserInfo.UserID), "不能查看其他操作员制单的会计凭证！");
				HashObject pageParams = new HashObject();
				pageParams.Add("BillnumberId",hash["billnumberid"]);
				pageParams.Add("showsourcebill","1");
				pageParams.Add("isquerymodify", "-1");
				pageParams.Add("queryauditatype", 1);
				pageParams.Add("IsReadOnly", 1);
			if(SysData.NewVoucherShow){
			    CarpaClient.AC.SpecialtyUIVoucherBill f = new CarpaClient.AC.SpecialtyUIVoucherBill();
			    f.PageParams = pageParams;
			    f.Width = 1024;
			    f.Height = 600;
				f.ShowModal();
			}else
			    PageManager.ShowModal("~/AC/VoucherBill.gaml", pageParams,980,600);
			}else 
				UIUtils.CheckError(true,"请选择凭证！");
			
		}
		#endregion
		
		#region doChange
		/// <summary>
		/// Report mode: 0 means the tree lists accounts, 1 means it lists items. It is read in
		/// Initialize, toggled by doChange, and decides whether tree handlers write typeid or
		/// atypeid1.
		/// </summary>
		private int flag = 0;		
		/// <summary>
		/// Flips the mode, swaps which header label is visible, renames the code and name columns,
		/// then reloads the tree for the current operator.
		/// </summary>
		public void doChange(Object sender,EventArgs e)
		{
			if(flag == 0){
				flag = 1;
				Form.aacategorypro.IsVisible = false;
				Form.accountname.IsVisible = true;
			
				Form.grid.FindColumn("atypeusercode").Caption = "项目编号";
				Form.grid.FindColumn("atypename").Caption = "项目名称";
			  
				PageParams["flag"]= flag;
				PageParams["chvOperatorID"]=UserInfo.UserID;
				// Once the tree data arrives, the first row is selected when there is one; an
				// empty list clears the grid, otherwise the account label takes the selected row's
				// fullname.
				Service.AccontListHelper(PageParams, delegate(IList hash)
				{
					Form.tree.DataSource = hash;
					if (hash.Count > 0)
						Form.tree.SelectedRowIndex = 0;
					if (Form.tree.SelectedRowData == null){
						Form.grid.DataSource = null;
				    }else{
						IHashObject row = Form.tree.SelectedRowData;
						Form.accountname.Text = row.GetValue<string>("fullname");
				    }
					   
				 });
			}else{
				flag = 0;
				Form.aacategorypro.IsVisible = true;
				Form.accountname.IsVisible = false;
			
				Form.grid.FindColumn("atypeusercode").Caption = "科目编号";
				Form.grid.FindColumn("atypename").Caption = "科目名称";
			   
				PageParams["flag"]= flag;
				PageParams["chvOperatorID"]=UserInfo.UserID;
				// The mirror of the branch above for mode 0, filling the item label from the
				// selected row.
				Service.AccontListHelper(PageParams, delegate(IList hash)
				{
					Form.tree.DataSource = hash;
					if (hash.Count > 0)
						Form.tree.SelectedRowIndex = 0;
					if(Form.tree.SelectedRowData == null){
						Form.grid.DataSource = null;
				    }else{
						IHashObject row = Form.tree.SelectedRowData;
						Form.aacategorypro.Text = row.GetValue<string>("fullname");
				    }
				    
				    
				});
			}
		}
		#endregion
	}
}
