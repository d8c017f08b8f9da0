/*
 * Shows opening stock balances for one of three modes picked by the "cmode" page parameter ("1",
 * "5" or "9"), and lets the user edit one goods row's opening quantity and amounts. The grid's
 * config ID, title and columns are chosen per mode, and InitPage adds a partner selector, a
 * zero/non-zero filter and an edit button. Those controls and the category tree write keys such as
 * "btypeid", "filter", "parid" and "ChangeInitFlag" into PageParams, then reload the grid pager
 * from them. Double-clicking a category row drills into it. Double-clicking a goods row, or
 * pressing the edit button on one, runs permission and state checks, opens ModifyCommIniAction as
 * a modal editor, and on OK sends ModInitWt and reloads the same page.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GraspControls.Tc;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using GraspControls;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Controls;
using Button = Galbenia.Windows.Controls.Button;
using CarpaClientScheme.Report;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.Init {
    /// <summary>
    /// Report page backed by IniWtServiceProxy. Limit and LimitType tell the base page which
    /// permission id and level are needed to browse it.
    /// </summary>
    public class IniWt : ReportPage<IniWtServiceProxy> {

        private static int oldRowIndex = -1;

        /// <summary>
        /// Upper-casing leaves the digit codes unchanged. Any cmode other than "1", "5" or "9"
        /// leaves ConfigID as it was and the title empty.
        /// </summary>
        protected override IList<Column> AppendGridColumns() {
            string mode = string.Empty;
            string cmode = this.PageParams.GetValue<string>("cmode").ToUpper();
            switch (cmode) {
                case "1":
                    ((DataGrid)this.MainForm.Grid).ConfigID = 575;
                    mode = "期初委托商品";
                    break;
                case "5":
                    ((DataGrid)this.MainForm.Grid).ConfigID = 576;
                    mode = "期初受托商品";
                    break;
                case "9":
                    ((DataGrid)this.MainForm.Grid).ConfigID = 629;
                    mode = "期初委外商品";
                    break;
            }

            // InitPage later copies Form.Title into the print report name and the page title.
            this.Form.Title = mode;

            // grid
            IList<Column> columns = new List<Column>();

            // Field names matter elsewhere. CheckLimit masks "price"/"total" in mode 9 and
            // "taxtotal"/"costtotal" otherwise, and ModiInI reads "total" or "taxtotal" by the
            // same split.
            if (cmode == "9") {
                columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
                columns.Add(HHColumn.QtyColumn("委外库存数量", "qty"));
                // Price is derived from the row, e.g. total 120 and qty 40 give a price of 3.
                columns.Add(HHColumn.ExpressionNumberColumn("单价", "price", "total / qty", DitDefInfo.DitPrice, "price"));
                columns.Add(HHColumn.TotalColumn("委外库存金额", "total"));
            } else {
                columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
                columns.Add(HHColumn.QtyColumn("库存数量", "qty"));
                columns.Add(HHColumn.TotalColumn("金额", "taxtotal"));
                columns.Add(HHColumn.TotalColumn("成本金额", "costtotal"));
            }

            return columns;
        }

        /// <summary>
        /// Looks the selector up by name, so it only works once InitPage has added "Btype" to the
        /// form's controls. SelectorUnit.All is removed from the selector's units; the all-partners
        /// case is instead held by the "00000" value and its placeholder text.
        /// </summary>
        private void InitControl() {
            GraspXWSelectorEdit bType = this.Form.FindControl<GraspXWSelectorEdit>("Btype");
            bType.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(bType.TypeName, bType.ModeName);
            bType.Mode.Units.Remove(SelectorUnit.All);
        }

        /// <summary>
        /// Builds the extra controls, wires grid and tree events, and enables the edit button only
        /// while the "iniover" system value is "0".
        /// </summary>
        protected override void InitPage() {
            GraspXWSelectorEdit btype = new GraspXWSelectorEdit();

            btype.Name = "Btype";
            btype.Width = 170;
            btype.Label = "单位全名";
            btype.ModeName = "bnoclassmode";
            btype.TypeName = "btype";
            btype.DataField = "btypeid";

            btype.DisplayField = "bfullname";
            // Change drives DoEditChange, which reloads the grid. The LostFocus handler below only
            // restores the placeholder text; it neither changes the value nor reloads.
            btype.Change += new EventHandler(this.DoEditChange);
            btype.LostFocus += (sender, e) => {
                if (btype.Text == "") {
                    btype.Text = "全部单位";
                }
            };
            btype.LabelAlignLength = 4;
            this.MainForm.Controls.Add(btype);
            this.MainForm.ThirdRight.Items.Add(btype);

            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            // The selected index is stored as-is. It equals the item's Value only because the
            // items are added in the order 0, 1, 2.
            filter.Change += (sender, e) => {
                int filter_value = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                this.PageParams["filter"] = filter_value;
                // After the reload finishes, focus goes back to the filter so the user can keep
                // changing it.
                this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(this.PageParams, () => {
                    this.MainForm.FindControl<DropDownEdit>("Filter").Focus();
                });
                Report.GetBasicInformation.ChangeNodeSelected(this.MainForm);
            };

            filter.Items.Add(
                new ListItem {
                    Text = "显示所有",
                    Value = 0
                }
            );

            filter.Items.Add(
                new ListItem {
                    Text = "显示等于0",
                    Value = 1
                }
            );

            filter.Items.Add(
                new ListItem {
                    Text = "显示大于0",
                    Value = 2
                }
            );

            this.MainForm.Controls.Add(filter);
            this.MainForm.ThirdRight.Items.Add(filter);

            // The button's Click sets ChangeInitFlag and then runs the double-click path, so it
            // acts on the selected row.
            Button changeInit = new Button();
            changeInit.Text = "修改期初";
            changeInit.Name = "ChangeInit";
            changeInit.Width = 65;
            changeInit.Click += new EventHandler(this.DoChangeInit);
            this.MainForm.Controls.Add(changeInit);
            this.MainForm.BottomLeft.Items.Add(changeInit);

            this.MainForm.PrintReport.ReportName = this.Form.Title.Trim();
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.BaseInfoTreeView.IsVisible = true;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = true;
            // The franchise part of the tree is hidden only in mode "5".
            this.MainForm.BaseInfoTreeView.ShowFranchise = this.PageParams.GetValue<string>("cmode", "") == "5" ? false : true;
            this.MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            this.MainForm.BaseInfoTreeView.AfterTreeNodeToggleExpanded += new EventHandler<AfterTreeNodeToggleExpandedEventArgs>(this.BaseInfoTreeView_AfterTreeNodeToggleExpanded);
            this.MainForm.BaseInfoTreeView.TreeNodeClick += new EventHandler(this.BaseInfoTreeView_TreeNodeClick);
            
            // "parid" is the key that tree clicks and drill-downs write into PageParams, so the
            // grid loads the children of that category.
            this.MainForm.Grid.ParentIdParam = "parid";
            this.MainForm.Grid.TypeIdField = "ptypeid";
            CarpaClient.Common.ReportCommon.ForBack(this.MainForm, false, "", "");
            this.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforDataBind);
            this.MainForm.Grid.AfterDataBind += new EventHandler(this.DoAfterDataBind);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoRowDoubleClick);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            InitControl();

            // Any "iniover" value other than "0" disables editing from the start.
            if (SysData.GetSysData("iniover").ToString() != "0") {
                changeInit.IsEnabled = false;
            } else {
                changeInit.IsEnabled = true;
            }
        }

        /// <summary>
        /// An empty partner box is reset to the "00000" all-partners value, and the grid is
        /// reloaded with it.
        /// </summary>
        private void Btype_LostFocus(object sender, EventArgs e) {
            GraspXWSelectorEdit bType = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype");

            if (bType.Text == string.Empty) {
                bType.Value = "00000";
                bType.Text = "全部单位";
                this.PageParams["btypeid"] = bType.Value.ToString();
                this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(this.PageParams);
            }
        }

        /// <summary>
        /// Only the first returned row is used. The raw values go into the DataController, while
        /// the control and PageParams get placeholders: an empty btypeid becomes "00000" and an
        /// empty name becomes "全部单位".
        /// </summary>
        private void Btype_SelectorSelected(object sender, SelectorSelectedEventArgs e) {
            IHashObjectList selectData = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            GraspXWSelectorEdit bType = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype");

            string Btypefullname = selectData[0].GetValue<string>("bfullname");
            string btypeid = selectData[0].GetValue<string>("btypeid");

            this.MainForm.DataController.SetValue(bType.DisplayField, Btypefullname);
            this.MainForm.DataController.SetValue(bType.DataField, btypeid);
            btypeid = btypeid == string.Empty ? "00000" : btypeid;
            Btypefullname = Btypefullname == string.Empty ? "全部单位" : Btypefullname;

            bType.Value = btypeid;
            bType.Text = Btypefullname;

            this.PageParams["btypeid"] = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
            this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(this.PageParams);
        }

        /// <summary>
        /// Part of the edit-button flow only. Once a node has been expanded, this selects the node
        /// whose id is in "parid" and refreshes icons. The flag is cleared only when that node is
        /// found.
        /// </summary>
        private void BaseInfoTreeView_AfterTreeNodeToggleExpanded(object sender, EventArgs e) {

            if (this.MainForm.BaseInfoTreeView.IsVisible && this.PageParams.GetValue<bool>("ChangeInitFlag")) {
                ReportBasePageAction action = new ReportBasePageAction();
                IHashObject selectedRowData = this.MainForm.Grid.SelectedRowData;
                string parid = this.PageParams.GetValue<string>("parid");
                TreeNode node = action.FindNode(this.MainForm.BaseInfoTreeView.ChildNodes, parid);
                if (node == null) {
                    return;
                }
                this.MainForm.BaseInfoTreeView.SelectedNode = node;
                CarpaClient.Common.ReportCommon.SetNodeIcon(this.MainForm.BaseInfoTreeView, this.MainForm.BaseInfoTreeView.ChildNodes);
                this.PageParams["ChangeInitFlag"] = false;
            }

        }

        /// <summary>
        /// Stores the clicked node's id as "parid", the grid's parent-id parameter.
        /// </summary>
        private void BaseInfoTreeView_TreeNodeClick(object sender, EventArgs e) {
            TreeNode treeNode = this.MainForm.BaseInfoTreeView.SelectedNode;
            IHashObject data = treeNode.Data as HashObject;
            this.PageParams["parid"] = data.GetValue<string>("id");
        }

        /// <summary>
        /// Keeps the tree in step with a drill-down started from the edit button. Ids are nested in
        /// 5-character segments; e.g. "0000100002" has the parent "00001", and a 5-character id has
        /// the root "00000".
        /// </summary>
        private void ChangeTreeView() {
            if (this.MainForm.BaseInfoTreeView.IsVisible && this.PageParams.GetValue<bool>("ChangeInitFlag")) {
                ReportBasePageAction action = new ReportBasePageAction();
                IHashObject dataRow = this.MainForm.Grid.SelectedRowData;
                if (dataRow == null) {
                    return;
                }

                string typeName = this.MainForm.BaseInfoTreeView.TypeName;
                // With the tree's type name "ptypenoserver", this reads the row's "ptypeid".
                string v = typeName.Substring(0, 1);
                string typeId = dataRow.GetValue<string>(v + "typeid");
                string parId = typeId.Length == 5 ? "00000" : typeId.Substring(0, typeId.Length - 5);
                TreeNode node = action.FindNode(this.MainForm.BaseInfoTreeView.ChildNodes, parId);
                if (node == null) {
                    return;
                }
                if (node.IsExpanded) {
                    this.MainForm.BaseInfoTreeView.SelectedNode = action.FindNode(this.MainForm.BaseInfoTreeView.ChildNodes, typeId);
                    CarpaClient.Common.ReportCommon.SetNodeIcon(this.MainForm.BaseInfoTreeView, this.MainForm.BaseInfoTreeView.ChildNodes);
                } else {
                    // Expanding raises AfterTreeNodeToggleExpanded, which then selects the node
                    // matching "parid". DoRowDoubleClick has already set "parid" to this row's id.
                    node.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// The flag makes ChangeTreeView and the expand handler sync the tree if the selected row
        /// turns out to be a category.
        /// </summary>
        internal void DoChangeInit(object sender, EventArgs e) {
            this.PageParams["ChangeInitFlag"] = true;
            this.DoRowDoubleClick(sender, e);
        }

        /// <summary>
        /// Checks run in order: a grid row must be selected, permission 403 Select is required,
        /// then the mode's Modify permission (369, 370 or 440, as in Limit). In mode "9", goods
        /// managed by PGManCode.SignCode are refused.
        /// </summary>
        private void ChangeInit() {
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            string ptypeid = data.GetValue<string>("ptypeid", string.Empty);

            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
                return;
            }
            if (!LimitUtils.Limit(403, OperatorLimit.Select)) {
                return;
            }
            string cmode = this.PageParams.GetValue<string>("cmode").ToUpper();
            if (cmode == "1" && !LimitUtils.Limit(369, OperatorLimit.Modify)) {
                return;
            }
            if (cmode == "5" && !LimitUtils.Limit(370, OperatorLimit.Modify)) {
                return;
            }
            if (cmode == "9" && !LimitUtils.Limit(440, OperatorLimit.Modify)) {
                return;
            }

            if (cmode == "9") {
                int pgMan = this.Service.GetPgManCode(ptypeid);
                if (pgMan == (int)PGManCode.SignCode) {
                    GraspMessageBox.Show("该商品为管理明细码的商品，不能修改期初！");
                    return;
                }
            }

            string btypeid = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
            // An empty or "00000" partner means the grid shows totals over all partners, and
            // CheckError rejects that case with its message.
            UIUtils.CheckError(btypeid == string.Empty || btypeid == "00000", "现在为所有单位合计值，不能修改");
            if (SysData.GetSysData("iniover").ToString() != "0") {
                GraspMessageBox.Show("系统期初建账已经完成，不能修改");
                this.MainForm.FindControl<Button>("ChangeInit").IsEnabled = false;
            }

            // The editor opens only from this server callback. "iniover" is read again there, so
            // the editor opens only if it is still "0" when the reply arrives.
            this.Service.CheckDate(ptypeid, (result) => {
                BusinessComm.WriteLog(this.MainForm.Title, "修改", "",0);
                oldRowIndex = this.MainForm.Grid.SelectedRowIndex;
                if (SysData.GetSysData("iniover").ToString() == "0") {
                    this.ModiInI(data);
                } else
                    UIUtils.CheckError(true, "系统期初建账已经完成，不能修改");
            });

        }

        /// <summary>
        /// Builds the editor's parameters: block number "0", an empty production date and tax 0.
        /// Mode "9" rows have no "costtotal" column, so dCostTotal is left out and Taxtotal comes
        /// from "total".
        /// </summary>
        private void ModiInI(IHashObject data) {
            IHashObject dataRow = new HashObject();
            dataRow["szptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
            dataRow["szbtypeid"] = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
            dataRow["dQty"] = data.GetValue<string>("qty", "0");
            dataRow["szBlockno"] = "0";
            dataRow["szProdate"] = string.Empty;
            string cmode = this.PageParams.GetValue<string>("cmode").ToUpper();
            if (cmode != "9") {
                dataRow["dCostTotal"] = data["costtotal"];
            }
            dataRow["type"] = cmode;
            dataRow["Tax"] = 0;
            if (cmode != "9") {
                dataRow["Taxtotal"] = data["taxtotal"];
            } else {
                dataRow["Taxtotal"] = data["total"];
            }

            ModifyCommIniAction action = new ModifyCommIniAction();
            action.PageParams = dataRow;
            action.ExecuteModal();
            // On OK the three edited values are copied back before saving; the ids and fixed
            // fields stay as built above.
            action.Form.Ok += (sender1, e1) => {
                dataRow["dQty"] = action.PageParams["dQty"];
                dataRow["dCostTotal"] = action.PageParams["dCostTotal"];
                dataRow["Taxtotal"] = action.PageParams["Taxtotal"];
                this.CheckAndSave(dataRow);
            };

        }

        /// <summary>
        /// Renames the editor keys to the names ModInitWt receives. "dtotal" and "taxtotal" both
        /// carry the edited Taxtotal.
        /// </summary>
        private void CheckAndSave(IHashObject dataRow) {
            IHashObject Params = new HashObject();
            Params["szptypeid"] = dataRow["szptypeid"];
            Params["szbtypeid"] = dataRow["szbtypeid"];
            Params["dqty"] = dataRow["dQty"];
            Params["dCostTotal"] = dataRow["dCostTotal"];
            Params["taxtotal"] = dataRow["Taxtotal"];
            Params["szblockno"] = dataRow["szBlockno"];
            Params["szprodate"] = dataRow["szProdate"];
            Params["dcosttotal"] = dataRow["dCostTotal"];
            Params["type"] = dataRow["type"];
            Params["tax"] = dataRow["Tax"];
            Params["taxtotal"] = dataRow["Taxtotal"];
            Params["dtotal"] = dataRow["Taxtotal"];
            
            // The row index is read when the save reply arrives. RefreshPage reloads the current
            // page and then reselects that row.
            this.Service.ModInitWt(Params, (result) => {
                int rowIndex = this.MainForm.Grid.SelectedRowIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, () => {
                    this.MainForm.Grid.SelectedRowIndex = rowIndex;
                });
            });
            
        }

        /// <summary>
        /// Runs before each bind. The tree is shown only when SysCon.DirBoard is true, and money
        /// columns are masked as needed.
        /// </summary>
        internal void DoBeforDataBind(object sender, EventArgs e) {
            this.MainForm.BaseInfoTreeView.IsVisible = SysCon.DirBoard;
            this.CheckLimit();
        }

        /// <summary>
        /// Without permission 403 Select, money columns are masked per mode. Mode "1" masks only
        /// "costtotal"; mode "5" masks "taxtotal" too; mode "9" masks "price" and "total".
        /// </summary>
        private void CheckLimit() {
            if (!LimitUtils.Limit(403, OperatorLimit.Select, 0)) {
                string cmode = this.PageParams.GetValue<string>("cmode").ToUpper();
                switch (cmode) {
                    case "1":
                        ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "costtotal" });
                        break;
                    case "5":
                        ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "taxtotal", "costtotal" });
                        break;
                    case "9":
                        ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "price", "total" });
                        break;
                    default:
                        break;
                }
            }
        }

        internal void DoAfterDataBind(object sender, EventArgs e) {
            this.ShowGoBackButtonText();
        }

        /// <summary>
        /// Uses the first row's ptypeid to decide the level. A 5-character or empty id means the
        /// top level, so the button reads "关闭(C)". A longer id such as "0000100003" means a
        /// sub-category, so it reads "返回(C)".
        /// </summary>
        private void ShowGoBackButtonText() {
            string parid = (this.MainForm.Grid.DataSource[0] as HashObject).GetValue<string>("ptypeid", string.Empty);
            if (parid.Length == 5 || parid == string.Empty) {
                this.IsShowGobackButton(false);
            } else {
                this.IsShowGobackButton(true);
            }
        }

        private void IsShowGobackButton(bool isShow) {
            this.MainForm.FindControl<Button>("Close").Text = isShow ? "返回(C)" : "关闭(C)";
        }

        /// <summary>
        /// Nothing happens when no row is selected. A row with a non-zero "sonnum" is a category:
        /// its id becomes "parid" and the grid reloads its children. Any other row is edited, but
        /// only while the edit button is enabled.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e) {
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (this.MainForm.Grid.SelectedRowIndex == -1) {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();
            if (data.GetValue<int>("sonnum", 0) != 0) {
                this.PageParams["parid"] = data["ptypeid"].ToString();
                this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(this.PageParams);
                this.ChangeTreeView();
            } else {
                if (this.MainForm.FindControl<Button>("ChangeInit").IsEnabled) {
                    this.ChangeInit();
                }
            }
        }

        /// <summary>
        /// Maps the mode to the permission id needed to browse; unknown modes return 0.
        /// </summary>
        public override int Limit() {
            int limitid = 0;
            string cmode = this.PageParams.GetValue<string>("cmode").ToUpper();
            switch (cmode) {
                case "1":
                    limitid = 369;
                    break;
                case "5":
                    limitid = 370;
                    break;
                case "9":
                    limitid = 440;
                    break;
                default:
                    break;
            }
            return limitid;
        }

        public override OperatorLimit LimitType() {
            return OperatorLimit.Browse;
        }

        /// <summary>
        /// Copies the selector value into "btypeid" and shows the all-partners text for an empty or
        /// "00000" value. It then reloads the current page index and reselects the previous row
        /// through SelectOldIndex.
        /// </summary>
        internal void DoEditChange(object sender, EventArgs e) {
            this.PageParams["btypeid"] = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype").Value;
            if (this.PageParams.GetValue<string>("btypeid") == "" || this.PageParams.GetValue<string>("btypeid") == "00000") {
                this.MainForm.FindControl<GraspXWSelectorEdit>("Btype").Text = "全部单位";
            }
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageindex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () => {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
            });
        }

        /// <summary>
        /// The first data load goes through DoEditChange, so it already carries the partner
        /// selector's value.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e) {
            this.DoEditChange(sender, e);
        }
    }
}
