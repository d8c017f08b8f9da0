/*
 * Shows sales quantities and amounts per product, broken down by sale type, as either a tree or a
 * flat list. The mode comes from the "treeOrList" page parameter, and a missing key means tree
 * mode. InitPage reads the mode to set titles and board visibility, and in tree mode it adds the
 * condition-query and list buttons. AppendGridColumns uses the same test to pick the grid
 * ConfigID, then adds columns according to SysData flags. DoShowList opens a new instance of this
 * page in list mode with a copy of the current parameters. DoCostLimit runs last in InitPage and
 * masks amount columns when LimitUtils.Limit returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Button = Galbenia.Windows.Controls.Button;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public class SaleTypeConstruePtype : ReportPage<SaleTypeConstruePtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override string HelpFileName()
        {
            // The help file follows the form title, so the tree and list modes resolve to
            // different names.
            return this.Form.Title;
        }
        
        public override int Limit()
        {
            return 231;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // This is the same mode test InitPage and IsShowTree use, so the grid configuration,
            // title and board visibility always agree.
            if (this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List)
            {
                this.MainForm.Grid.ConfigID = 326;
            }
            else
            {
                this.MainForm.Grid.ConfigID = 219;
            }

            IList<Column> columns = new List<Column>();
            Column ptypeColumn = HHColumn.TextColumn("对方商品编号", "pusercode", false, true, HorizontalAlignment.Left);
            // The user can't hide the counterpart product code column.
            ptypeColumn.AllowHide = false;
            columns.Add(ptypeColumn);
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            columns.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
            columns.Add(HHColumn.TotalColumn("销售价税合计", "total", true, true));
            columns.Add(HHColumn.QtyColumn("批发数量", "pfqty", true, true));
            columns.Add(HHColumn.TotalColumn("批发金额", "pftotal", true, true));
            columns.Add(HHColumn.QtyColumn("零售数量", "lsqty", true, true));
            columns.Add(HHColumn.TotalColumn("零售金额", "lstotal", true, true));
            columns.Add(HHColumn.QtyColumn("委托代销量", "wtqty", true, true));
            columns.Add(HHColumn.TotalColumn("委托代销金额", "wttotal", true, true));
            // The borrow-to-sale columns are added only when FINANCE is off, and the jmd columns
            // only when MenType is 2. DoCostLimit names jztotal and jmdtotal whether or not they
            // were added.
            if(!SysData.FINANCE)
            {
                columns.Add(HHColumn.QtyColumn("借转销售量", "jzqty", true, true));
                columns.Add(HHColumn.TotalColumn("借转销售金额", "jztotal", true, true));
            }

            if (SysData.MenType == 2)
            {
                columns.Add(HHColumn.QtyColumn("加盟店配送数量", "jmdqty", true, true));
                columns.Add(HHColumn.TotalColumn("加盟店配送金额", "jmdtotal", true, true));
            }

            columns.Add(HHColumn.QtyColumn("其中赠送量", "zsqty", true, true));
            return columns;
        }

        /// <summary>
        /// Builds an InputMode that lists the units and labels the input dialog should offer, hands
        /// it over as "mode", and attaches the Ok handler before the modal call.
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.BillDataMode;
            inputMode.Units.Add(InputUnit.Qty);
            inputMode.Units.Add(InputUnit.Val);
            inputMode.Units.Add(InputUnit.Total);
            inputMode.BillMode = InputBillMode.InputAll;
            inputMode.Lable.Add(InputUnit.Btotal);
            inputMode.Lable.Add(InputUnit.Qty);
            inputMode.Lable.Add(InputUnit.Val);
            inputMode.Lable.Add(InputUnit.Total);
            inputMode.Lable.Add(InputUnit.Open);
            action.PageParams["mode"] = inputMode;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject selectedValue = action.result;
                // Copying the dialog result into PageParams overwrites any existing keys, so the
                // new conditions drive every later refresh.
                selectedValue.CopyTo(this.PageParams);
                CarpaClient.Common.ReportCommon.RefreshTree(MainForm, false, "", "");
                // The row and page indexes are captured before reloading. The current page is then
                // refreshed in place, and the callback reselects the same row index.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int index = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, index, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    });
                // The label area is updated from the same values that were copied into PageParams.
                this.MainAction.UpdateLable(selectedValue);
            };

            action.ExecuteModal();
        }

        void DoShowList(object sender, EventArgs e)
        {
            // Nothing happens unless AppUtilsClient.CheckGridRow accepts the current grid
            // selection.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return; 
            }
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            action.PageParams["param"] = this.PageParams;
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // pindex 0 lists all products: ptypeid becomes "00000" and the name becomes
                // "全部商品". pindex 1 lists the selected row's class and needs "sonnum" above 0. A
                // row with sonnum 0 and pindex 1 closes the dialog and reports the error.
                int pindex = action.Form.ListStyle.SelectedIndex;
                if (data.GetValue<int>("sonnum") <= 0 && pindex == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                // The new page starts with a copy of this page's parameters. It then overrides the
                // keys that force list mode, so AppendGridColumns and InitPage on that instance
                // take the list branch.
                SaleTypeConstruePtype action1 = new SaleTypeConstruePtype();
                PageParams.CopyTo(action1.PageParams);
                action1.PageParams["preecode"] = false;
                action1.PageParams["treeOrList"] = TreeOrList.List;
                action1.MainAction.isTree = false;
                action1.PageParams["ptypeid"] = pindex == 0 ? "00000" : data["ptypeid"].ToString();
                action1.PageParams["pfullname"] = pindex == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                action1.PageParams["isgroup"] = 1;
                // The list opens as a separate MDI page, and this tree page stays as it was.
                action1.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        void DoBeforDataBind(object sender, EventArgs e)
        {
            IsShowTree();
        }

        public override void IsShowTree()
        {
            // The board is shown unless the page is in list mode. DoBeforDataBind calls this
            // before every data bind, so the board stays in step with the mode.
            CarpaClient.Common.ReportCommon.IsShowBoard(this.MainForm, !(this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List));
        }

        void DoBeforeBind(object sender, EventArgs e)
        {
            CarpaClient.Common.ReportCommon.IsGetUserCode(this.MainForm);
        }

        protected override void InitPage()
        {
            bool isList = this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
            this.Form.Title = isList ? "商品销售类型分析列表" : "商品销售类型分析";
            this.MainAction.isTree = !isList;
            CarpaClient.Common.ReportCommon.IsShowBoard(this.MainForm, !isList);
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.PrintReport.ReportName = this.Form.Title;
            // Only the list mode enables AllowDistributing on the grid.
            this.MainForm.Grid.AllowDistributing = isList;
            if (!isList)
            {
                CarpaClient.Common.ReportCommon.GetFilter(this.MainForm);
                Button queryButton = new Button();
                queryButton.Text = "查询条件";
                queryButton.Name = "ConditionQuery";
                queryButton.Click += new EventHandler(DoConditionQuery);
                this.MainForm.Controls.Add(queryButton);
                this.MainForm.BottomLeft.Items.Add(queryButton);

                Button listButton = new Button();
                listButton.Text = "列表";
                listButton.Name = "ShowList";
                listButton.Click += new EventHandler(DoShowList);
                this.MainForm.Controls.Add(listButton);
                this.MainForm.BottomLeft.Items.Add(listButton);
            }

            // These type settings apply in both modes, because list mode still filters by ptypeid.
            this.MainForm.BaseInfoTreeView.TypeName = "ptype";
            this.MainForm.Grid.ParentIdParam = "ptypeid";
            this.MainForm.Grid.TypeIdField = "ptypeid";
            CarpaClient.Common.ReportCommon.ForBack(this.MainForm);
            CarpaClient.Common.ReportCommon.GetPUserCode(this.MainForm);
            // Two handlers run before each data bind in subscription order: board visibility
            // first, then the user-code handling.
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            DoCostLimit();
        }

        void DoCostLimit()
        {
            // When LimitUtils.Limit returns true for this check, the amount columns stay visible.
            // Otherwise ReplaceToMack applies to all six total fields.
            if(LimitUtils.Limit(846,OperatorLimit.Private))
            {
                return;
            }
            ReportCommon.ReplaceToMack(this.MainForm.Grid, "total","pftotal","lstotal","wttotal","jztotal","jmdtotal");
        }
    }
}
