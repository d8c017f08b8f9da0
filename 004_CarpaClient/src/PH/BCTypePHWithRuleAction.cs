/*
 * Runs a page where the user builds a distribution: products to send from a chosen branch and
 * warehouse, plus target branches with weights, and then hands both lists to a detail page.
 * Initialize fills the send-type list and restores form and grid data passed in PageParams.
 * Products come from a product picker or from checked purchase bills. Target branches come from a
 * selector or a rule group, are deduplicated by bctypeid, and are filled with their default
 * warehouse, price and discount through the service callback. The shipping branch and warehouse
 * lock as soon as either grid holds rows, and most pickers refuse to open until a warehouse is
 * chosen. NextProcess checks both grids and the weights before moving on.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.PH.Proxy;
#endregion

namespace CarpaClient.PH
{
    public class BCTypePHWithRuleAction : PageAction<BCTypePHWithRuleForm, BCTypePHWithRuleServiceProxy>
    {
        #region Init

        public BCTypePHWithRuleAction(BCTypePHWithRuleForm form) :
            base(form)
        {
        }

        public BCTypePHWithRuleAction()
        {
        }

        #endregion
        #region Methods
        protected override BCTypePHWithRuleForm CreateForm()
        {
            // Builds the form from its GAML layout; the base PageAction calls this when no form
            // was passed to the constructor.
            return GamlReader.LoadForm<BCTypePHWithRuleForm>("PH/BCTypePHWithRule.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // ServerContext must hold an IList under "sendType"; VchUtils turns it into the
            // display list and the value string for the sendtype control.
            IList sendType = (IList)ServerContext["sendType"];
            string listItems = "";
            string valueItems = "";
            VchUtils.GetOpTypeDataSource(sendType, out listItems, out valueItems);
            Form.sendtype.ListItems = listItems;
            Form.sendtype.Value = valueItems;

            //如果形参PageParms中包括用户完成的表单，则加入表单实例中
            if (PageParams.ContainsKey("formData"))
            {
                // PageParams carries saved state back into a new instance, using the same keys
                // NextProcess writes; the cast requires a HashObject here.
                Form.DataSource = (HashObject)PageParams["formData"];
            }

            //如果形参PageParms中包括用户完成的表格一数据，则加入表格实例中
            if (PageParams.ContainsKey("gridPData"))
            {
                Form.gridP.DataSource = (IList)PageParams["gridPData"];
                // Loading restored rows goes through SetControlEnable, so a page reopened with
                // products keeps the branch and warehouse locked.
                SetControlEnable();
            }

            //如果形参PageParms中包括用户完成的表格二数据，则加入表格实例中
            if (PageParams.ContainsKey("gridBData"))
            {
                Form.gridB.DataSource = (IList)PageParams["gridBData"];
                SetControlEnable();
            }
        }

        #region 计算商品调拨数量
        internal void GetQty(object sender, EventArgs e)
        {
            // Quantities are derived per product row, so with no products there is nothing to
            // compute and the user is told to add products first.
            if (Form.gridP.RecordCount == 0)
            {
                MessageBox.Show("请先添加配货商品！");
                return;
            }

            // depandktype must hold a boxed int: 0 reads the realstock column, any other value
            // reads virtualstock; depandbili is a percentage, so 30 becomes 0.3.
            int qtyType = (int)Form.depandktype.Value;
            decimal depandBili = Convert.ToDecimal(Form.depandbili.Value) / 100;
            decimal depandkQty;
            IHashObject rowdata = new HashObject();

            for (int i = 0; i < Form.gridP.RecordCount; i++)
            {
                rowdata = Form.gridP.GetRowData(i);
                // Stock times ratio, for example realstock 37 at 30 percent gives 11.1 before
                // rounding.
                depandkQty = (qtyType == 0 ?
                    Convert.ToDecimal(rowdata["realstock"])
                  : Convert.ToDecimal(rowdata["virtualstock"])) * depandBili;
                // The product is rounded by DressMath.roundTo with the ConfigNum_Qty setting, and
                // any rounded result below zero becomes 0; for example virtualstock -20 at 50
                // percent gives -10, which is stored as 0.
                depandkQty = DressMath.roundTo
                    (depandkQty, (int)ServerContext["ConfigNum_Qty"]) < new decimal(0) ? 
                    new decimal(0) : DressMath .roundTo
                    (depandkQty, (int)ServerContext["ConfigNum_Qty"]);
                rowdata["sendqty"] = depandkQty;
                // Writes the computed sendqty back into row i so the grid shows it at once.
                Form.gridP.ModifyRowData(i, rowdata, true);
            }
        }
        #endregion
        #region 行已编辑
        internal void doCellBeginCellEditPtype(object sender, DataGridCellBeginEditEventArgs e)
        {
            // SelectedRowData is null when the grid has no current row, such as an empty grid; in
            // that case only the sendqty column is kept from entering edit mode.
            IHashObject row = Form.gridP.SelectedRowData;
            if (row == null)
            {
                if (e.Column.DataField.ToLower() == "sendqty")
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion
        #region 选择配货商品
        internal void doSelectPClick(object sender, SelectorButtonClickEventArgs e)
        {
            // A shipping warehouse is required because its id and name go to the product picker,
            // which scopes the product list to that branch and warehouse.
            if (Form.sKtype.Text == "" || Form.sKtype.Value.ToString() == "")
            {
                MessageBox.Show("请先选择发货仓库后继续！");
                Form.sKtype.Focus();
                return;
            }
            AddPtypeForPHAction page = new AddPtypeForPHAction();

            // A fixed, very wide date range is passed so the picker's date filter does not narrow
            // the product list.
            page.PageParams.Add("startdate", "2000-01-01");
            page.PageParams.Add("enddate", "2050-01-01");
            page.PageParams.Add("bctypeid", Form.Branch.Value.ToString());
            page.PageParams.Add("ktypeid", Form.sKtype.Value.ToString());
            page.PageParams.Add("bcfullname", Form.Branch.Text);
            page.PageParams.Add("kfullname", Form.sKtype.Text);

            page.ExecuteModal();

            //注册返回事件
            AddPtypeForPHForm popup = page.Form;
            // The handler reads the picked rows from the popup's PageParams under "SelectItems";
            // nothing happens if the list is null.
            popup.Ok += (sender1, e1) =>
            {
                IList SelectPtypeData = (IList)popup.PageParams["SelectItems"];

                if (SelectPtypeData != null)
                {
                    bool IsNotContainsPtype = true;
                    bool IsRepeat = false;
                    // The existing grid rows are read once before the loop, and each picked row is
                    // compared with that list.
                    IList gridPData = Form.gridP.SaveData();    //表格已有数据
                    string newPtypeid, newPctypeid, newPstypeid;
                    string dataGridPtypeid, dataGridPctypeid, dataGridPstypeid;
                    foreach (IHashObject row in SelectPtypeData)
                    {
                        //清空判断值
                        IsNotContainsPtype = true;
                        //表格为空，直接添加新行
                        if (gridPData != null)
                        {
                            newPtypeid = row.GetValue<string>("ptypeid");
                            newPctypeid = row.GetValue<string>("pctypeid");
                            newPstypeid = row.GetValue<string>("pstypeid");
                            foreach (IHashObject gridrow in gridPData)
                            {
                                dataGridPtypeid = gridrow.GetValue<string>("ptypeid");
                                dataGridPctypeid = gridrow.GetValue<string>("pctypeid");
                                dataGridPstypeid = gridrow.GetValue<string>("pstypeid");
                                // A product counts as already present only when ptypeid, pctypeid
                                // and pstypeid all match; the same ptypeid with a different
                                // pctypeid or pstypeid is added as a new row.
                                if (newPtypeid == dataGridPtypeid
                                    && newPctypeid == dataGridPctypeid
                                    && newPstypeid == dataGridPstypeid)
                                {
                                    IsNotContainsPtype = false;
                                    IsRepeat = true;
                                    break;
                                }
                            }
                        }
                        if (IsNotContainsPtype)
                        {
                            HashObject newRow = new HashObject();
                            newRow["ptypeid"] = row.GetValue<string>("ptypeid");
                            // Pickers return code and name either as usercode/fullname or as
                            // ptypeid_pusercode/ptypeid_pfullname; the prefixed key is used when
                            // the plain one is null.
                            newRow["pusercode"] = row.GetValue<string>("usercode") == null
                                ? row.GetValue<string>("ptypeid_pusercode")
                                : row.GetValue<string>("usercode");
                            newRow["pfullname"] = row.GetValue<string>("fullname") == null
                                ? row.GetValue<string>("ptypeid_pfullname")
                                : row.GetValue<string>("fullname");
                            newRow["pctypeid"] = row.GetValue<string>("pctypeid");
                            newRow["pcfullname"] = row.GetValue<string>("pctypeid_pcfullname");
                            newRow["pstypeid"] = row.GetValue<string>("pstypeid");
                            newRow["psfullname"] = row.GetValue<string>("pstypeid_psfullname");
                            // The picker's qty and virtualqty fill the realstock and virtualstock
                            // columns that GetQty reads, and sendqty starts at 0 until GetQty or
                            // the user fills it.
                            newRow["realstock"] = row.GetValue<string>("qty");
                            newRow["virtualstock"] = row.GetValue<string>("virtualqty");
                            newRow["sendqty"] = 0;
                            Form.gridP.AppendRowData(newRow);
                        }
                    }
                    // One message covers all skipped duplicates, shown after the whole selection
                    // is processed.
                    if (IsRepeat)
                    {
                        MessageBox.Show("选择的商品中包含已经存在的商品，已经忽略重复商品！");
                    }
                    // Focus moves to the sendqty column so the user can enter or check quantities
                    // next.
                    Form.gridP.Columns["sendqty"].Focus();
                }
            };
        }
        #endregion

        #region 行已编辑
        internal void doCellBeginCellEditBranch(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject row = Form.gridB.SelectedRowData;
            string fieldName = e.Column.DataField.ToLower();
            // With no selected row, the editable branch columns are cancelled and none of the
            // row-based checks below run, since they read values from the row.
            if (row == null)
            {
                //当前表格没有数据，阻止编辑
                if (fieldName == "kfullname" || fieldName == "price" || fieldName == "discount"
                    || fieldName == "proportion" || fieldName == "istjph")
                {
                    e.Cancel = true;
                }
                return;
            }

            //设置特殊编辑方式
            if (fieldName == "istjph")
            {
                // Branches whose bctypeid starts with this prefix cannot have istjph edited;
                // Substring(0, 5) needs an id of at least five characters.
                if (row.GetValue<string>("bctypeid").Substring(0, 5) == "00004")
                {
                    e.Cancel = true;
                }
            }
            else if (fieldName == "price" || fieldName == "discount")
            {
                // When istjph is set, price and discount are read-only; doChange clears both once
                // istjph becomes true, so the lock and the cleared values match. The cast needs a
                // stored bool.
                if ((bool)row["istjph"])
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region 设置机构和发货仓库控件可操作性
        void SetControlEnable()
        {
            // Branch and warehouse stay editable only while both grids are empty; for example 0
            // product rows and 2 branch rows give 2, so both controls are disabled. Changing them
            // after rows exist would leave rows based on another branch or warehouse.
            Form.Branch.IsEnabled = Form.gridP.RecordCount + Form.gridB.RecordCount == 0;
            Form.sKtype.IsEnabled = Form.gridP.RecordCount + Form.gridB.RecordCount == 0;
        }
        #endregion
        #region 选择配货机构
        internal void doSelectBCClick(object sender, SelectorButtonClickEventArgs e)
        {
            if (Form.sKtype.Text == "" || Form.sKtype.Value.ToString() == "")
            {
                MessageBox.Show("请先选择发货仓库后继续！");
                Form.sKtype.Focus();
                return;
            }
                
            // Selector settings are passed by position to NoControlCallSelector; the typed
            // shortcode is the search text and several rows may be returned.
            string selectortype = "C";
            string bildtype = "23";
            string shortCode = ((EditBase)e.Edit).Text;
            bool isExactSeacrh = true;
            bool isReturnMoreRow = true;
            string strwhere = "";
            // The extra filter leaves out the shipping branch itself; single quotes in its id are
            // doubled so the value stays inside the quoted literal.
            string strwhereadd = @" and branchid <> '" + Form.Branch.Value.ToString().Replace("'", "''") + "'";
            bool showStop = true;
            string userid = AppUtils.UserID;

            SelectorUtils.NoControlCallSelector(
                delegate(object sender1, EventArgs e1, IHashObject selecteddata)
                {
                    // The callback runs only when the selector returned at least one row.
                    if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                    {
                        bool IsNotContains;
                        bool IsRepeat = false;
                        // Existing branch rows are read here, before the service call, and each
                        // returned branch is compared with this list by bctypeid.
                        IList list = Form.gridB.SaveData();    //表格已有数据
                        bool IsNoStock = false;                //当前选择的机构是否包含没有设置默认发货仓库的机构
                        string BranchNameListOfNoStock = "以下机构尚未设置仓库，已经忽略以下机构：";
                        int NoStockCount = 0;
                        int returndatacount = selecteddata.GetValue<IList>("returndata").Count;
                        int ListSum = 0;
                        // GetDefaultInfoList takes the selected branches and answers through the
                        // delegate with each branch's default warehouse, price and discount; rows
                        // are added only inside that callback.
                        Service.GetDefaultInfoList
                            (selecteddata.GetValue<IList>("returndata"), false,
                        delegate(IList BranchWithDefaultInfo)
                        {
                            if (BranchWithDefaultInfo != null)
                            {
                                foreach (IHashObject row in BranchWithDefaultInfo)
                                {
                                    ListSum++;
                                    IsNotContains = true;
                                    if (list != null)
                                    {
                                        string newBranchid = row.GetValue<string>("bctypeid");
                                        foreach (IHashObject gridrow in list)
                                        {
                                            string gridBranchid = gridrow.GetValue<string>("bctypeid");
                                            if (newBranchid == gridBranchid)
                                            {
                                                IsNotContains = false;
                                                IsRepeat = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (IsNotContains)
                                    {
                                        HashObject newRow = new HashObject();
                                        newRow["bcusercode"] = row.GetValue<string>("bcusercode");
                                        newRow["bcfullname"] = row.GetValue<string>("bcfullname");
                                        newRow["bctypeid"] = row.GetValue<string>("bctypeid");
                                        newRow["istjph"] = false;
                                        // Branches added from the selector start with weight 1;
                                        // AddBCGroup takes the weight from the rule group instead.
                                        newRow["proportion"] = 1;
                                        // A branch without a default warehouse cannot receive
                                        // goods, so it is not added and is listed in the message
                                        // instead.
                                        if (row.GetValue<string>("ktypeid") == null || row.GetValue<string>("ktypeid") == "")
                                        {
                                            IsNoStock = true;
                                            NoStockCount++;
                                            // Only the first ten skipped names are listed and the
                                            // eleventh adds one ellipsis line, so 13 skipped
                                            // branches show 10 names and the ellipsis.
                                            if (NoStockCount <= 10)
                                            {
                                                BranchNameListOfNoStock += "\n" + newRow["bcfullname"];
                                            }
                                            else if (NoStockCount == 11)
                                            {
                                                BranchNameListOfNoStock += "\n...... ......";
                                            }
                                        }
                                        else
                                        {
                                            newRow["kfullname"] = row.GetValue<string>("kfullname");
                                            newRow["ktypeid"] = row.GetValue<string>("ktypeid");
                                            newRow["price"] = row.GetValue<string>("price");
                                            newRow["discount"] = row.GetValue<string>("discount");
                                            Form.gridB.AppendRowData(newRow);
                                        }
                                    }
                                }
                                if (IsRepeat || IsNoStock)
                                {
                                    string msg = "";
                                    msg += IsRepeat ? "选择的机构中包含已经存在的机构，已经忽略重复机构！" : "";
                                    // The line break is added only when both notices are present,
                                    // so a single notice has no stray blank line.
                                    msg += IsRepeat && IsNoStock ? "\n" : "";
                                    msg += IsNoStock ? BranchNameListOfNoStock : "";
                                    MessageBox.Show(msg);
                                }
                                // Focus moves to the weight column, which NextProcess sums.
                                Form.gridB.Columns["proportion"].Focus();
                            }
                        });
                    }
                }, selectortype, bildtype, shortCode, isExactSeacrh, isReturnMoreRow, strwhere, strwhereadd, showStop, userid);
        }
        #endregion

        #region 选择配货仓库
        internal void doSelectKClick(object sender, SelectorButtonClickEventArgs e)
        {
            // Row index and data are taken before the selector opens, so the chosen warehouse is
            // written to that row; a selected row is required because rowData is dereferenced at
            // once.
            int i = Form.gridB.SelectedRowIndex;
            IHashObject rowData = Form.gridB.SelectedRowData;

            string selectortype = "K";
            string bildtype = "";
            string shortCode = "";
            bool isExactSeacrh = false;
            bool isReturnMoreRow = true;
            string strwhere = "";
            // Only warehouses of the row's own branch are offered, with single quotes in its id
            // doubled.
            string strwhereadd = @" and branchid = '" + rowData["bctypeid"].ToString().Replace("'", "''") + "'";
            bool showStop = true;
            string userid = AppUtils.UserID;

            SelectorUtils.NoControlCallSelector(
                delegate(object sender1, EventArgs e1, IHashObject selecteddata)
                {
                    if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                    {
                        // Each returned row overwrites the same two fields, so when several
                        // warehouses come back the last one is kept.
                        foreach (IHashObject row in selecteddata.GetValue<IList>("returndata"))
                        {
                            rowData["kfullname"] = row.GetValue<string>("kfullname");
                            rowData["ktypeid"] = row.GetValue<string>("ktypeid");
                        }
                        Form.gridB.ModifyRowData(i, rowData, true);
                    }
                }, selectortype, bildtype, shortCode, isExactSeacrh, isReturnMoreRow, strwhere, strwhereadd, showStop, userid);
        }
        #endregion

        #region 数据编辑改动
        internal void doChange(object sender, ColumnChangeEventArgs e)
        {
            //执行其他操作
            if (e.Column.DataField.ToLower() == "istjph")
            {
                IHashObject rowData;
                int i;
                rowData = Form.gridB.SelectedRowData;
                i = Form.gridB.SelectedRowIndex;
                // The value is compared as lowercase text, so a bool true and the string "True"
                // both match; price and discount are blanked to match the edit lock in
                // doCellBeginCellEditBranch.
                if (rowData["istjph"].ToString().ToLower() == "true")
                {
                    rowData["price"] = "";
                    rowData["discount"] = "";
                    Form.gridB.ModifyRowData(i, rowData, true);
                }
            }
            else if (e.Value.ToString() == "")
            {
                switch (e.Column.DataField.ToLower())
                {
                    case "pusercode":
                    case "pfullname":
                        Form.gridP.DeleteSelectedRow();
                        break;
                    case "bcusercode":
                    case "bcfullname":
                        Form.gridB.DeleteSelectedRow();
                        break;
                }
            }
        }
        #endregion

        #region 调入订单和入库单
        internal void CallBill(object sender, EventArgs e)
        {
            // Bills are loaded for the chosen branch and warehouse, so the warehouse must be set
            // first.
            if (Form.sKtype.Text == "" || Form.sKtype.Value.ToString() == "")
            {
                MessageBox.Show("请先选择发货仓库后继续！");
                Form.sKtype.Focus();
                return;
            }

            SelectBillAction page = new SelectBillAction();
            // The buttons map to result 0, 1 and 2; 2 is cancel and returns with no change.
            MessageBox.Ask("注意：成功调入单据的商品信息后，将清空表格上原有的商品信息！\n请选择要调入的单据类型："
                , new string[3] { "采购订单", "采购入库单", "取消" }
                , delegate(int result)
                {
                    if (result == 2)
                        return;
                    string vchlist = "";
                    string branchid = Form.Branch.Value.ToString();
                    string ktypeid = Form.sKtype.Value.ToString();
                    int isorder;
                    string selectType;
                    string vchType;
                    // The first button sets isorder to 1 along with its select and voucher type
                    // codes; the second sets isorder to 0 with its own codes.
                    if (result == 0)
                    {
                        selectType = "2";
                        vchType = "7";
                        isorder = 1;
                    }
                    else
                    {
                        selectType = "1";
                        vchType = "34";
                        isorder = 0;
                    }

                    page.PageParams.Add("selecttype", selectType);
                    page.PageParams.Add("vchtype", vchType);
                    page.PageParams.Add("forAutoPH", "1");
                    page.PageParams.Add("bctypeid", Form.Branch.Value.ToString());
                    page.PageParams.Add("bcfullname", Form.Branch.Text.ToString());
                    page.PageParams.Add("ktypeid", Form.sKtype.Value.ToString());
                    page.PageParams.Add("kfullname", Form.sKtype.Text.ToString());

                    page.ExecuteModal();

                    SelectBillForm popup = page.Form;
                    // After confirmation, only rows of the popup grid that have a "checked" key
                    // set to true are used.
                    popup.Ok += (sender1, e1) =>
                    {
                        IList list = popup.GetControl<XWGrid>("gridndx").DataSource;
                        foreach (IHashObject row in list)
                        {
                            if (row.ContainsKey("checked"))
                            {
                                if (row.GetValue<bool>("checked"))
                                {
                                    // Voucher codes are joined with a comma after each one, so two
                                    // checked bills A and B give "A,B,".
                                    vchlist += row.GetValue<string>("vchcode") + ",";
                                }
                            }
                        }
                        // The branch and warehouse ids were captured when the bill type was
                        // chosen, and the returned products replace gridP's data as a whole, not
                        // appended, as the prompt warns.
                        Service.GetBillPtypeData
                            (vchlist, branchid, ktypeid, isorder,
                        delegate(IList ptypeData)
                        {
                            Form.gridP.DataSource = ptypeData;
                            SetControlEnable();
                        });
                    };
                }
            );
        }
        #endregion

        #region 清空配货商品
        internal void ClearPtype(object sender, EventArgs e)
        {
            // Emptying the product grid may unlock branch and warehouse, if the branch grid is
            // also empty.
            Form.gridP.Clear();
            SetControlEnable();
        }
        #endregion
        #region 调入配货规则组
        internal void AddBCGroup(object sender, EventArgs e)
        {
            // The warehouse check matches the other pickers, although a rule group is selected
            // without it.
            if (Form.sKtype.Text == "" || Form.sKtype.Value.ToString() == "")
            {
                MessageBox.Show("请先选择发货仓库后继续！");
                Form.sKtype.Focus();
                return;
            }
            BCTypePHRuleSetAction page = new BCTypePHRuleSetAction();

            // "Select" mode makes the rule-set page return chosen groups through PageParams
            // "SelectItems" on Ok.
            page.PageParams.Add("Mode", "Select");

            page.ExecuteModal();

            BCTypePHRuleSetForm popup = page.Form;
            popup.Ok += (sender1, e1) =>
            {
                IList SelectItems = (IList)popup.PageParams["SelectItems"];

                if ((SelectItems != null) && (SelectItems.Count > 0))
                {
                    int count = SelectItems.Count;
                    bool IsNotContains = true;
                    bool IsRepeat = false;
                    bool IsOutBranch = false;
                    IList list = Form.gridB.SaveData();    //表格已有数据
                    bool IsNoStock = false;                //当前选择的机构是否包含没有设置默认发货仓库的机构
                    string BranchNameListOfNoStock = "以下机构尚未设置仓库，已经忽略以下机构：";
                    int NoStockCount = 0;
                    int ListSum = 0;
                    // The second argument is true here and false for the branch selector; the
                    // callback rows carry a proportion column that is used as the weight below.
                    Service.GetDefaultInfoList
                        (SelectItems, true,
                    delegate(IList BranchWithDefaultInfo)
                    {
                        if (BranchWithDefaultInfo != null)
                        {
                            foreach (IHashObject row in BranchWithDefaultInfo)
                            {
                                ListSum++;
                                IsNotContains = true;
                                if (list != null)
                                {
                                    string newBranchid = row.GetValue<string>("bctypeid");
                                    foreach (IHashObject gridrow in list)
                                    {
                                        string gridBranchid = gridrow.GetValue<string>("bctypeid");
                                        if (newBranchid == gridBranchid)
                                        {
                                            IsNotContains = false;
                                            IsRepeat = true;
                                            break;
                                        }
                                    }
                                }
                                if (IsNotContains)
                                {
                                    // Rule groups can contain the shipping branch, which the
                                    // branch selector already filters out, so it is skipped here
                                    // and reported.
                                    if (row.GetValue<string>("bctypeid") == Form.Branch.Value.ToString())
                                    {
                                        IsOutBranch = true;
                                    }
                                    else
                                    {
                                        HashObject newRow = new HashObject();
                                        newRow["bcusercode"] = row.GetValue<string>("bcusercode");
                                        newRow["bcfullname"] = row.GetValue<string>("bcfullname");
                                        newRow["bctypeid"] = row.GetValue<string>("bctypeid");
                                        newRow["istjph"] = false;
                                        // The weight is read as an int from the rule group row
                                        // instead of the fixed 1 used by the selector.
                                        newRow["proportion"] = row.GetValue<int>("proportion");
                                        if (row.GetValue<string>("ktypeid") == null || row.GetValue<string>("ktypeid") == "")
                                        {
                                            IsNoStock = true;
                                            NoStockCount++;
                                            if (NoStockCount <= 10)
                                            {
                                                BranchNameListOfNoStock += "\n" + newRow["bcfullname"];
                                            }
                                            else if (NoStockCount == 11)
                                            {
                                                BranchNameListOfNoStock += "\n...... ......";
                                            }
                                        }
                                        else
                                        {
                                            newRow["kfullname"] = row.GetValue<string>("kfullname");
                                            newRow["ktypeid"] = row.GetValue<string>("ktypeid");
                                            newRow["price"] = row.GetValue<string>("price");
                                            newRow["discount"] = row.GetValue<string>("discount");
                                            Form.gridB.AppendRowData(newRow);
                                        }
                                    }
                                }
                            }
                            if (IsOutBranch || IsRepeat || IsNoStock)
                            {
                                string msg = "";
                                msg += IsOutBranch ? "选择的机构中包含发货机构，已经忽略发货机构！" : "";
                                // Each break goes between two notices only when both are present,
                                // so any mix of the three flags gives one clean message.
                                msg += IsOutBranch && (IsRepeat || IsNoStock) ? "\n" : "";
                                msg += IsRepeat ? "选择的机构中包含已经存在的机构，已经忽略重复机构！" : "";
                                msg += IsRepeat && IsNoStock ? "\n" : "";
                                msg += IsNoStock ? BranchNameListOfNoStock : "";
                                MessageBox.Show(msg);
                            }
                            Form.gridB.Columns["proportion"].Focus();
                        }
                    });
                }
            };
        }
        #endregion
        #region 清空配货机构
        internal void ClearBranch(object sender, EventArgs e)
        {
            // Emptying the branch grid may unlock branch and warehouse, if the product grid is
            // also empty.
            Form.gridB.Clear();
            SetControlEnable();
        }
        #endregion

        #region 进下一步
        internal void NextProcess(object sender, EventArgs e)
        {
            // The form data is cloned so the detail page gets its own copy of the header values.
            IHashObject formData = Form.SaveData().Clone();
            IList gridPData = Form.gridP.SaveData();
            IList gridBData = Form.gridB.SaveData();
            if (gridPData.Count == 0 || gridBData.Count == 0)
            {
                string erroritem;
                // The message names whichever list is missing, or both.
                if (gridPData.Count == 0 && gridBData.Count == 0)
                {
                    erroritem = "配货商品及配货机构";
                }
                else if (gridPData.Count == 0)
                {
                    erroritem = "配货商品";
                }
                else
                {
                    erroritem = "配货机构";
                }
                MessageBox.Show("请选择" + erroritem + "后继续！");
            }
            else
            {
                decimal PropSum = 0;
                // Weights are summed as decimals; for example weights 1 and 3 give 4 and the user
                // can go on, while all-zero weights give 0 and stop here.
                foreach (IHashObject row in gridBData)
                {
                    PropSum += Convert.ToDecimal(row["proportion"]);
                }
                if (PropSum <= 0)
                {
                    MessageBox.Show("机构权重之和为零，请先设置机构权重后继续！");
                    return;
                }
                else
                {
                    BCTypePHWithRuleDetailAction page = new BCTypePHWithRuleDetailAction();
                    HashObject newPageParam = new HashObject();
                    // The keys match those Initialize reads, and useTempBill is passed as false.
                    newPageParam["formData"] = formData;
                    newPageParam["gridPData"] = gridPData;
                    newPageParam["gridBData"] = gridBData;
                    newPageParam["useTempBill"] = false;
                    page.PageParams = newPageParam;
                    page.ExecuteModal();
                    // DoOk runs after the detail page's ExecuteModal returns.
                    Form.DoOk();
                }
            }
        }
        #endregion

        /// <summary>
        /// Its signature matches the selector callback in doSelectBCClick, and it processes branch
        /// rows the same way: it drops duplicates by bctypeid, gives weight 1, and skips branches
        /// without a default warehouse.
        /// </summary>
        private void acc(object sender1, EventArgs e1, IHashObject selecteddata)
        {
            if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
            {
                bool IsNotContains;
                bool IsRepeat = false;
                IList list = Form.gridB.SaveData();    //表格已有数据
                bool IsNoStock = false;                //当前选择的机构是否包含没有设置默认发货仓库的机构
                string BranchNameListOfNoStock = "以下机构尚未设置仓库，已经忽略以下机构：";
                int NoStockCount = 0;
                int returndatacount = selecteddata.GetValue<IList>("returndata").Count;
                int ListSum = 0;
                Service.GetDefaultInfoList
                    (selecteddata.GetValue<IList>("returndata"), false,
                delegate(IList BranchWithDefaultInfo)
                {
                    if (BranchWithDefaultInfo != null)
                    {
                        foreach (IHashObject row in BranchWithDefaultInfo)
                        {
                            ListSum++;
                            IsNotContains = true;
                            if (list != null)
                            {
                                string newBranchid = row.GetValue<string>("bctypeid");
                                foreach (IHashObject gridrow in list)
                                {
                                    string gridBranchid = gridrow.GetValue<string>("bctypeid");
                                    if (newBranchid == gridBranchid)
                                    {
                                        IsNotContains = false;
                                        IsRepeat = true;
                                        break;
                                    }
                                }
                            }
                            if (IsNotContains)
                            {
                                HashObject newRow = new HashObject();
                                newRow["bcusercode"] = row.GetValue<string>("bcusercode");
                                newRow["bcfullname"] = row.GetValue<string>("bcfullname");
                                newRow["bctypeid"] = row.GetValue<string>("bctypeid");
                                newRow["istjph"] = false;
                                newRow["proportion"] = 1;
                                if (row.GetValue<string>("ktypeid") == null || row.GetValue<string>("ktypeid") == "")
                                {
                                    IsNoStock = true;
                                    NoStockCount++;
                                    if (NoStockCount <= 10)
                                    {
                                        BranchNameListOfNoStock += "\n" + newRow["bcfullname"];
                                    }
                                    else if (NoStockCount == 11)
                                    {
                                        BranchNameListOfNoStock += "\n...... ......";
                                    }
                                }
                                else
                                {
                                    newRow["kfullname"] = row.GetValue<string>("kfullname");
                                    newRow["ktypeid"] = row.GetValue<string>("ktypeid");
                                    newRow["price"] = row.GetValue<string>("price");
                                    newRow["discount"] = row.GetValue<string>("discount");
                                    Form.gridB.AppendRowData(newRow);
                                }
                            }
                        }
                        if (IsRepeat || IsNoStock)
                        {
                            string msg = "";
                            msg += IsRepeat ? "选择的机构中包含已经存在的机构，已经忽略重复机构！" : "";
                            msg += IsRepeat && IsNoStock ? "\n" : "";
                            msg += IsNoStock ? BranchNameListOfNoStock : "";
                            MessageBox.Show(msg);
                        }
                        Form.gridB.Columns["proportion"].Focus();
                    }
                });
            }
        }

        /// <summary>
        /// Runs after product grid changes so the branch and warehouse lock follows the current row
        /// counts.
        /// </summary>
        internal void doGridPChanged(object sender, EventArgs e)
        {
            SetControlEnable();
        }

        /// <summary>
        /// Same as doGridPChanged for the branch grid; both are needed because the lock depends on
        /// the row counts of both grids.
        /// </summary>
        internal void doGridBChanged(object sender, EventArgs e)
        {
            SetControlEnable();
        }

        #endregion
    }
}
