/*
 * Builds a tree-style report of sales commission totals keyed by etypeid, in a product variant or
 * an employee variant chosen by the cmode page parameter. InitPage lays out a filter drop-down,
 * display labels for product, employee and department, and two buttons, then hooks grid binding
 * and loading. The condition-query dialog writes its result into PageParams, and the page then
 * refreshes the tree and reloads the grid through LoadBrGridData. Before each bind, DoBeforeBind
 * updates tree visibility, runs CheckLimit and copies the selected names into the labels.
 * DoCommission opens a QryPickUpStatDetail page for the selected row.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using GraspControls.Tc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClientScheme.Report;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Newtonsoft.Json.Linq;
using Galbenia.Windows;
using CarpaClientScheme.Input;
using SelneFen.Common;
using SelneFen.Common;
using CarpaClient.Tc;
using SelneFen;
using CarpaServer.Report.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace SelneFen.Report
{
	public partial class QryPickUpStat: CarpaClientScheme.Report.ReportPage<QryPickUpStatServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			MainAction.isTree = true;
			// Product mode uses grid configuration 460 and the other mode 461, so each variant
			// keeps its own column setup.
			MainForm.Grid.ConfigID = IsPtype ? 460 : 461;
		}
		/// <summary>
		/// Product mode checks FunID.Palltype; any other mode checks FunID.Watertype.
		/// </summary>
		public override int Limit()
		{
	int result=0;
	result= IsPtype ? (int)FunID.Palltype : (int)FunID.Watertype;
			return result;
		}
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.KEYCUSTOMER_GROUP;
        }
		#region override
		/// <summary>
		/// True when cmode is "p" or missing, since "p" is the default; any other value selects the
		/// employee variant.
		/// </summary>
		private bool IsPtype
		{
			get
			{
				return PageParams.GetValue<string>("cmode", "p") == "p";
			}
		}
		//初始化页面
		protected override void InitPage()
		{
            this.Form.Title = IsPtype ? "商品销售提成统计" : "职员销售提成统计";
			MainForm.PageTitle.Text = this.Form.Title;
			var filter = new DropDownEdit()
			{
				Label = "过滤",
				Name = "Filter",
				SelectedIndex = 0,
				DropDownStyle = DropDownStyle.DropDownList,
			};
			// Stores the chosen index as the filter parameter (0 all, 1 equal to zero, 2 greater
			// than zero) and reloads at once, so a filter change needs no new condition query.
			filter.Change += (sender, e) => { 
					PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex; 
					LoadBrGridData();
				};
			filter.Items.Add(new ListItem { Text = "显示所有", Value = 0});
			filter.Items.Add(new ListItem { Text = "显示等于0", Value = 1});
			filter.Items.Add(new ListItem { Text = "显示大于0", Value = 2});
			MainForm.Controls.Add(filter);
			MainForm.ThirdRight.Items.Add(filter);
			// The three labels are registered by name (Ptype, Etype, Dtype) so DoBeforeBind can
			// find them and fill them from pfullname, efullname and dfullname. A width-10 spacer
			// panel follows each label.
			var ptypeLabel = new TextLabel{Width = 150,Label="商    品:",Name="Ptype"};
			Form.Controls.Add(ptypeLabel);
			MainForm.ThirdLeft.Items.Add(ptypeLabel);
			MainForm.ThirdLeft.Items.Add(Panel());

			var etypeLabel = new TextLabel{ Width = 150, Label = "内部职员:",Name="Etype"};
			Form.Controls.Add(etypeLabel);
			MainForm.ThirdLeft.Items.Add(etypeLabel);
			MainForm.ThirdLeft.Items.Add(Panel());


			var dtypeLabel = new TextLabel{ Width = 150, Label = "部    门:",Name="Dtype"};
			Form.Controls.Add(dtypeLabel);
			MainForm.ThirdLeft.Items.Add(dtypeLabel);
			MainForm.ThirdLeft.Items.Add(Panel());

			//查询条件按钮
			var conditionQueryButton = new GraspButton() { Text = "查询条件", Name = "ConditionQuery" };
			conditionQueryButton.Click += new EventHandler(DoConditionQuery);
			MainForm.Controls.Add(conditionQueryButton);
			MainForm.BottomLeft.Items.Add(conditionQueryButton);

			//提成明细按钮
			var commissionButton = new GraspButton() { Text = IsPtype? "商品提成查询" : "提成明细", Width = IsPtype? 90 : 65, Name = "Commission" };
			commissionButton.Click += new EventHandler(DoCommission);
			MainForm.Controls.Add(commissionButton);
			MainForm.BottomLeft.Items.Add(commissionButton);
			//主表(树结构表)
			MainForm.BaseInfoTreeView.TypeName = "etype";
			MainForm.Grid.ParentIdParam = "etypeid";
			MainForm.Grid.TypeIdField = "etypeid";           
			CarpaClient.Common.ReportCommon.ForBack(MainForm, true, "sztypeid", "");
			MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
			MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
		}

		protected override IList<Column> AppendGridColumns()
		{
			Initialize();
			var columns = new List<Column>();
			// The hktotal column appears only in the employee variant. The field names costtoal
			// and salelv must stay identical to those passed to ReplaceToMack in CheckLimit.
			columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8"));
			columns.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
			columns.Add(HHColumn.TotalColumn("销售金额", "saletotal", true, true));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            columns.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
			columns.Add(HHColumn.TotalColumn("成本金额", "costtoal", true, true));
			columns.Add(HHColumn.TotalColumn("销售毛利", "salelv", true, true));
			if (!IsPtype)
			{
				columns.Add(HHColumn.TotalColumn("回款金额", "hktotal", true, true));
			}
			columns.Add(HHColumn.TotalColumn("提成金额", "tctotal", true, true));
			return columns;
		}
		#endregion
		#region public 方法
		/// <summary>
		/// An empty atypeid keeps the current etypeid. The row and page indexes are captured before
		/// the refresh and the row is reselected in the callback. For example, row 3 on page 2
		/// reloads page 2, and SelectOldIndex then receives index 3.
		/// </summary>
		public void LoadBrGridData(string atypeid = "")
		{
			PageParams["etypeid"] = atypeid != "" ? atypeid : PageParams.GetValue<string>("etypeid");
			var rowindex = MainForm.Grid.SelectedRowIndex;var page = MainForm.Grid.Pager.PageIndex;MainForm.Grid.Pager.RefreshPage(PageParams, page, () => {   
     			CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
			});
		}
		#endregion
		#region event
		//条件查询
		void DoConditionQuery(object sender, EventArgs e)
		{
			var action = new InputSpecialPageAction();
			action.Form.BaseTypePanel.Caption="条件查询";
			// ReportSearch is removed from clones of the registered employee and department
			// selectors rather than from the instances FindSelector returns.
			var etypeMode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Etype.TypeName, action.Form.Etype.ModeName).Clone();
			etypeMode.Units.Remove(SelectorUnit.ReportSearch);
            action.Form.Etype.Mode = etypeMode;
			var dtypeMode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Dtype.TypeName, action.Form.Dtype.ModeName).Clone();
			dtypeMode.Units.Remove(SelectorUnit.ReportSearch);
			action.Form.Dtype.Mode = dtypeMode;
			
			var inputMode = new InputMode
				{
					DataMode = InputDataMode.ReadOnly,
				};
			inputMode.Units.Add(InputUnit.BaseType);
			inputMode.Units.Add(InputUnit.BaseInfo);
			inputMode.Units.Add(InputUnit.BillInfo);
			inputMode.Lable.Add(InputUnit.BillButton);
			inputMode.BillMode = InputBillMode.Quick;
			action.PageParams["mode"] = inputMode;
			// The dialog is told which commission voucher type to use: Commission for products,
			// EmpCommission for employees.
			action.PageParams["type"] = IsPtype ? (int)VchType.Commission : (int)VchType.EmpCommission;
			action.Form.Ptype.ModeName = "palltypemodenoall";
			// On OK the dialog result is copied over the page parameters. The chosen etypeid is
			// saved as sztypeid before etypeid is replaced by its parent, and this order matters
			// because reversing it would lose the selection.
			action.Form.Ok += (sender1, e1) =>
				{
					action.result.CopyTo(PageParams);
					var sztypeid = PageParams.GetValue<string>("etypeid");
					PageParams["sztypeid"] = sztypeid;
					PageParams["etypeid"] = CarpaClient.Common.ReportCommon.GetParentId(sztypeid);
					CarpaClient.Common.ReportCommon.RefreshTree(MainForm);
					this.LoadBrGridData();
					MainAction.UpdateLable(action.result);
				};
			action.ExecuteModal();
		}

		//提成明细
		void DoCommission(object sender,EventArgs e)
		{
			// Stops when CheckGridRow returns false. The parameters are copied into a new
			// HashObject before etypeid is changed, so this page's own etypeid stays as it was.
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
			IHashObject gridRowData = MainForm.Grid.SelectedRowData;
			IHashObject para = new HashObject();
			PageParams.CopyTo(para);
			para["etypeid"]=gridRowData.GetValue<String>("etypeid");
			var detail =new QryPickUpStatDetail();
			para.CopyTo(detail.PageParams);
			detail.ExecuteMDI();
		}
		/// <summary>
		/// Runs before every bind in a fixed order: IsShowTree, then CheckLimit, then the label
		/// texts are updated from the current parameters.
		/// </summary>
		void  DoBeforeBind(object sender, EventArgs e)
		{
			IsShowTree();
			CheckLimit();
			Form.FindControl<TextLabel>("Ptype").Text = PageParams.GetValue<string>("pfullname");
			Form.FindControl<TextLabel>("Etype").Text = PageParams.GetValue<string>("efullname");
			Form.FindControl<TextLabel>("Dtype").Text = PageParams.GetValue<string>("dfullname");
		}
		void DoLoaded(object sender, System.EventArgs e)
		{
		}
		#endregion
		#region privae 方法
		/// <summary>
		/// Unless the operator passes the Report_SearchTotal check, the cost column costtoal and
		/// the gross-profit column salelv are passed to ReplaceToMack.
		/// </summary>
		void CheckLimit()
		{
			if (LimitUtils.Limit((int)FunID.Report_SearchTotal, OperatorLimit.CHECK))
				return;
			CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[]{"costtoal","salelv"});
		}
		/// <summary>
		/// Stores the parent of sztypeid under etypeid2, and IsTreeHide then reads that key to
		/// decide whether the tree is shown.
		/// </summary>
		public override void IsShowTree()
		{
			PageParams["etypeid2"] = CarpaClient.Common.ReportCommon.GetParentId(PageParams.GetValue<string>("sztypeid"));
			CarpaClient.Common.ReportCommon.IsTreeHide(MainForm, "etypeid2");
		}
        static HPanel Panel()
        {
            return new HPanel { Width = 10 };
        }

		#endregion
	}
}
