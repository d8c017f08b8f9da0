/*
 * Drives a paged detail report for a combination of accounting items, with an account tree beside
 * a grid. Initialize sets export and print rights, sizes the tree and grid to the host, reveals
 * grid columns named by page parameters, and then BindData fills the header labels and the first
 * rows from ServerContext. doLoaded and doExpend look among the tree's second-level nodes for the
 * account named by ServerContext "atypeid". When the tree selection changes, doTreeViewChange
 * queries the service for that account, with its type id placed in PageParams. doRowDouble and
 * DoVoucher open the selected row's voucher read-only, and tempAtypeid holds the type id most
 * recently selected or matched.
 */
namespace CarpaClient.AC
{
	using CarpaClient.Utils;
	using CarpaServer.AC.Proxy;
	using CarpaServer.Common.Proxy;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;


	/// <summary>
	/// AcSubjectAccountingItemCombinationReportDetailAction
	/// </summary>
	public class AcSubjectAccountingItemCombinationReportDetailAction : ReportBasePager<AcSubjectAccountingItemCombinationReportDetailForm, AcSubjectAccountingItemCombinationReportDetailServiceProxy>
	{
		//FillInConstructor
		public AcSubjectAccountingItemCombinationReportDetailAction(AcSubjectAccountingItemCombinationReportDetailForm form) : base(form) { }
		public AcSubjectAccountingItemCombinationReportDetailAction() { }
		protected override AcSubjectAccountingItemCombinationReportDetailForm CreateForm(){ return GamlReader.LoadForm<AcSubjectAccountingItemCombinationReportDetailForm>("AC/AcSubjectAccountingItemCombinationReportDetail.gaml");}
		
		#region generated code
		/// <summary>
		/// Type id of the account last chosen in the tree or matched against the configured
		/// "atypeid"; doTreeViewChange, doExpend, doLoaded and IsContainsAtypeId all write it.
		/// </summary>
		private string tempAtypeid = string.Empty;

		public override void Initialize()
		{
			base.Initialize();
			
			// Grid and report export use the auxiliary-details limit here, while the ExportLimit
			// and PrintLimit overrides below return the detail-ledger limits.
			Form.reportPrint.AllowExport = Limit.LIMIT_AC_AUXILIARYDETAILS_EXPORT;
			Form.grid.AllowExport = Limit.LIMIT_AC_AUXILIARYDETAILS_EXPORT;
			Form.reportPrint.AllowPrint = Limit.LIMIT_AC_AUXILIARYDETAILS_PRINT;
			
			// Fixed margins leave room for the surrounding layout; a host 800 high and 1200 wide
			// gives a tree height of 560, a grid height of 535 and a grid width of 960.
			Size applicationSize = UIUtils.ApplicationHostSize;
			Form.tree.Height = applicationSize.Height - 240;
			Form.grid.Height = applicationSize.Height - 265;
			Form.grid.Width = applicationSize.Width - 240;
			
			// The titles string must split into at least count entries, because Splittitles[i] is
			// indexed up to count - 1 and fewer entries would throw.
			int count = (int)PageParams.GetValue<int>("assistcheckitemcount", 0);
			string titles = PageParams.GetValue<string>("assistcheckitemsfullname", "");
			string[] Splittitles = titles.Split(',');

			// tmpint counts only the custom item titles, so the numbered columns fill from 1
			// upward in order. For titles "部门,Color,Size" with count 3, the department column
			// dfullname is shown, then checkitemsdetailfullname1 is captioned Color and
			// checkitemsdetailfullname2 is captioned Size.
			int tmpint = 1;
			for (int i = 0;i < count;i++)
			{
				// Every branch below replaces this new column with one found in the grid. Each
				// looked-up column must therefore be defined in the form, because the result is
				// used without a null check.
				TextColumn tc = new TextColumn();
				
				string coltitle =Splittitles[i].ToString();
				// The four fixed dimensions (branch, department, employee, trading unit) have
				// their own name columns and keep their captions. Any other title takes the next
				// numbered column.
				if(coltitle=="分支机构")
				{
					tc = Form.grid.FindColumn("sfullname") as TextColumn;
				}
				else if(coltitle=="部门")
				{
					tc = Form.grid.FindColumn("dfullname") as TextColumn;
				}
				else if(coltitle=="职员")
				{
					tc = Form.grid.FindColumn("efullname") as TextColumn;
				}
				else if(coltitle=="往来单位")
				{
					tc = Form.grid.FindColumn("bfullname") as TextColumn;
				}
				else
				{
					tc = Form.grid.FindColumn("checkitemsdetailfullname"+tmpint.ToString()) as TextColumn;
					tc.Caption = coltitle;
					tmpint+=1;
				}
				tc.IsVisible = true;
			}
			
			BindData();
		}
		
		private void BindData()
		{
			// Under produce name "V3" the branch label is hidden and ServerContext "branch" is
			// never read. "period", "currency" and "list" are read in every case, and a list that
			// is not an IList leaves the grid empty.
			if(AppUtilsClient.produceName == "V3")
				Form.branch.IsVisible = false;
			else
				Form.branch.Text = ServerContext["branch"].ToString();
			Form.period.Text = ServerContext["period"].ToString();
			Form.currency.Text = ServerContext["currency"].ToString();
			Form.grid.DataSource = ServerContext["list"] as System.Collections.IList;
		}

		/// <summary>
		/// Builds currency and rate columns, then debit, credit and balance group columns. Each
		/// group gets one child per "dyncol" entry and ends with a base-currency child. For an
		/// entry with key "USD" and value "USD", the key becomes the caption and the lowercased
		/// value the field suffix, giving borrowusd, lendusd and balanceusd.
		/// </summary>
		private void AddCol()
		{
			TextColumn tcCid = new TextColumn();
			tcCid.Caption = "币种";
			tcCid.DataField = "cidname";
			
			NumberColumn ncRate = new NumberColumn();
			ncRate.DisplayEmptyForZero = true;
			ncRate.NumberType = NumberType.Price;
			ncRate.Caption = "汇率";
			ncRate.DataField = "rate";
			
			Form.grid.Columns.Add(tcCid);
			Form.grid.Columns.Add(ncRate);
			
			Carpa.Collections.IHashObject objList = ServerContext["dyncol"] as Carpa.Collections.IHashObject;
			Column colBorrow = new Column();
			colBorrow.Caption = "借方";
			Column colLend = new Column();
			colLend.Caption = "贷方";
			Column colBalance = new Column();
			colBalance.Caption = "余额";
			TextColumn tfdcRow = new TextColumn();
			tfdcRow.Caption = "方向";
			tfdcRow.DataField = "allfdc";
			// The direction column is added before the loop, so it stays the first child of the
			// balance group.
			colBalance.Children.Add(tfdcRow);
			foreach (KeyValuePair<string, object> var in objList)
			{
				string header = var.Key.ToString();
				string currency = var.Value.ToString().ToLower();

				XWNumberColumn numberColumnBorrow = new XWNumberColumn();
				numberColumnBorrow.DisplayEmptyForZero = true;
				numberColumnBorrow.TypeName = "total";
				numberColumnBorrow.Caption = header;
				numberColumnBorrow.DataField = "borrow" + currency;
				colBorrow.Children.Add(numberColumnBorrow);

				XWNumberColumn numberColumnLend = new XWNumberColumn();
				numberColumnLend.DisplayEmptyForZero = true;
				numberColumnLend.TypeName = "total";
				numberColumnLend.Caption = header;
				numberColumnLend.DataField = "lend" + currency;
				colLend.Children.Add(numberColumnLend);

				XWNumberColumn numberColumnBalance = new XWNumberColumn();
				numberColumnBalance.DisplayEmptyForZero = true;
				numberColumnBalance.TypeName = "total";
				numberColumnBalance.Caption = header;
				numberColumnBalance.DataField = "balance" + currency;
				colBalance.Children.Add(numberColumnBalance);
			}
			XWNumberColumn numberColumnBorrowSelf = new XWNumberColumn();
			numberColumnBorrowSelf.DisplayEmptyForZero = true;
			numberColumnBorrowSelf.TypeName = "total";
			numberColumnBorrowSelf.Caption = "本位币";
			numberColumnBorrowSelf.DataField = "borrowself";
			colBorrow.Children.Add(numberColumnBorrowSelf);
			Form.grid.Columns.Add(colBorrow);

			XWNumberColumn numberColumnLendSelf = new XWNumberColumn();
			numberColumnLendSelf.DisplayEmptyForZero = true;
			numberColumnLendSelf.TypeName = "total";
			numberColumnLendSelf.Caption = "本位币";
			numberColumnLendSelf.DataField = "lendself";
			colLend.Children.Add(numberColumnLendSelf);
			Form.grid.Columns.Add(colLend);

			XWNumberColumn numberColumnBalanceSelf = new XWNumberColumn();
			numberColumnBalanceSelf.DisplayEmptyForZero = true;
			numberColumnBalanceSelf.TypeName = "total";
			numberColumnBalanceSelf.Caption = "本位币";
			numberColumnBalanceSelf.DataField = "balanceself";
			colBalance.Children.Add(numberColumnBalanceSelf);
			Form.grid.Columns.Add(colBalance);

		}
		
		/// <summary>
		/// Shows or hides the foreign-currency debit and credit totals, the direction column and
		/// the total column together.
		/// </summary>
		private void VisibleAll(bool isVisible)
		{
			Form.grid.FindColumn("fdebittotalfor").IsVisible = isVisible;
			Form.grid.FindColumn("fcredittotalfor").IsVisible = isVisible;
			Form.grid.FindColumn("fdc").IsVisible = isVisible;
			Form.grid.FindColumn("total").IsVisible = isVisible;
		}

		/// <summary>
		/// Runs when the tree selection changes. A node with no hash data clears the grid and the
		/// selected-account label.
		/// </summary>
		public void doTreeViewChange(object sender, EventArgs e)
		{			
			Carpa.Collections.IHashObject data = Form.tree.SelectedNode.Data as Carpa.Collections.IHashObject;
			if (data == null)
			{
				Form.grid.DataSource = null;
				Form.selectedaccount.Text = string.Empty;
				return;
			}
			
			// The type id goes into PageParams before GetDataSource, so the service query uses the
			// newly chosen account.
			PageParams["atypeid"] = data["typeid"];
			tempAtypeid = data["typeid"].ToString();
			// Only type ids longer than five characters are queried. A five-character id such as
			// "00001" clears the grid, while "0000100001" loads its rows.
			if(data["typeid"].ToString().Length>5)
			{
				Form.grid.Refresh(this.Service.GetDataSource(PageParams));
				Form.selectedaccount.Text = data.GetValue<string>("fullname", string.Empty);
			}else
			{
				Form.grid.DataSource = null;
				Form.selectedaccount.Text = string.Empty;
			}
		}

		/// <summary>
		/// ExportLimit
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_DETAIL_LEDGER_EXPORT;
		}

		/// <summary>
		/// PrintLimit
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
			return Limit.LIMIT_DETAIL_LEDGER_PRINT;
		}
		
		/// <summary>
		/// 科目树展开事件，展开后定位到配置的科目，增加当前科目显示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doExpend(object sender, TreeNodeRenderingEventArgs e)
		{
			// ServerContext "atypeid" is converted without the existence check that
			// IsContainsAtypeId makes. The search covers only the direct children of top-level
			// nodes, every top-level node is expanded, and the break ends only the current
			// parent's child loop.
			string atypeid = ServerContext["atypeid"].ToString();
			bool isSelected = false;
			for (int i = 0; i < Form.tree.ChildNodes.Count; i++)
			{
				Galbenia.Windows.Controls.TreeNode tn = Form.tree.ChildNodes[i];
				tn.IsExpanded = true;
				if (!isSelected && tn.HasChildren)
				{
					foreach (Galbenia.Windows.Controls.TreeNode tnChild in tn.ChildNodes)
					{
						string typeid = (tnChild.Data as IHashObject)["typeid"].ToString();
						if (atypeid == typeid)
						{
							Form.selectedaccount.Text = (tnChild.Data as IHashObject)["fullname"].ToString();
							tempAtypeid = atypeid;
							// The node is located by its text together with its data.
							Form.tree.LocateNode(tnChild.Text, tnChild.Data);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 展开到第一个末级科目并选中，判断是否为配置的科目
		/// </summary>
		/// <param name="tn"></param>
		/// <param name="isSelected"></param>
		private void ExpendAndSelected(TreeNode tn, ref bool isSelected)
		{
			// Follows the first child at each level down to a leaf, expanding along the way, then
			// selects that leaf and compares it with the configured account.
			if (tn.HasChildren)
			{
				tn.IsExpanded = true;
				TreeNode nextTn = tn.ChildNodes[0];
				ExpendAndSelected(nextTn, ref isSelected);
			}
			else
			{
				Form.tree.SelectedNode = tn;
				isSelected = true;
				IsContainsAtypeId(tn);
			}
		}

		/// <summary>
		/// 判断当前树节点是否为配置树节点
		/// </summary>
		/// <param name="tn"></param>
		private void IsContainsAtypeId(TreeNode tn)
		{
			// Nothing changes when no "atypeid" is configured. A mismatch empties the grid, and a
			// match shows the account's full name and records its id.
			if (ServerContext.VariableExists("atypeid"))
			{
				string atypeid = ServerContext["atypeid"].ToString();
				string typeid = (tn.Data as IHashObject)["typeid"].ToString();
				if (!atypeid.Equals(typeid))
				{
					Form.grid.DataSource = null;
				}
				else
				{
					Form.selectedaccount.Text = (tn.Data as IHashObject)["fullname"].ToString();
					tempAtypeid = atypeid;
				}
			}
		}
        
	    /// <summary>
		/// 打开下级明细 - 双击表格行事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowDouble(object sender, EventArgs e)
		{
			// CheckError stops the handler when no row is selected. The second check lets user
			// "00001" see every voucher, but under the view-own-voucher limit any other user can
			// open only rows whose etypeid equals their own user id.
			IHashObject records = Form.grid.SelectedRowData;
			//无数据
			UIUtils.CheckError(records == null, "请选择数据行！");
			UIUtils.CheckError(UserInfo.UserID != "00001" && Limit.LIMIT_AC_VIEWOWNVOUCHERBILL && records.GetValue<string>("etypeid", "") != UserInfo.UserID, "不能查看其他操作员制单的会计凭证！");

			// 显示会计凭证业务
			Carpa.Collections.HashObject objvoucher = new Carpa.Collections.HashObject();
			objvoucher.Add("BillnumberId", records["billnumberid"]);
			objvoucher.Add("showsourcebill", "1");
			objvoucher.Add("isquerymodify", "-1");
			objvoucher.Add("IsReadOnly", 1);
			objvoucher.Add("queryauditatype", Convert.ToInt32(1));
			// The newer voucher viewer opens at 1024×600, and otherwise the gaml voucher page
			// opens at 980×600. Both receive the same read-only parameters.
			if (SysData.NewVoucherShow)
			{
				SpecialtyUIVoucherBill formVoucher = new SpecialtyUIVoucherBill();
				formVoucher.PageParams = objvoucher;
				formVoucher.Width = 1024;
				formVoucher.Height = 600;
				formVoucher.ShowModal();
			}
			else
			{
				PageManager.ShowModal("~/AC/VoucherBill.gaml", objvoucher, 980, 600);
			}
		}
		
		/// <summary>
		/// Builds the same parameters and runs the same checks as doRowDouble; only the order in
		/// which the parameters are added differs.
		/// </summary>
		public void DoVoucher(object sender, EventArgs e)
		{
		    IHashObject records = Form.grid.SelectedRowData;
			//无数据
			UIUtils.CheckError(records == null, "请选择数据行！");
			UIUtils.CheckError(UserInfo.UserID != "00001" && Limit.LIMIT_AC_VIEWOWNVOUCHERBILL && records.GetValue<string>("etypeid", "") != UserInfo.UserID, "不能查看其他操作员制单的会计凭证！");
			// 显示会计凭证业务
			Carpa.Collections.HashObject objvoucher = new Carpa.Collections.HashObject();
			objvoucher.Add("BillnumberId", records["billnumberid"]);
			objvoucher.Add("showsourcebill", "1");
			objvoucher.Add("isquerymodify", "-1");
			objvoucher.Add("queryauditatype", Convert.ToInt32(1));
            objvoucher.Add("IsReadOnly", 1);
			if (SysData.NewVoucherShow)
			{
				SpecialtyUIVoucherBill formVoucher = new SpecialtyUIVoucherBill();
				formVoucher.PageParams = objvoucher;
				formVoucher.Width = 1024;
				formVoucher.Height = 600;
				formVoucher.ShowModal();
			}
			else
			{
				PageManager.ShowModal("~/AC/VoucherBill.gaml", objvoucher, 980, 600);
			}
		}

		/// <summary>
		/// 科目数据加载完成，自动定位配置的科目
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doLoaded(object sender, EventArgs e)
		{
			// Same search as doExpend, but a match is checked and made the tree's SelectedNode
			// instead of being located by text.
			string atypeid = ServerContext["atypeid"].ToString();
			bool isSelected = false;
			for (int i = 0; i < Form.tree.ChildNodes.Count; i++)
			{
				Galbenia.Windows.Controls.TreeNode tn = Form.tree.ChildNodes[i];
				tn.IsExpanded = true;
				if (!isSelected && tn.HasChildren)
				{
					foreach (Galbenia.Windows.Controls.TreeNode tnChild in tn.ChildNodes)
					{
						string typeid = (tnChild.Data as IHashObject)["typeid"].ToString();
						if (atypeid == typeid)
						{
							Form.selectedaccount.Text = (tnChild.Data as IHashObject)["fullname"].ToString();
							tempAtypeid = atypeid;
							tnChild.IsChecked = true;
							Form.tree.SelectedNode = tnChild;
							break;
						}
					}
				}
			}
		}
     	#endregion
	}
}
