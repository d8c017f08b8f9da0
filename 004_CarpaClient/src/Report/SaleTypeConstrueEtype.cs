/*
 * Staff sales-type analysis report with two modes, chosen by PageParams["treeOrList"]. When that
 * key is TreeOrList.List the page is a flat list. Otherwise it is a staff tree with a board, a
 * condition-query button and a list button. InitPage, AppendGridColumns and IsShowTree each read
 * this key again, so every instance keeps to the mode it was created with. DoShowList opens a new
 * instance of this same class in list mode, copying the current parameters into it. Amount columns
 * are masked when the operator lacks right 846.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;
using CarpaClient;

namespace CarpaClient.Report {
    public class SaleTypeConstrueEtype : ReportPage<SaleTypeConstrueEtypeServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        public override string HelpFileName() {
            // The help name follows the title, and InitPage sets a different title for each mode.
            return this.Form.Title;
        }

        public override int Limit() {
            return 232;
        }

        protected override IList<Column> AppendGridColumns() {
            // Here tree is true in list mode, despite its name. So list mode uses grid config 606
            // and tree mode uses 231.
            bool tree = this.PageParams.ContainsKey("treeOrList") &&
              this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
            this.MainForm.Grid.ConfigID = tree ? 606 : 231;

            IList<Column> columns = new List<Column> { 
                CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid"),
                CarpaClient.Common.HHColumn.TotalColumn("销售价税合计", "total"),
                CarpaClient.Common.HHColumn.TotalColumn("批发金额", "pftotal"),
                CarpaClient.Common.HHColumn.TotalColumn("零售金额", "lstotal"),
                CarpaClient.Common.HHColumn.TotalColumn("委托代销金额", "wttotal"),
            };
            // The loan-to-sale column appears only when SysData.FINANCE is false. The
            // franchise-delivery column appears only when MenType is 2. The gift retail column
            // always comes last.
            if (!SysData.FINANCE) {
                columns.Add(
                    CarpaClient.Common.HHColumn.TotalColumn("借转销售金额", "jztotal"));
            }
            if (SysData.MenType == 2) {
                columns.Add(
                    CarpaClient.Common.HHColumn.TotalColumn("加盟店配送金额", "jmdtotal"));
            }            
            columns.Add(
                CarpaClient.Common.HHColumn.TotalColumn("赠送零售额", "zstotal"));
            return columns;
        }

        /// <summary>
        /// Opens a modal condition dialog with a date range, goods, unit and staff filters, and the
        /// user's own bills. On Ok the chosen conditions are merged into this page's parameters and
        /// the grid reloads in place.
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e) {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.DateBetween;
            mode.Units.Add(InputUnit.GtypeUnit);
            mode.Units.Add(InputUnit.BtypeUnit);
            mode.Units.Add(InputUnit.EtypeUnit);
            mode.BillMode = InputBillMode.MyBill;
            mode.Lable.Add(InputUnit.VchType);
            mode.Lable.Add(InputUnit.BtypeUnit);
            mode.Lable.Add(InputUnit.KtypeUnit);
            mode.Lable.Add(InputUnit.EtypeUnit);
            mode.Lable.Add(InputUnit.GtypeUnit);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) => {
                IHashObject ret = action.result;
                // CopyTo writes the dialog result into PageParams, so the refresh below and later
                // queries use the new conditions.
                ret.CopyTo(this.PageParams);
                ReportCommon.RefreshTree(this.MainForm, false, "", "");
                // The selected row and page index are read before the refresh. The callback then
                // reselects the same row once the reloaded page arrives.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int page = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, page, () => {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                this.MainAction.UpdateLable(ret);
            };
            action.ExecuteModal();
        }
        
        /// <summary>
        /// Asks how to list the selected staff row, then opens a separate list-mode instance of
        /// this report. Nothing happens unless CheckGridRow accepts the grid's current row.
        /// </summary>
        void DoShowList(object sender, EventArgs e) {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
                return;

            GetListStyleAction subaction = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            // The whole current parameter set is passed on, together with the selected staff id
            // and its cached full name.
            subaction.PageParams["param"] = this.PageParams;
            subaction.PageParams["etypeid"] = data["etypeid"].ToString();
            subaction.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data["etypeid"].ToString(), "efullname");

            subaction.Form.Ok += (sender1, e1) => {
                int index = subaction.Form.ListStyle.SelectedIndex; //下拉的0,1,2
                // List style 1 is refused for a row whose sonnum is 0 or less. The style dialog is
                // closed before the error is reported.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1) {
                    subaction.Form.Close();
                    UIUtils.CheckError(true, "只能对一类职员进行列表!");
                }
                SaleTypeConstrueEtype action = new SaleTypeConstrueEtype();
                this.PageParams.CopyTo(action.PageParams);
                action.PageParams["treeOrList"] = TreeOrList.List;
                this.MainAction.isTree = false;
                // Style 0 lists all staff under the id "00000" with the name 全部职员. Any other style
                // lists the selected staff id.
                action.PageParams["etypeid"] =
                    index == 0? "00000" : data["etypeid"].ToString();
                action.PageParams["efullname"] =
                    index == 0 ? "全部职员" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data["etypeid"].ToString(), "efullname");
                action.PageParams["isgroup"] = 1;
                action.ExecuteMDI();
            };
            subaction.ExecuteModal();
        }

        /// <summary>
        /// Runs before each grid data bind, so the board's visibility is set again on every reload.
        /// </summary>
        void DoBeforDataBind(object sender, EventArgs e) {
            IsShowTree();
        }
        /// <summary>
        /// The board is shown unless treeOrList is List, which matches the !tree call in InitPage.
        /// </summary>
        public override void IsShowTree() {
            bool tree = true;
            if (this.PageParams.ContainsKey("treeOrList") &&
                this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List) {
                tree = false;
            }
            ReportCommon.IsShowBoard(this.MainForm, tree);
        }

        protected override void InitPage() {
            // As in AppendGridColumns, tree here means list mode.
            bool tree = this.PageParams.ContainsKey("treeOrList") &&
                this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
            this.Form.Title = tree ? "职员销售类型分析列表" : "职员销售类型分析";
            this.MainAction.isTree = !tree;
            ReportCommon.IsShowBoard(this.MainForm, !tree);
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.PrintReport.ReportName = this.Form.Title;
            // Distributing is allowed only in list mode, and the two extra buttons are added only
            // in tree mode.
            this.MainForm.Grid.AllowDistributing = tree;            
            if (!tree) {
                //添加查询条件按钮
                ReportCommon.GetFilter(this.MainForm);
                Galbenia.Windows.Controls.Button ConditionQuery = new Galbenia.Windows.Controls.Button();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new EventHandler(DoConditionQuery);
                this.MainForm.Controls.Add(ConditionQuery);
                this.MainForm.BottomLeft.Items.Add(ConditionQuery);

                Galbenia.Windows.Controls.Button ShowList = new Galbenia.Windows.Controls.Button();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += new EventHandler(DoShowList);
                this.MainForm.Controls.Add(ShowList);
                this.MainForm.BottomLeft.Items.Add(ShowList);
            }
            this.MainForm.BaseInfoTreeView.TypeName = "etype";
            // The grid uses etypeid both to drill down through the staff tree and to identify each
            // row's type.
            this.MainForm.Grid.ParentIdParam = "etypeid";
            this.MainForm.Grid.TypeIdField = "etypeid";
            ReportCommon.ForBack(MainForm, false, "", "");
            // The data-bind hook and the cost check are set up last, after the grid is fully
            // configured.
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
            DoCostLimit();
        }
        void DoCostLimit() {
            // Without Show permission on right 846, all seven amount fields are masked. This
            // includes the two columns that AppendGridColumns adds only in some setups.
            if (!CarpaClient.Common.LimitUtils.Limit(846, OperatorLimit.Show)) {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { 
                    "total", "pftotal", "lstotal", "wttotal", "jztotal", "jmdtotal", "zstotal" });
            }
        }
    }
}
