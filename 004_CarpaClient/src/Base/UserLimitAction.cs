/*
 * Drives the user permission form. Selecting an employee loads that user's whole permission string
 * into limitString, which four tabs (bills, reports, other rights, finance) display and edit. Each
 * tab pairs a category list box with a grid that InitGridData rebuilds from the fixed tables in
 * the Init*Grid methods. AddBillData turns each table entry into a row showing ★ for each '1' in
 * that item's four-character segment. Double-clicks and column select-all toggles rewrite segments
 * and set limitChanged, and the string is sent to the service when another employee is selected or
 * the form closes.
 */
namespace CarpaClient.Base
{
    #region 命名空间引用
    using CarpaServer.Tc.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using CarpaClient;
    using GraspControls;
    using System.ComponentModel;
    using System.Windows.Threading;
    using CarpaClient.Common;
    using CarpaServer.Report.Proxy;
    using System.Windows;
    using CarpaClient.Tc;
    using CarpaClient.Vch;
    #endregion
    /// <summary>
    /// Page action binding UserLimitForm to the user-limit service proxy, which the code reaches
    /// through Service; the GAML page calls the internal Do* handlers below.
    /// </summary>
    public class UserLimitAction : PageAction<UserLimitForm, CarpaServer.Base.Proxy.UserLimitServiceProxy>// *权限设置 窗体基类*
    {
        #region 构造函数
        public UserLimitAction(UserLimitForm form)
            : base(form)
        {
        }

        public UserLimitAction()
        {
        }

        /// <summary>
        /// Builds the form from the Base/UserLimit.gaml layout, which supplies every grid, list
        /// box, tab page and button reached through Form.
        /// </summary>
        protected override UserLimitForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UserLimitForm>("Base/UserLimit.gaml");
        }
        #endregion

        #region 1.声明全局控制变量
        /// <summary>
        /// Whole permission string of the selected user. LimitUtils.GetLimitStr and SetLimitStr
        /// read and replace the four-character segment (view, input, post, print) of one limit ID
        /// inside it. It is reloaded from the employee row's "limit" field when the selection
        /// changes and sent as szLimit when saving.
        /// </summary>
        public string limitString;//离开用户列表时，该变量中存放当前用户这次修改的权限字符串
        /// <summary>
        /// ID of the user whose permissions are shown. It starts as the logged-in user and is
        /// replaced from the selected employee row by InitGridData; "00000" and an empty ID block
        /// editing, saving and deleting throughout the class.
        /// </summary>
        private string currentUserID = UserInfo.UserID;//当前选中用户的ID
        /// <summary>
        /// Set by BatchModLimit and SetLimit when a segment is rewritten; DoSelectChange saves
        /// limitString to the service only while this is true, then clears it.
        /// </summary>
        private bool limitChanged = false;// 用户的权限是否修改过
        /// <summary>
        /// Value of the selected category item in the active tab's list box, parsed by
        /// InitGridData. AddBillData keeps a row only when limitNo is 0 (the first item of every
        /// list, whose Value is "0") or equals the row's limitPart.
        /// </summary>
        private int limitNo;//用户权限设置窗口由组页面组成，组页面中的一个ListBox的项对应一个grid中的某些行
        /*为了后续的处理，这些行是连续的，这样可以减小性能开销。当组页面对应的listBox改变时，
        相应的grid显示其中的一些行，行的范围由函数中的limitPart和limitNo共同参与确定*/
        #endregion

        #region 2.初始化方法
        public override void Initialize()
        {
            // LoadListItem fills the list boxes whose item Values InitGridData later parses into
            // limitNo, so it has to run before any grid is rebuilt.
            base.Initialize();
            BusinessComm.WriteLog("用户及权限设置", "执行", "", 0);
            LoadListItem();
            //设置全选按钮的事件响应函数
            LimitColumn billTypeColumn = (LimitColumn)Form.BillGrid.Columns["billtype"];
            LimitColumn viewColumn = (LimitColumn)Form.BillGrid.Columns["view"];
            LimitColumn inputColumn = (LimitColumn)Form.BillGrid.Columns["input"];
            LimitColumn postColumn = (LimitColumn)Form.BillGrid.Columns["post"];
            LimitColumn printColumn = (LimitColumn)Form.BillGrid.Columns["print"];

            billTypeColumn.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(BillAllAfterToggleSelectAll);
            viewColumn.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(BillViewAfterToggleSelectAll);
            inputColumn.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(BillInputAfterToggleSelectAll);
            postColumn.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(BillPostAfterToggleSelectAll);
            printColumn.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(BillPrintAfterToggleSelectAll);

            // The report grid gets only name, view and input toggles; its rows use configurations
            // such as "1100", so post and print are never settable there.
            LimitColumn billTypeColumnReport = (LimitColumn)Form.ReportGrid.Columns["billtype"];
            LimitColumn viewColumnReport = (LimitColumn)Form.ReportGrid.Columns["view"];
            LimitColumn inputColumnReport = (LimitColumn)Form.ReportGrid.Columns["input"];
            billTypeColumnReport.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(RepAllAfterToggleSelectAll);
            viewColumnReport.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(RepViewAfterToggleSelectAll);
            inputColumnReport.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(RepInputAfterToggleSelectAll);


            LimitColumn billTypeColumnOther = (LimitColumn)Form.OtherGrid.Columns["billtype"];
            LimitColumn viewColumnOther = (LimitColumn)Form.OtherGrid.Columns["view"];
            LimitColumn inputColumnOther = (LimitColumn)Form.OtherGrid.Columns["input"];
            LimitColumn postColumnOther = (LimitColumn)Form.OtherGrid.Columns["post"];
            LimitColumn printColumnOther = (LimitColumn)Form.OtherGrid.Columns["print"];
            billTypeColumnOther.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(OtherAllAfterToggleSelectAll);
            viewColumnOther.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(OtherViewAfterToggleSelectAll);
            inputColumnOther.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(OtherInputAfterToggleSelectAll);
            postColumnOther.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(OtherPostAfterToggleSelectAll);
            printColumnOther.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(OtherPrintAfterToggleSelectAll);

            // The finance grid has no print toggle; its post column is wired to
            // financePrintAfterToggleSelectAll, which applies column index 3 (post).
            LimitColumn billTypeColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["billtype"];
            LimitColumn viewColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["view"];
            LimitColumn inputColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["input"];
            LimitColumn postColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["post"];
            billTypeColumnFinance.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(financeAllAfterToggleSelectAll);
            viewColumnFinance.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(financeViewAfterToggleSelectAll);
            inputColumnFinance.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(financeInputAfterToggleSelectAll);
            postColumnFinance.AfterToggleSelectAll += new EventHandler<LimitColumnEventArgs>(financePrintAfterToggleSelectAll);

            // Select-all toggles start disabled and cleared; DoSelectChange and
            // DoListSelectedChange enable them once a user other than "00000" is selected.
            LimitColumnControl(false, false);

            // The two flag columns of the employee grid become visible only when the service
            // reports POS support.
            if (Service.HasPos())
            {
                Form.GridEmploye.Columns["sysflagstr"].IsVisible = true;
                Form.GridEmploye.Columns["posflagstr"].IsVisible = true;
            }
        }
        #endregion

        #region 3.FORM加载时执行项目
        /// <summary>
        /// Fills the four category list boxes. Each item's Value is the limitPart that AddBillData
        /// compares with limitNo, so a category's rows can be filtered to only through an item
        /// listed here. The SysData conditions mirror those around the matching rows in the
        /// Init*Grid methods. Values are not in display order: "加盟店类单据" (13) is listed before 10.
        /// </summary>
        private void LoadListItem()//为左边的ListBox加载数据
        {
            Form.BillListBox.Items.Add(new ListItem() { Text = "全部单据", Value = "0" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "进货类单据", Value = "1" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "销售类单据", Value = "2" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "库存类单据", Value = "3" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "财务类单据", Value = "4" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "代销类单据", Value = "5" });
            // The same FINANCE test drops the limitPart 6 rows in InitBillGrid and the category 7
            // report rows in InitRepGrid.
            if (!SysData.FINANCE)
            {
                Form.BillListBox.Items.Add(new ListItem() { Text = "借欠类单据", Value = "6" });
            }
            Form.BillListBox.Items.Add(new ListItem() { Text = "委外类单据", Value = "7" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "账外库存类单据", Value = "8" });
            Form.BillListBox.Items.Add(new ListItem() { Text = "配送类单据", Value = "9" });
            // MenType 1 or 2 adds category 13; InitBillGrid then adds different rows under 13
            // depending on which of the two it is.
            if (SysData.MenType == 1 || SysData.MenType == 2)
            {
                Form.BillListBox.Items.Add(new ListItem() { Text = "加盟店类单据", Value = "13" });
            }
            // Versions 2 and 3 hide production (10). The kit item (11) is added only when the
            // version is also not 1, while InitBillGrid adds limitPart 11 rows only for versions 0
            // and 4.
            if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)//商超版本、进销存不显示
            {
                Form.BillListBox.Items.Add(new ListItem() { Text = "生产组装类单据", Value = "10" });
                if (SysData.TraDevVersion != 1)//进销存
                {
                    Form.BillListBox.Items.Add(new ListItem() { Text = "组合套件类单据", Value = "11" });
                }
            }
            if (SysData.TraDevVersion != 2)//进销存不显示
            {
                Form.BillListBox.Items.Add(new ListItem() { Text = "实物库存单据", Value = "12" });
            }

            // Report categories; "其它类报表" carries Value 10 and matches the limitPart 10 rows in
            // InitRepGrid such as "全能进销存变动表".
            Form.RepListBox.Items.Add(new ListItem() { Text = "全部报表", Value = "0" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "进货类报表", Value = "1" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "销售类报表", Value = "2" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "库存类报表", Value = "3" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "往来类报表", Value = "4" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "财务类报表", Value = "5" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "代销类报表", Value = "6" });
            if (!SysData.FINANCE)
            {
                Form.RepListBox.Items.Add(new ListItem() { Text = "借欠类报表", Value = "7" });
            }
            Form.RepListBox.Items.Add(new ListItem() { Text = "委外类报表", Value = "8" });
            Form.RepListBox.Items.Add(new ListItem() { Text = "配送类报表", Value = "9" });
            if (SysData.MenType == 1 || SysData.MenType == 2)
            {
                Form.RepListBox.Items.Add(new ListItem() { Text = "加盟店类报表", Value = "13" });
            }
            Form.RepListBox.Items.Add(new ListItem() { Text = "其它类报表", Value = "10" });
            if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)//商超版本、进销存不显示
            {
                Form.RepListBox.Items.Add(new ListItem() { Text = "生产组装类报表", Value = "11" });
                if (SysData.TraDevVersion != 1)//进销存
                {
                    Form.RepListBox.Items.Add(new ListItem() { Text = "组合套件销售报表", Value = "12" });
                }
            }

            // Other-rights categories. Item 21 needs both SupportPos and HadPosData, the same test
            // InitOtherGrid uses for its limitPart 21 rows.
            Form.OtherListBox.Items.Add(new ListItem() { Text = "全部权限", Value = "0" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "基本信息", Value = "1" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "期初建账", Value = "2" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "辅助功能", Value = "3" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "系统维护", Value = "4" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "单据其它权限", Value = "5" });
            if (SysData.SupportPos && SysData.HadPosData())
            {
                Form.OtherListBox.Items.Add(new ListItem() { Text = "现金券管理", Value = "21" });
            }
            Form.OtherListBox.Items.Add(new ListItem() { Text = "促销管理", Value = "6" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "CRM相关权限", Value = "7" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "物流配货管理", Value = "12" });
            if (SysData.TraDevVersion != 2)//进销存不显示
            {
                Form.OtherListBox.Items.Add(new ListItem() { Text = "实物仓库", Value = "10" });
            }
            Form.OtherListBox.Items.Add(new ListItem() { Text = "固定资产(卡片)", Value = "11" });
            if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)//商超版本、进销存不显示
            {
                Form.OtherListBox.Items.Add(new ListItem() { Text = "生产组装类", Value = "8" });
            }
            Form.OtherListBox.Items.Add(new ListItem() { Text = "销售计划类", Value = "13" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "获利返利类", Value = "14" });
            if (SysData.SupportDZT)
            {
                Form.OtherListBox.Items.Add(new ListItem() { Text = "店账通", Value = "9" });
            }
            Form.OtherListBox.Items.Add(new ListItem() { Text = "第三方支付", Value = "15" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "微信公众号", Value = "16" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "钉钉消息", Value = "17" });
            Form.OtherListBox.Items.Add(new ListItem() { Text = "短信服务", Value = "18" });
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4 || SysData.TraDevVersion == 3)
            {
                Form.OtherListBox.Items.Add(new ListItem() { Text = "网店管理", Value = "19" });
            }
            if (SysData.MenType == 2)
            {
                Form.OtherListBox.Items.Add(new ListItem() { Text = "加盟店类权限", Value = "20" });
            }
            Form.OtherListBox.Items.Add(new ListItem() { Text = "零售权限", Value = "22" });


            // Finance categories 1 to 6 match the limitPart values used in InitFinanceGrid.
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "全部", Value = "0" });
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "基本信息", Value = "1" });
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "期初财务", Value = "2" });
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "凭证处理", Value = "3" });
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "期末处理", Value = "4" });
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "会计账表", Value = "5" });
            Form.FinanceListBox.Items.Add(new ListItem() { Text = "其它权限", Value = "6" });
        }

        /// <summary>
        /// Builds one grid row or skips it. The arguments are the display name, a four-character
        /// configuration saying which of view, input, post and print may be set ('0' means always
        /// blank), limitPart (category Value), limitPageNo (1 bills, 2 reports, 3 other, 4 finance
        /// in the Init*Grid callers) and the limit ID locating the item's segment in limitString.
        /// Every call registers the item through AddAlimitData, even when the filter drops the row.
        /// </summary>
        public void AddBillData(string limitName, string limitCfg, int limitPart, int limitPageNo, int limitID, IHashObjectList billList)
        {
            string szLimit;
            IHashObject row = new HashObject();
            // Reads this item's current flags from limitString for currentUserID; for example
            // "1010" means view and post are granted.
            szLimit = LimitUtils.GetLimitStr(limitID, limitString, currentUserID);//从数据库中提取权限
            AddAlimitData(limitName, limitID, limitPageNo);
            // With limitNo 2 (the "销售类单据" item) only entries passed with limitPart 2 reach the
            // list; limitNo 0 keeps them all.
            if (this.limitNo == 0 || limitPart == this.limitNo)
            {
                row.Add("billtype", limitName);
                row.Add("limitid", limitID);
                // Adds the four display cells and their *mod flags before the row is appended to
                // the list.
                AddBillDataRow(limitCfg, szLimit, row, billList, limitPageNo);
                billList.Add(row);
            }
        }

        /// <summary>
        /// Bill grid header handlers: each forwards its fixed column index to BatchModLimit on the
        /// bill grid.
        /// </summary>
        private void BillAllAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.BillGrid, 0, e.IsSelectAll);
        }

        private void BillViewAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.BillGrid, 1, e.IsSelectAll);
        }

        private void BillInputAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.BillGrid, 2, e.IsSelectAll);
        }

        private void BillPostAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.BillGrid, 3, e.IsSelectAll);
        }

        private void BillPrintAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.BillGrid, 4, e.IsSelectAll);
        }

        /// <summary>
        /// Report grid header handlers, same pattern with indexes 0 to 2.
        /// </summary>
        private void RepAllAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.ReportGrid, 0, e.IsSelectAll);
        }

        private void RepViewAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.ReportGrid, 1, e.IsSelectAll);
        }

        private void RepInputAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(Form.ReportGrid, 2, e.IsSelectAll);
        }

        /// <summary>
        /// Other-grid handlers find their grid through the sender's OwningGrid. Toggling the name
        /// or view column also refreshes the employee level via UpdateELexvel; the input, post and
        /// print toggles do not.
        /// </summary>
        private void OtherAllAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 0, e.IsSelectAll);
            UpdateELexvel();
        }

        private void OtherViewAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 1, e.IsSelectAll);
            UpdateELexvel();
        }

        private void OtherInputAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 2, e.IsSelectAll);
        }

        private void OtherPostAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 3, e.IsSelectAll);
        }

        private void OtherPrintAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            // Returns without change when the column belongs to the finance grid, which has no
            // print column.
            if (((sender as LimitColumn).OwningGrid).Name == Form.FinanceGrid.Name) return;
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 4, e.IsSelectAll);
        }
        /// <summary>
        /// Finance handlers also resolve the grid from the sender and do not refresh the employee
        /// level.
        /// </summary>
        private void financeAllAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 0, e.IsSelectAll);
        }

        private void financeViewAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 1, e.IsSelectAll);
        }

        private void financeInputAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 2, e.IsSelectAll);
        }

        private void financePrintAfterToggleSelectAll(object sender, LimitColumnEventArgs e)
        {
            // Attached to the finance post column; index 3 makes BatchModLimit set the post flag.
            BatchModLimit(((sender as LimitColumn).OwningGrid as XWGrid), 3, e.IsSelectAll);
        }
        #endregion

        #region 4.刷新修改钥匙级别，用于保存时上传
        /// <summary>
        /// Recomputes the selected employee's "leve" cell from the current limitString: "高级" when
        /// Service.CheckIsHighLevel returns true for that user's etypeid, otherwise "普通".
        /// OtherActionPage_Closed reads this cell to demand a high-level key.
        /// </summary>
        private void UpdateELexvel()
        {
            // The selected employee row is the user being edited, since InitGridData took
            // currentUserID from it.
            int selectedIndex = Form.GridEmploye.SelectedRowIndex;
            IHashObject row = Form.GridEmploye.GetRowData(selectedIndex);
            row["leve"] = Service.CheckIsHighLevel(row.GetValue<string>("etypeid"), limitString) ? "高级" : "普通";
            Form.GridEmploye.ModifyRowData(selectedIndex, row);
        }
        #endregion

        #region 5.批量修改权限
        /// <summary>
        /// Applies a header select-all toggle to every row of the given grid and writes each row's
        /// resulting four flags back into limitString. A cell only receives ★ when its *mod flag is
        /// not "0", so positions fixed blank by the configuration stay blank.
        /// </summary>
        private void BatchModLimit(XWGrid MainGrid, int columnIndex, bool IsSelectAll)
        {
            // The "00000" user and an empty ID are not edited; in that case limitString and
            // limitChanged are left untouched.
            if ((currentUserID != "00000") && (currentUserID != ""))
            {
                // Rows are visited by index; FindRowData and ModifyRowData use the same index, so
                // each written row replaces the one it was read from.
                for (int rowCount = MainGrid.RowCount, i = 0; i < rowCount; i++)
                {
                    IHashObject row = MainGrid.FindRowData(i);//i是有序的
                    switch (columnIndex)
                    {
                        // Name column: selecting sets every settable flag, clearing empties all
                        // four. Example: a "1101" row with select-all gets view, input and print ★
                        // and post blank.
                        case 0:
                            row["view"] = IsSelectAll && (row["viewmod"].ToString() != "0") ? "★" : string.Empty;
                            row["input"] = IsSelectAll && (row["inputmod"].ToString() != "0") ? "★" : string.Empty;
                            row["post"] = IsSelectAll && (row["postmod"].ToString() != "0") ? "★" : string.Empty;
                            row["print"] = IsSelectAll && (row["printmod"].ToString() != "0") ? "★" : string.Empty;
                            break;
                        // View column: when view is settable, clearing it also clears input, post
                        // and print, so no other right stays granted without view.
                        case 1:
                            row["view"] = IsSelectAll && (row["viewmod"].ToString() != "0") ? "★" : string.Empty;
                            // This clearing only runs when deselecting; selecting view leaves the
                            // other three cells as they were.
                            if (IsSelectAll == false && (row["viewmod"].ToString() != "0"))
                            {
                                row["input"] = string.Empty;
                                row["post"] = string.Empty;
                                row["print"] = string.Empty;
                            }
                            break;
                        // Input, post and print: granting one also grants view when view is
                        // settable for the row; clearing one leaves view as it was.
                        case 2:
                            row["input"] = IsSelectAll && (row["inputmod"].ToString() != "0") ? "★" : string.Empty;
                            if (IsSelectAll && (row["inputmod"].ToString() != "0") && (row["viewmod"].ToString() != "0"))
                            {
                                row["view"] = "★";
                            }
                            break;
                        case 3:
                            row["post"] = IsSelectAll && (row["postmod"].ToString() != "0") ? "★" : string.Empty;
                            if (IsSelectAll && (row["postmod"].ToString() != "0") && (row["viewmod"].ToString() != "0"))
                            {
                                row["view"] = "★";
                            }
                            break;
                        case 4:
                            row["print"] = IsSelectAll && (row["printmod"].ToString() != "0") ? "★" : string.Empty;
                            if (IsSelectAll && (row["printmod"].ToString() != "0") && (row["viewmod"].ToString() != "0"))
                            {
                                row["view"] = "★";
                            }
                            break;
                        default:
                            break;
                    }
                    // Rebuilds the segment from the cells: view ★, input blank, post ★, print
                    // blank gives "1010".
                    string limitStr = ((row["view"].ToString() == string.Empty ? "0" : "1") +
                                                (row["input"].ToString() == string.Empty ? "0" : "1") +
                                                (row["post"].ToString() == string.Empty ? "0" : "1") +
                                                (row["print"].ToString() == string.Empty ? "0" : "1"));
                    int limitid = row.GetValue<int>("limitid");
                    // Replaces this limitid's segment in the shared string, so the next row in the
                    // loop already works on the updated limitString.
                    limitString = LimitUtils.SetLimitStr(limitid, limitStr, limitString);
                    // Set for each processed row, even if its flags were already as requested; an
                    // empty grid leaves the flag unchanged.
                    limitChanged = true;//权限有变动了
                    // Writes the edited row back so the grid redraws its stars.
                    MainGrid.ModifyRowData(i, row);//i是有序的

                }
            }
        }
        #endregion

        #region 6.获取所有的限制页面数据
        /// <summary>
        /// Appends one name, ID and page number entry to the shared LimitUtils.ALimit list, which
        /// IniServiceLimit sends to the service. It is skipped when the logged-in user
        /// (UserInfo.UserID, not the selected user) is "00000".
        /// </summary>
        private void AddAlimitData(string limitName, int limitID, int limitPageNo)
        {
            if (UserInfo.UserID == "00000") return;
            IHashObject AlimitObject = new HashObject();
            AlimitObject["limitName"] = limitName;//组件名称
            AlimitObject["limitID"] = limitID;
            AlimitObject["limitPageNo"] = limitPageNo;
            LimitUtils.ALimit.Add(AlimitObject);
        }
        #endregion

        #region 7.初始化 BillGrid
        /// <summary>
        /// For each of the four positions, stores the configuration char in the *mod field and
        /// fills the display cell: blank when the position is fixed ('0'), else ★ when szLimit has
        /// '1'. Example: limitCfg "1100" with szLimit "0110" gives view blank, input ★, post blank
        /// (fixed, though szLimit has '1') and print blank.
        /// </summary>
        private void AddBillDataRow(string limitCfg, string szLimit, IHashObject rowData, IHashObjectList billList, int limitPageNO)
        {
            int colums = 4;//单据可设置的权限选项：查看、录入、过账、打印
            IDictionary<int, string> dic = GetBillData();
            IDictionary<int, string> dicMod = GetBillModData();
            for (int i = 0; i < colums; i++)
            {
                // The *mod value is stored as a char; BatchModLimit and DoBillGridDoubleClick
                // compare its ToString() with "0".
                rowData.Add(dicMod[i], limitCfg[i]);
                if (limitCfg[i] == '0')
                {
                    rowData.Add(dic[i], string.Empty);
                }
                else
                {
                    rowData.Add(dic[i], szLimit[i] == '1' ? "★" : string.Empty);//用★表示权限
                }
            }
        }

        /// <summary>
        /// Position-to-column names; the order view, input, post, print is the segment order used
        /// everywhere in this class.
        /// </summary>
        private static IDictionary<int, string> GetBillData()
        {
            IDictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add(0, "view");
            dic.Add(1, "input");
            dic.Add(2, "post");
            dic.Add(3, "print");
            return dic;
        }

        /// <summary>
        /// Position-to-flag names, parallel to GetBillData.
        /// </summary>
        private static IDictionary<int, string> GetBillModData()
        {
            IDictionary<int, string> dic = new Dictionary<int, string>();
            dic.Add(0, "viewmod");
            dic.Add(1, "inputmod");
            dic.Add(2, "postmod");
            dic.Add(3, "printmod");
            return dic;
        }

        /// <summary>
        /// Bill-tab table, every entry on page 1. Most configurations are "1111"; the order and
        /// request forms use "1101" (post fixed blank) and a few chain-store forms "1011" (input
        /// fixed blank). The SysData conditions decide which entries exist and have to stay in step
        /// with LoadListItem.
        /// </summary>
        public IHashObjectList InitBillGrid()
        {
            IHashObjectList billList = new HashObjectList();//单据
            // Argument order: name, configuration, limitPart, limitPageNo, limit ID; here "进货订单"
            // has limit ID 7 in category 1.
            AddBillData("进货订单", "1101", 1, 1, 7, billList);
            AddBillData("进货单", "1111", 1, 1, 34, billList);
            AddBillData("进货退货单", "1111", 1, 1, 6, billList);
            AddBillData("进货换货单", "1111", 1, 1, 143, billList);
            AddBillData("付款单", "1111", 1, 1, 66, billList);

            AddBillData("销售订单", "1101", 2, 1, 8, billList);
            AddBillData("销售单", "1111", 2, 1, 11, billList);
            AddBillData("销售退货单", "1111", 2, 1, 45, billList);
            AddBillData("销售换货单", "1111", 2, 1, 142, billList);
            AddBillData("收款单", "1111", 2, 1, 4, billList);
            AddBillData("零售单", "1111", 2, 1, 12, billList);
            AddBillData("零售退货单", "1111", 2, 1, 13, billList);

            AddBillData("同价调拨单", "1111", 3, 1, 17, billList);
            AddBillData("变价调拨单", "1111", 3, 1, 21, billList);
            AddBillData("成本调价单", "1111", 3, 1, 57, billList);
            AddBillData("报损单", "1111", 3, 1, 9, billList);
            AddBillData("报溢单", "1111", 3, 1, 14, billList);
            AddBillData("其它入库单", "1111", 3, 1, 126, billList);
            AddBillData("其它出库单", "1111", 3, 1, 139, billList);
            AddBillData("商品拆装单", "1111", 3, 1, 16, billList);

            AddBillData("一般费用单", "1111", 4, 1, 36, billList);
            AddBillData("现金费用单", "1111", 4, 1, 35, billList);
            AddBillData("其它收入单", "1111", 4, 1, 93, billList);
            AddBillData("提现存现转账", "1111", 4, 1, 77, billList);
            // Fixed-asset bill entries exist only when FixedMode is 0.
            if (SysData.FixedMode == 0)
            {
                AddBillData("固定资产购置", "1111", 4, 1, 84, billList);
                AddBillData("固定资产变卖", "1111", 4, 1, 85, billList);
                AddBillData("固定资产折旧", "1111", 4, 1, 78, billList);
            }
            AddBillData("待摊费用发生", "1111", 4, 1, 5, billList);
            AddBillData("待摊费用摊销", "1111", 4, 1, 10, billList);
            AddBillData("调账：应收款增加", "1111", 4, 1, 116, billList);
            AddBillData("调账：应收款减少", "1111", 4, 1, 115, billList);
            AddBillData("调账：应付款增加", "1111", 4, 1, 128, billList);
            AddBillData("调账：应付款减少", "1111", 4, 1, 129, billList);
            AddBillData("调账：资金增加", "1111", 4, 1, 131, billList);
            AddBillData("调账：资金减少", "1111", 4, 1, 130, billList);
            AddBillData(SysData.FINANCE ? "会计凭证(业务)" : "会计凭证", "1111", 4, 1, 125, billList);

            AddBillData("委托发货单", "1111", 5, 1, 25, billList);
            AddBillData("委托退货单", "1111", 5, 1, 30, billList);
            AddBillData("委托结算单", "1111", 5, 1, 26, billList);
            AddBillData("委托调价单", "1111", 5, 1, 50, billList);
            AddBillData("受托收货单", "1111", 5, 1, 27, billList);
            AddBillData("受托退货单", "1111", 5, 1, 31, billList);
            AddBillData("受托结算单", "1111", 5, 1, 28, billList);
            AddBillData("受托调价单", "1111", 5, 1, 51, billList);
            if (!SysData.FINANCE)
            {
                AddBillData("借进单", "1111", 6, 1, 71, billList);
                AddBillData("借进还出单", "1111", 6, 1, 72, billList);
                AddBillData("借转进货单", "1111", 6, 1, 73, billList);
                AddBillData("借出单", "1111", 6, 1, 87, billList);
                AddBillData("借出还回单", "1111", 6, 1, 88, billList);
                AddBillData("借转销售单", "1111", 6, 1, 89, billList);
            }
            AddBillData("委外加工领料单", "1111", 7, 1, 144, billList);
            AddBillData("委外加工退料单", "1111", 7, 1, 145, billList);
            AddBillData("委外加工完工单", "1111", 7, 1, 146, billList);

            AddBillData("账外入库单", "1111", 8, 1, 100, billList);
            AddBillData("账外出库单", "1111", 8, 1, 101, billList);

            AddBillData("要货申请单", "1101", 9, 1, 147, billList);
            AddBillData("配送单", "1111", 9, 1, 149, billList);
            AddBillData("配送退货单", "1111", 9, 1, 151, billList);
            // MenType picks the chain-store bills: ID 184 is shared, 2 adds 185 and 188, 1 adds
            // 186 and 187, all under limitPart 13.
            if (SysData.MenType == 2)
            {
                AddBillData("加盟店要货申请单", "1101", 13, 1, 184, billList);
                AddBillData("加盟店配送单", "1111", 13, 1, 185, billList);
                AddBillData("加盟店配送退货入库单", "1011", 13, 1, 188, billList);
            }
            else if (SysData.MenType == 1)
            {
                AddBillData("加盟店要货申请单", "1101", 13, 1, 184, billList);
                AddBillData("加盟店配送退货单", "1111", 13, 1, 186, billList);
                AddBillData("加盟店配送收货入库单", "1011", 13, 1, 187, billList);
            }

            if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)//商超版本、进销存不显示
            {
                AddBillData("派工单", "1101", 10, 1, 155, billList);
                AddBillData("生产计划单", "1101", 10, 1, 156, billList);
                AddBillData("领料单", "1111", 10, 1, 152, billList);
                AddBillData("退料单", "1111", 10, 1, 153, billList);
                AddBillData("完工入库单", "1111", 10, 1, 154, billList);
                AddBillData("生产费用分配单", "1111", 10, 1, 182, billList);
            }
            // Kit entries for versions 0 and 4 only.
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4)//进销存一版不显示
            {
                AddBillData("组合套件销售订单", "1101", 11, 1, 160, billList);
                AddBillData("组合套件销售单", "1111", 11, 1, 161, billList);
            }
            if (SysData.TraDevVersion != 2)//进销存不显示
            {
                AddBillData("期初调整单", "1111", 12, 1, 166, billList);
                AddBillData("仓库入库单", "1111", 12, 1, 163, billList);
                AddBillData("仓库出库单", "1111", 12, 1, 164, billList);
                AddBillData("仓库调拨单", "1111", 12, 1, 165, billList);
            }
            return billList;
        }

        /// <summary>
        /// Report-tab table on page 2. Nearly every entry uses "1100", so only view and input can
        /// be granted; the one "1000" entry allows view only.
        /// </summary>
        public IHashObjectList InitRepGrid()
        {
            IHashObjectList billList = new HashObjectList();//单据
            AddBillData("商品进货统计", "1100", 1, 2, 201, billList);
            AddBillData("单位进货统计", "1100", 1, 2, 203, billList);
            AddBillData("商品进货排行榜", "1100", 1, 2, 344, billList);
            AddBillData("地区进货排行榜", "1100", 1, 2, 345, billList);
            AddBillData("单位进货排行榜", "1100", 1, 2, 346, billList);
            AddBillData("部门进货排行榜", "1100", 1, 2, 347, billList);
            AddBillData("职员进货排行榜", "1100", 1, 2, 348, billList);
            AddBillData("仓库进货排行榜", "1100", 1, 2, 349, billList);
            AddBillData("单位进货分布", "1100", 1, 2, 205, billList);
            AddBillData("仓库进货分布", "1100", 1, 2, 206, billList);
            AddBillData("商品进价波动分析", "1100", 1, 2, 207, billList);
            AddBillData("商品智能补货计划", "1100", 1, 2, 209, billList);
            AddBillData("商品进货明细汇总表", "1100", 1, 2, 210, billList);
            AddBillData("进货单品分析", "1100", 1, 2, 343, billList);
            // Category 1 gains ID 531 only for version 4.
            if (SysData.TraDevVersion == 4)
            {
                AddBillData("单位进货销售分析", "1100", 1, 2, 531, billList);
                
            }
            AddBillData("商品缺货率分析", "1100", 1, 2, 532, billList);
            AddBillData("进货开票查询", "1100", 1, 2, 211, billList);
            AddBillData("进货订单查询", "1100", 1, 2, 212, billList);
            AddBillData("进货订单统计", "1100", 1, 2, 213, billList);
            AddBillData("进货订单明细查询", "1100", 1, 2, 484, billList);
            AddBillData("商品进货波动分析", "1100", 1, 2, 469, billList);
            AddBillData("单位进货波动分析", "1100", 1, 2, 470, billList);
            AddBillData("职员进货波动分析", "1100", 1, 2, 471, billList);
            AddBillData("仓库进货波动分析", "1100", 1, 2, 472, billList);
            AddBillData("部门进货波动分析", "1100", 1, 2, 473, billList);
            AddBillData("地区进货波动分析", "1100", 1, 2, 474, billList);

            AddBillData("商品销售统计", "1100", 2, 2, 217, billList);
            AddBillData("单位销售统计", "1100", 2, 2, 219, billList);
            AddBillData("商品销售排行榜", "1100", 2, 2, 223, billList);
            AddBillData("地区销售排行榜", "1100", 2, 2, 224, billList);
            AddBillData("客户销售排行榜", "1100", 2, 2, 225, billList);
            AddBillData("部门销售排行榜", "1100", 2, 2, 226, billList);
            AddBillData("职员销售排行榜", "1100", 2, 2, 227, billList);
            AddBillData("仓库销售排行榜", "1100", 2, 2, 228, billList);
            AddBillData("品牌销售排行榜", "1100", 2, 2, 523, billList);
            AddBillData("单位销售分布", "1100", 2, 2, 229, billList);
            AddBillData("仓库销售分布", "1100", 2, 2, 230, billList);
            AddBillData("商品销售类型分析", "1100", 2, 2, 231, billList);
            AddBillData("职员销售类型分析", "1100", 2, 2, 232, billList);
            AddBillData("商品销售波动分析", "1100", 2, 2, 475, billList);
            AddBillData("单位销售波动分析", "1100", 2, 2, 476, billList);
            AddBillData("职员销售波动分析", "1100", 2, 2, 477, billList);
            AddBillData("部门销售波动分析", "1100", 2, 2, 478, billList);
            AddBillData("地区销售波动分析", "1100", 2, 2, 479, billList);
            AddBillData("仓库销售波动分析", "1100", 2, 2, 480, billList);
            AddBillData("商品销售明细汇总表", "1100", 2, 2, 233, billList);
            AddBillData("商品销售成本表", "1100", 2, 2, 234, billList);
            AddBillData("畅销商品表", "1100", 2, 2, 235, billList);
            AddBillData("滞销商品表", "1100", 2, 2, 236, billList);
            AddBillData("单品分析", "1100", 2, 2, 237, billList);
            AddBillData("赠送统计查询", "1100", 2, 2, 520, billList);
            AddBillData("销售开票查询", "1100", 2, 2, 238, billList);
            AddBillData("销售年月日报表", "1100", 2, 2, 239, billList);
            AddBillData("销售订单查询", "1100", 2, 2, 241, billList);
            AddBillData("销售订单统计", "1100", 2, 2, 242, billList);
            AddBillData("销售订单明细查询", "1100", 2, 2, 485, billList);

            AddBillData("零售交班查询", "1100", 2, 2, 331, billList);
            AddBillData("零售单查询", "1100", 2, 2, 332, billList);
            AddBillData("零售商品查询", "1100", 2, 2, 333, billList);
            AddBillData("零售时段分析", "1100", 2, 2, 497, billList);
            AddBillData("仓库零售分析", "1100", 2, 2, 498, billList);
            if (SysData.SupportPos && SysData.HadPosData())
            {
                AddBillData("POS缴款查询", "1100", 2, 2, 527, billList);
                AddBillData("POS缴款明细查询", "1100", 2, 2, 530, billList);
                AddBillData("门店零售分析", "1100", 2, 2, 528, billList);
                AddBillData("门店销售统计", "1100", 2, 2, 529, billList);
            }
            AddBillData("商品销售对比分析", "1100", 2, 2, 335, billList);
            AddBillData("客户销售对比分析", "1100", 2, 2, 336, billList);

            AddBillData("库存状况", "1100", 3, 2, 246, billList);
            AddBillData("虚拟库存查询", "1100", 3, 2, 247, billList);
            AddBillData("单品单位查询", "1100", 3, 2, 248, billList);
            // Location reports depend on SysCon.UseStockLocation, the same switch InitOtherGrid
            // uses for its location entries.
            if (CarpaClient.SysCon.UseStockLocation)
            {
                AddBillData("货位查询", "1100", 3, 2, 549, billList);
                AddBillData("单品货位查询", "1100", 3, 2, 550, billList);
            }
            AddBillData("库存状况分布", "1100", 3, 2, 249, billList);
            if (CarpaClient.SysCon.UseStockLocation)
            {
                AddBillData("货位状况分布", "1100", 3, 2, 551, billList);
            }
            if (SysData.TraDevVersion == 3)
            {
                AddBillData("序列号库存状况", "1100", 3, 2, 481, billList);
            }
            AddBillData("库存积压统计", "1100", 3, 2, 250, billList);
            AddBillData("商品保质期查询", "1100", 3, 2, 251, billList);
            AddBillData("商品批次跟踪", "1100", 3, 2, 252, billList);
            if (SysData.TraDevVersion == 3)
            {
                AddBillData("序列号跟踪查询", "1100", 3, 2, 468, billList);
            }
            AddBillData("库存周转率", "1100", 3, 2, 507, billList);
            AddBillData("库存上下限报警设置", "1100", 3, 2, 253, billList);
            AddBillData("库存商品上限报警查询", "1100", 3, 2, 254, billList);
            AddBillData("库存商品下限报警查询", "1100", 3, 2, 255, billList);
            AddBillData("负库存报警查询", "1100", 3, 2, 256, billList);
            AddBillData("商品自动盘盈盘亏", "1100", 3, 2, 257, billList);
            AddBillData("盘盈盘亏数据查询", "1100", 3, 2, 258, billList);
            AddBillData("其它入库单统计", "1100", 3, 2, 259, billList);
            AddBillData("其它出库单统计", "1100", 3, 2, 260, billList);
            AddBillData("报损单统计", "1100", 3, 2, 261, billList);
            AddBillData("报溢单统计", "1100", 3, 2, 262, billList);
            AddBillData("同价调拨单统计", "1100", 3, 2, 263, billList);
            AddBillData("变价调拨单统计", "1100", 3, 2, 264, billList);
            AddBillData("成本调价单统计", "1100", 3, 2, 265, billList);
            AddBillData("商品拆装单统计", "1100", 3, 2, 266, billList);

            AddBillData("单位应收应付", "1100", 4, 2, 267, billList);
            AddBillData("地区应收应付", "1100", 4, 2, 268, billList);
            AddBillData("部门应收应付", "1100", 4, 2, 269, billList);
            AddBillData("职员应收应付", "1100", 4, 2, 270, billList);
            AddBillData("往来分析", "1100", 4, 2, 271, billList);
            AddBillData("往来对账", "1100", 4, 2, 272, billList);
            AddBillData("账龄分析", "1100", 4, 2, 273, billList);
            AddBillData("单位应收月分析", "1100", 4, 2, 534, billList);
            AddBillData("按单结算查询", "1100", 4, 2, 274, billList);
            AddBillData("按商品结算查询", "1100", 4, 2, 536, billList);
            AddBillData("超期应收款", "1100", 4, 2, 275, billList);
            AddBillData("超期应付款", "1100", 4, 2, 334, billList);
            AddBillData("单位销售收款统计", "1100", 4, 2, 535, billList);
            AddBillData("经手人回款统计", "1100", 4, 2, 276, billList);
            AddBillData("制单人收款统计", "1100", 4, 2, 277, billList);
            AddBillData("往来单位回款分析", "1100", 4, 2, 278, billList);
            AddBillData("部门回款统计", "1100", 4, 2, 466, billList);
            AddBillData("地区回款统计", "1100", 4, 2, 467, billList);
            AddBillData("单位业务统计", "1100", 4, 2, 279, billList);
            AddBillData("地区业务统计", "1100", 4, 2, 280, billList);
            AddBillData("部门业务统计", "1100", 4, 2, 281, billList);
            AddBillData("职员业务统计", "1100", 4, 2, 282, billList);

            AddBillData("现金银行", "1100", 5, 2, 283, billList);
            AddBillData("其它收入", "1100", 5, 2, 284, billList);
            AddBillData("固定资产", "1100", 5, 2, 285, billList);
            AddBillData("费用合计统计", "1100", 5, 2, 286, billList);
            AddBillData("年度费用表", "1100", 5, 2, 287, billList);
            AddBillData("部门费用分布", "1100", 5, 2, 288, billList);
            AddBillData("地区费用分布", "1100", 5, 2, 289, billList);
            AddBillData("单位费用分布", "1100", 5, 2, 290, billList);
            AddBillData("职员费用分布", "1100", 5, 2, 291, billList);
            AddBillData(SysData.FINANCE ? "利润表(业务)" : "利润表", "1100", 5, 2, 292, billList);
            AddBillData(SysData.FINANCE ? "资产负债表(业务)" : "资产负债表", "1100", 5, 2, 293, billList);
            AddBillData("年度利润对比表", "1100", 5, 2, 337, billList);
            AddBillData("年度资产负债对比表", "1100", 5, 2, 338, billList);

            AddBillData("受托库存查询", "1100", 6, 2, 294, billList);
            AddBillData("受托结算查询", "1100", 6, 2, 295, billList);
            AddBillData("受托供应商查询", "1100", 6, 2, 296, billList);
            AddBillData("受托供应商商品查询", "1100", 6, 2, 297, billList);
            AddBillData("委托库存查询", "1100", 6, 2, 298, billList);
            AddBillData("委托结算查询", "1100", 6, 2, 299, billList);
            AddBillData("委托客户查询", "1100", 6, 2, 300, billList);
            AddBillData("委托客户商品查询", "1100", 6, 2, 301, billList);

            if (!SysData.FINANCE)
            {
                AddBillData("借出商品查询", "1100", 7, 2, 302, billList);
                AddBillData("借进商品查询", "1100", 7, 2, 303, billList);
                AddBillData("借欠商品汇总表", "1100", 7, 2, 533, billList);
                AddBillData("借出单统计", "1100", 7, 2, 304, billList);
                AddBillData("借出还回单统计", "1100", 7, 2, 305, billList);
                AddBillData("借转销售单统计", "1100", 7, 2, 306, billList);
                AddBillData("借进单统计", "1100", 7, 2, 307, billList);
                AddBillData("借进还出单统计", "1100", 7, 2, 308, billList);
                AddBillData("借转进货单统计", "1100", 7, 2, 309, billList);
            }
            AddBillData("委外库存查询", "1100", 8, 2, 339, billList);
            AddBillData("委外商品查询", "1100", 8, 2, 340, billList);
            AddBillData("委外完工商品查询", "1100", 8, 2, 341, billList);

            AddBillData("要货申请查询", "1100", 9, 2, 491, billList);
            AddBillData("配送验收", "1100", 9, 2, 490, billList);
            AddBillData("配送商品查询", "1100", 9, 2, 488, billList);
            AddBillData("配送明细统计", "1100", 9, 2, 489, billList);
            if (SysData.MenType == 1 || SysData.MenType == 2)
            {
                AddBillData("加盟店要货申请查询", "1100", 13, 2, 539, billList);
                AddBillData("加盟店配送验收", "1100", 13, 2, 540, billList);
                if (SysData.MenType == 2)
                {
                    AddBillData("加盟店配送商品查询", "1100", 13, 2, 541, billList);
                    AddBillData("加盟店配送明细统计", "1100", 13, 2, 542, billList);
                    AddBillData("加盟店销售统计", "1100", 13, 2, 537, billList);
                    AddBillData("加盟店库存状况", "1100", 13, 2, 538, billList);
                }
            }
            AddBillData("全能进销存变动表", "1100", 10, 2, 310, billList);
            AddBillData("进销存日报表", "1100", 10, 2, 311, billList);
            AddBillData("老板一张表", "1100", 10, 2, 524, billList);

            AddBillData("明细账本", "1100", 10, 2, 314, billList);
            AddBillData("每月比较", "1100", 10, 2, 315, billList);
            AddBillData("图形分析", "1100", 10, 2, 316, billList);
            // Configuration "1000": only the view cell can ever show ★.
            AddBillData("商品分布表进销数据显示", "1000", 10, 2, 495, billList);
            if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)//商超版本、进销存不显示
            {
                AddBillData("物料统计报表", "1100", 11, 2, 512, billList);
                AddBillData("完工商品查询", "1100", 11, 2, 513, billList);
                AddBillData("完工商品汇总", "1100", 11, 2, 526, billList);
            }
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4)//进销存一版不显示
            {
                AddBillData("组合套件销售订单查询", "1100", 12, 2, 515, billList);
                AddBillData("组合套件销售订单统计", "1100", 12, 2, 516, billList);
                AddBillData("组合套件销售订单明细表", "1100", 12, 2, 517, billList);
                AddBillData("组合套件商品销售统计", "1100", 12, 2, 518, billList);
                AddBillData("组合套件商品销售明细表", "1100", 12, 2, 519, billList);
                AddBillData("组合套件可配套库存查询", "1100", 12, 2, 522, billList);
            }
            return billList;
        }

        /// <summary>
        /// Other-rights table on page 3 with configurations varying per entry: "1000" for single
        /// switches that only have view, "0010" for the three CRM entries where only post can be
        /// set, "0001" for the asset card where only print can be set.
        /// </summary>
        public IHashObjectList InitOtherGrid()
        {
            IHashObjectList otherList = new HashObjectList();
            // HadPosData is read once and reused by every POS-dependent entry below.
            bool hadPos = SysData.HadPosData();
            AddBillData("商品信息", "1111", 1, 3, 351, otherList);
            AddBillData("单位信息", "1111", 1, 3, 352, otherList);
            AddBillData("职员信息", "1111", 1, 3, 353, otherList);
            AddBillData("仓库信息", "1111", 1, 3, 354, otherList);
            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4)
            {
                AddBillData("组合套件设置", "1111", 1, 3, 726, otherList);
            }
            AddBillData("部门信息", "1111", 1, 3, 355, otherList);
            AddBillData("地区信息", "1111", 1, 3, 356, otherList);
            AddBillData("品牌信息", "1111", 1, 3, 783, otherList);
            if (SysData.TraDevVersion == 4)
            {
                // The entry name is built from SysData.KwTypeName when the table is generated.
                AddBillData(SysData.KwTypeName + "信息", "1111", 1, 3, 770, otherList);
            }
            AddBillData("附加说明", "1111", 1, 3, 413, otherList);
            AddBillData("自定义类型", "1110", 1, 3, 439, otherList);
            AddBillData("门店登记", "1110", 1, 3, 893, otherList);
            AddBillData("费用类型", "1111", 1, 3, 357, otherList);
            AddBillData("收入类型", "1111", 1, 3, 358, otherList);
            AddBillData(SysData.FINANCE ? "固定资产(业务)" : "固定资产", "1111", 1, 3, 359, otherList);
            AddBillData("银行账户", "1111", 1, 3, 360, otherList);
            AddBillData(SysData.FINANCE ? "会计科目(业务)" : "会计科目", "1111", 1, 3, 361, otherList);
            if (CarpaClient.SysCon.UseStockLocation)
            {
                AddBillData("货位信息", "1111", 1, 3, 852, otherList);
            }
            if (SysData.TraDevVersion != 2 && CarpaClient.SysCon.UseStockLocation)
            {
                AddBillData("货位调整", "1000", 1, 3, 892, otherList);
            }

            AddBillData("期初库存商品", "1011", 2, 3, 362, otherList);
            AddBillData("期初应收应付", "1011", 2, 3, 363, otherList);
            if (SysData.FixedMode == 0)
            {
                AddBillData(SysData.FINANCE ? "期初固定资产(业务)" : "期初固定资产", "1011", 2, 3, 364, otherList);
            }
            AddBillData("期初现金银行", "1011", 2, 3, 365, otherList);
            AddBillData(SysData.FINANCE ? "期初财务数据(业务)" : "期初财务数据", "1011", 2, 3, 366, otherList);
            if (!SysData.FINANCE)
            {
                AddBillData("期初借出商品", "1011", 2, 3, 367, otherList);
                AddBillData("期初借进商品", "1011", 2, 3, 368, otherList);
            }
            AddBillData("期初委托商品", "1011", 2, 3, 369, otherList);
            AddBillData("期初受托商品", "1011", 2, 3, 370, otherList);
            AddBillData("期初委外商品", "1011", 2, 3, 440, otherList);
            AddBillData("期初资产负债表", "1001", 2, 3, 371, otherList);
            AddBillData("开账", "1000", 2, 3, 372, otherList);

            AddBillData("物价管理", "1011", 3, 3, 373, otherList);
            AddBillData("仓库物价管理", "1011", 3, 3, 456, otherList);
            AddBillData("待审核物价调整", "1011", 3, 3, 789, otherList);
            AddBillData("物价调整审核", "1000", 3, 3, 790, otherList);
            AddBillData("物价调整历史", "1001", 3, 3, 791, otherList);
            AddBillData("物价调整明细", "1001", 3, 3, 792, otherList);
            AddBillData("价格折扣跟踪", "1111", 3, 3, 374, otherList);
            AddBillData("生产模板", "1111", 3, 3, 375, otherList);
            AddBillData("会员卡发卡", "1001", 3, 3, 376, otherList);
            AddBillData("会员卡管理", "1111", 3, 3, 377, otherList);
            AddBillData("会员卡类型设置", "1111", 3, 3, 378, otherList);
            AddBillData("会员礼品设置", "1111", 3, 3, 769, otherList);
            AddBillData("会员礼品领取单", "1101", 3, 3, 793, otherList);
            AddBillData("会员礼品领取明细", "1001", 3, 3, 815, otherList);
            AddBillData("会员卡自动折扣设置", "1111", 3, 3, 379, otherList);
            AddBillData("会员卡消费查询", "1001", 3, 3, 380, otherList);
            AddBillData("会员卡消费分析", "1001", 3, 3, 414, otherList);
            AddBillData("会员卡导入", "1000", 3, 3, 707, otherList);
            AddBillData("服务项目充值", "1001", 3, 3, 842, otherList);
            AddBillData("次卡消费", "1001", 3, 3, 843, otherList);
            AddBillData("服务项目查询", "1001", 3, 3, 543, otherList);
            AddBillData("会员积分管理", "1011", 3, 3, 381, otherList);
            AddBillData("会员生日查询", "1001", 3, 3, 443, otherList);
            AddBillData("会员卡升级查询", "1001", 3, 3, 728, otherList);
            AddBillData("会员卡有效期到期报警", "1001", 3, 3, 890, otherList);

            AddBillData("清空储值密码", "1000", 3, 3, 436, otherList);
            AddBillData("修改会员期初储值", "1000", 3, 3, 433, otherList);
            AddBillData("储值卡充值", "1001", 3, 3, 434, otherList);
            AddBillData("会员充值查询", "1001", 3, 3, 435, otherList);
            AddBillData("会员储值管理", "1001", 3, 3, 794, otherList);

            AddBillData("账外库存业务类型", "1111", 3, 3, 382, otherList);
            AddBillData("账外库存查询", "1001", 3, 3, 383, otherList);

            AddBillData("提成方案管理", "1111", 3, 3, 430, otherList);
            AddBillData("业绩分配", "1111", 3, 3, 779, otherList);
            AddBillData("商品销售提成统计", "1001", 3, 3, 431, otherList);
            AddBillData("职员销售提成统计", "1001", 3, 3, 432, otherList);
            AddBillData("询价管理", "1001", 3, 3, 446, otherList);
            AddBillData("报价管理", "1001", 3, 3, 447, otherList);
            AddBillData("询价单", "1111", 3, 3, 449, otherList);
            AddBillData("报价单", "1111", 3, 3, 450, otherList);
            AddBillData("进货发票管理", "1111", 3, 3, 451, otherList);
            AddBillData("销售发票管理", "1111", 3, 3, 452, otherList);
            AddBillData("进货发票", "1001", 3, 3, 453, otherList);
            AddBillData("销售发票", "1001", 3, 3, 454, otherList);
            AddBillData("单据开票情况查询", "1001", 3, 3, 482, otherList);
            AddBillData("商品开票情况查询", "1001", 3, 3, 483, otherList);
            if (SysData.TraDevVersion != 2)
            {
                AddBillData("收发货校验", "1000", 3, 3, 704, otherList);//进销存版不显示
            }
            AddBillData("单据编号规则及样式", "1000", 3, 3, 384, otherList);
            AddBillData("单据审核级数设置", "1000", 3, 3, 385, otherList);
            AddBillData("商品多套编号设置", "1001", 3, 3, 387, otherList);
            AddBillData("条码打印", "1000", 3, 3, 388, otherList);
            AddBillData("启动报警", "1001", 3, 3, 389, otherList);
            AddBillData("单据打印控制设置", "1000", 3, 3, 459, otherList);
            AddBillData("导入基本信息(EXCEL)", "1000", 3, 3, 444, otherList);
            AddBillData("单据格式配置", "1000", 3, 3, 386, otherList);
            if (SysData.TraDevVersion != 2 && SysData.TraDevVersion != 3)
            {
                //进销存版、商超不显示
                AddBillData("业务导入单据(EXCEL)", "1000", 3, 3, 448, otherList);
                AddBillData("业务导出单据(EXCEL)", "1000", 3, 3, 725, otherList);
            }
            AddBillData("商品标准条码库导入", "1000", 3, 3, 839, otherList);
            AddBillData("单据表头自定义", "1110", 3, 3, 730, otherList);

            AddBillData("数据备份", "1000", 4, 3, 390, otherList);
            AddBillData("数据恢复", "1000", 4, 3, 391, otherList);
            AddBillData("价格信息设置", "1010", 4, 3, 458, otherList);
            AddBillData("价格设置（顺序）", "1010", 4, 3, 455, otherList);
            AddBillData("价格字段分配", "1010", 4, 3, 729, otherList);
            AddBillData("年结存", "1000", 4, 3, 392, otherList);
            AddBillData("月结存", "1000", 4, 3, 393, otherList);
            AddBillData("月结存信息表", "1001", 4, 3, 394, otherList);
            AddBillData("年结存信息表", "1011", 4, 3, 438, otherList);
            AddBillData("财务数据导出", "1000", 4, 3, 395, otherList);
            AddBillData("导出Excel报表", "1000", 4, 3, 426, otherList);
            AddBillData("自定义修改", "1000", 4, 3, 441, otherList);
            AddBillData("接收盘点机数据", "1000", 4, 3, 400, otherList);

            AddBillData("零售结存", "1001", 5, 3, 401, otherList);
            AddBillData("成本查看权限", "1000", 5, 3, 403, otherList);
            AddBillData("红冲自己单据权限", "1000", 5, 3, 404, otherList);
            AddBillData("红冲他人单据权限", "1000", 5, 3, 437, otherList);
            AddBillData("销售单单价修改权限", "1000", 5, 3, 405, otherList);
            AddBillData("销售单折扣修改权限", "1000", 5, 3, 894, otherList);
            AddBillData("销售订单单价修改权限", "1000", 5, 3, 795, otherList);
            AddBillData("销售订单折扣修改权限", "1000", 5, 3, 796, otherList);
            AddBillData("销售订单删除权限", "1000", 5, 3, 853, otherList);
            AddBillData("销售类单据金额查看", "1000", 5, 3, 846, otherList);

            AddBillData("允许补单权限", "1000", 5, 3, 406, otherList);
            AddBillData("业务草稿", "1001", 5, 3, 409, otherList);
            AddBillData("修改业务草稿", "1000", 5, 3, 463, otherList);
            AddBillData("删除业务草稿", "1000", 5, 3, 464, otherList);
            AddBillData("查看他人草稿", "1000", 5, 3, 429, otherList);
            AddBillData("修改他人草稿", "1000", 5, 3, 407, otherList);
            AddBillData("删除他人草稿", "1000", 5, 3, 462, otherList);
            AddBillData("经营历程", "1001", 5, 3, 408, otherList);
            AddBillData("经营历程(修改)", "1000", 5, 3, 761, otherList);
            AddBillData("经营历程(删除)", "1000", 5, 3, 813, otherList);
            AddBillData("查看他人经营历程单据", "1000", 5, 3, 428, otherList);
            AddBillData("修改零售结存草稿日期权限", "1000", 5, 3, 460, otherList);
            AddBillData("商品分布不受仓库授权控制", "1000", 5, 3, 727, otherList);
            AddBillData("F4（赠品）标记权限", "1000", 5, 3, 427, otherList);
            AddBillData("有超期应收款允许过账", "1000", 5, 3, 749, otherList);
            AddBillData("配送单价格修改权限", "1000", 5, 3, 750, otherList);
            AddBillData("订金修改权限", "1000", 5, 3, 767, otherList);
            AddBillData("图形报表", "1000", 5, 3, 891, otherList);
            if (SysData.SupportPos)
            {
                if (hadPos)
                {
                    AddBillData("POS缴款单", "1111", 5, 3, 824, otherList);
                }
            }

            AddBillData("时段促销", "1111", 6, 3, 420, otherList);
            AddBillData("时段促销单明细查询", "1001", 6, 3, 421, otherList);
            AddBillData("时段促销商品统计", "1001", 6, 3, 422, otherList);
            AddBillData("时段促销单终止", "1000", 6, 3, 423, otherList);
            AddBillData("时段促销单审核", "1000", 6, 3, 424, otherList);
            AddBillData("时段促销单", "1001", 6, 3, 425, otherList);

            AddBillData("促销单管理", "1011", 6, 3, 701, otherList);
            AddBillData("促销单延期（执行）", "1000", 6, 3, 840, otherList);

            AddBillData("POS赠品促销单终止", "1000", 6, 3, 709, otherList);
            AddBillData("POS赠品促销单审核", "1000", 6, 3, 710, otherList);
            AddBillData("POS赠品促销单", "1001", 6, 3, 702, otherList);

            AddBillData("POS组合促销单终止", "1000", 6, 3, 711, otherList);
            AddBillData("POS组合促销单审核", "1000", 6, 3, 712, otherList);
            AddBillData("POS组合促销单", "1001", 6, 3, 703, otherList);

            AddBillData("POS满额促销单终止", "1000", 6, 3, 812, otherList);
            AddBillData("POS满额促销单审核", "1000", 6, 3, 811, otherList);
            AddBillData("POS满额促销单", "1001", 6, 3, 810, otherList);
            if (SysData.SupportPos)
            {
                if (hadPos)
                {
                    AddBillData("现金券类型管理", "1111", 21, 3, 847, otherList);
                    AddBillData("现金券发放管理", "1111", 21, 3, 848, otherList);
                    AddBillData("现金券使用统计", "1001", 21, 3, 546, otherList);
                }
            }

            // These three entries use "0010", so a title-column toggle can set only their post
            // cell.
            AddBillData("公告板", "0010", 7, 3, 410, otherList);
            AddBillData("客户管理", "0010", 7, 3, 411, otherList);
            AddBillData("联系人管理", "0010", 7, 3, 412, otherList);

            if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)//商超版本、进销存不显示
            {
                AddBillData("BOM清单", "1111", 8, 3, 705, otherList);
                AddBillData("MRP运算", "1111", 8, 3, 780, otherList);
                AddBillData("派工单查询", "1011", 8, 3, 706, otherList);
                AddBillData("生产计划单查询", "1011", 8, 3, 760, otherList);
                AddBillData("销售订单生产统计", "1001", 8, 3, 525, otherList);
            }
            if (SysData.SupportDZT)
            {
                //店账通服务
                AddBillData("新手导航", "1000", 9, 3, 713, otherList);
                AddBillData("店账通注册", "1000", 9, 3, 714, otherList);
                AddBillData("店账通绑定", "1000", 9, 3, 715, otherList);
                AddBillData("设置新密码", "1000", 9, 3, 716, otherList);
                AddBillData("登录店账通", "1000", 9, 3, 717, otherList);
                AddBillData("同步商品", "1000", 9, 3, 718, otherList);
                AddBillData("同步仓库", "1000", 9, 3, 719, otherList);
                AddBillData("同步操作员", "1000", 9, 3, 720, otherList);
                AddBillData("下载物流公司", "1000", 9, 3, 721, otherList);
                AddBillData("商品对应关系设置", "1000", 9, 3, 722, otherList);
                AddBillData("同步库存数量", "1000", 9, 3, 723, otherList);
                AddBillData("单据结存配置", "1000", 9, 3, 784, otherList);
                AddBillData("下载网店订单", "1000", 9, 3, 785, otherList);
                AddBillData("下载运费结算单", "1000", 9, 3, 786, otherList);
                AddBillData("充值续费", "1000", 9, 3, 787, otherList);
                AddBillData("关于店账通", "1000", 9, 3, 788, otherList);
            }

            if (SysData.TraDevVersion != 2)//进销存不显示
            {
                AddBillData("出入库类型设置", "1111", 10, 3, 734, otherList);
                AddBillData("期初实物库存", "1011", 10, 3, 736, otherList);
                AddBillData("实物仓库盘点", "1001", 10, 3, 735, otherList);
                AddBillData("实物仓库盘点查询", "1001", 10, 3, 756, otherList);
                AddBillData("仓库库存余量表", "1001", 10, 3, 751, otherList);
                AddBillData("仓库明细表", "1001", 10, 3, 808, otherList);
                AddBillData("仓库库存分布表", "1001", 10, 3, 752, otherList);
                AddBillData("实物库存出入库统计", "1001", 10, 3, 809, otherList);
                AddBillData("仓库单据管理", "1001", 10, 3, 754, otherList);
                AddBillData("仓库单据管理(修改)", "1000", 10, 3, 765, otherList);
                AddBillData("仓库单据管理(删除)", "1000", 10, 3, 766, otherList);
                AddBillData("仓库账实差异表", "1001", 10, 3, 755, otherList);
            }

            AddBillData("固定资产类别", "1111", 11, 3, 738, otherList);
            AddBillData("固定资产增减方式", "1111", 11, 3, 739, otherList);
            AddBillData("固定资产使用状况", "1111", 11, 3, 740, otherList);
            AddBillData("固定资产期初", "1111", 11, 3, 741, otherList);
            AddBillData("固定资产增加", "1111", 11, 3, 742, otherList);
            AddBillData("固定资产减少", "1111", 11, 3, 743, otherList);
            AddBillData("固定资产减值准备", "1111", 11, 3, 744, otherList);
            AddBillData("固定资产变更", "1111", 11, 3, 745, otherList);
            AddBillData("工作量录入", "1011", 11, 3, 746, otherList);
            AddBillData("固定资产计提折旧", "1001", 11, 3, 747, otherList);
            AddBillData("固定资产反折旧", "1001", 11, 3, 748, otherList);
            AddBillData("固定资产清单", "1101", 11, 3, 757, otherList);
            AddBillData("固定资产累计折旧表", "1001", 11, 3, 758, otherList);
            AddBillData("固定资产工作量统计", "1001", 11, 3, 759, otherList);
            AddBillData("固定资产卡片", "0001", 11, 3, 768, otherList);

            AddBillData("装车信息", "1111", 12, 3, 731, otherList);
            AddBillData("物流配货单", "1101", 12, 3, 162, otherList);
            AddBillData("物流配货中心", "1111", 12, 3, 732, otherList);
            AddBillData("配货单查询", "1001", 12, 3, 733, otherList);
            AddBillData("配货单查询(修改)", "1000", 12, 3, 814, otherList);
            AddBillData("配货单查询(删除)", "1000", 12, 3, 764, otherList);

            AddBillData("销售时段划分", "1111", 13, 3, 771, otherList);
            AddBillData("商品销售计划查询", "1111", 13, 3, 772, otherList);
            AddBillData("客户销售计划查询", "1111", 13, 3, 773, otherList);
            AddBillData("地区销售计划查询", "1111", 13, 3, 774, otherList);
            AddBillData("部门销售计划查询", "1111", 13, 3, 775, otherList);
            AddBillData("职员销售计划查询", "1111", 13, 3, 776, otherList);
            AddBillData("商品销售计划完成表", "1001", 13, 3, 801, otherList);
            AddBillData("客户销售计划完成表", "1001", 13, 3, 802, otherList);
            AddBillData("地区销售计划完成表", "1001", 13, 3, 803, otherList);
            AddBillData("部门销售计划完成表", "1001", 13, 3, 804, otherList);
            AddBillData("职员销售计划完成表", "1001", 13, 3, 805, otherList);

            AddBillData("获利方案管理", "1111", 14, 3, 777, otherList);
            AddBillData("获利执行单", "1101", 14, 3, 180, otherList);
            AddBillData("单位获利查询", "1001", 14, 3, 762, otherList);
            AddBillData("获利方案终止", "1000", 14, 3, 818, otherList);
            AddBillData("返利方案管理", "1111", 14, 3, 778, otherList);
            AddBillData("返利执行单", "1101", 14, 3, 181, otherList);
            AddBillData("单位返利查询", "1001", 14, 3, 763, otherList);
            AddBillData("返利方案终止", "1000", 14, 3, 819, otherList);

            AddBillData("微信设置", "1110", 15, 3, 781, otherList);
            AddBillData("微信对账单", "1001", 15, 3, 782, otherList);
            AddBillData("支付宝设置", "1000", 15, 3, 817, otherList);

            AddBillData("微信公众号绑定", "1000", 16, 3, 820, otherList);
            AddBillData("微信会员卡设置", "1111", 16, 3, 821, otherList);
            AddBillData("微信模板消息设置", "1000", 16, 3, 822, otherList);

            AddBillData("发送钉钉消息", "1000", 17, 3, 798, otherList);
            AddBillData("消息模板设置", "1000", 17, 3, 799, otherList);
            AddBillData("会员消息查询", "1000", 17, 3, 800, otherList);

            AddBillData("短信接口设置", "1000", 18, 3, 823, otherList);
            AddBillData("发送短信", "1000", 18, 3, 825, otherList);
            AddBillData("短信模板设置", "1000", 18, 3, 826, otherList);
            AddBillData("会员短信查询", "1000", 18, 3, 827, otherList);

            if (SysData.TraDevVersion == 0 || SysData.TraDevVersion == 4 || SysData.TraDevVersion == 3)
            {
                AddBillData("电商模块绑定", "1000", 19, 3, 828, otherList);
                AddBillData("网店业务配置", "1000", 19, 3, 836, otherList);
                AddBillData("网店业务处理", "1000", 19, 3, 835, otherList);
                AddBillData("商品信息同步", "1000", 19, 3, 829, otherList);
                AddBillData("仓库信息同步", "1000", 19, 3, 830, otherList);
                AddBillData("账户信息同步", "1000", 19, 3, 831, otherList);
                AddBillData("职员同步", "1000", 19, 3, 832, otherList);
                AddBillData("操作员同步", "1000", 19, 3, 833, otherList);
                AddBillData("库存同步查询", "1000", 19, 3, 834, otherList);
                AddBillData("网店业务同步", "1000", 19, 3, 837, otherList);
                AddBillData("结存订单", "1000", 19, 3, 838, otherList);
            }
            if (SysData.MenType == 2)
            {
                AddBillData("加盟店商品分配", "1000", 20, 3, 841, otherList);
            }

            //零售操作权限
            AddBillData("零售设置", "1000", 22, 3, 402, otherList);
            AddBillData("修改单价", "1000", 22, 3, 854, otherList);
            AddBillData("修改单品折扣", "1000", 22, 3, 855, otherList);
            AddBillData("删除商品", "1000", 22, 3, 856, otherList);
            AddBillData("挂单提单", "1000", 22, 3, 857, otherList);
            AddBillData("赠送商品", "1000", 22, 3, 858, otherList);
            AddBillData("修改营业员", "1000", 22, 3, 859, otherList);
            AddBillData("修改商品单位", "1000", 22, 3, 860, otherList);
            AddBillData("修改往来单位", "1000", 22, 3, 861, otherList);
            AddBillData("修改发货仓库", "1000", 22, 3, 862, otherList);
            AddBillData("开钱箱", "1000", 22, 3, 445, otherList);
            if (hadPos)
            {
                AddBillData("次卡充值", "1000", 22, 3, 866, otherList);
                AddBillData("次卡消费", "1000", 22, 3, 867, otherList);
                AddBillData("交易查询", "1000", 22, 3, 868, otherList);
                AddBillData("库存查询", "1000", 22, 3, 869, otherList);
                AddBillData("会员查询", "1000", 22, 3, 870, otherList);
                AddBillData("会员发卡", "1000", 22, 3, 871, otherList);
                AddBillData("会员充值", "1000", 22, 3, 872, otherList);
                AddBillData("会员积分处理", "1000", 22, 3, 873, otherList);
                AddBillData("会员积分换商品", "1000", 22, 3, 874, otherList);
                AddBillData("零售查询", "1000", 22, 3, 875, otherList);
                AddBillData("零售会员消费明细", "1000", 22, 3, 877, otherList);
                AddBillData("POS销售流水查询", "1000", 22, 3, 878, otherList);
                AddBillData("收银日报表", "1000", 22, 3, 879, otherList);
            }
            AddBillData("补打小票", "1000", 22, 3, 876, otherList);

            return otherList;
        }

        /// <summary>
        /// Finance table on page 4 with limit IDs from 1401. No configuration here sets the print
        /// position, matching the grid's lack of a print toggle.
        /// </summary>
        public IHashObjectList InitFinanceGrid()
        {
            IHashObjectList financeList = new HashObjectList();
            AddBillData("会计科目", "1110", 1, 4, 1401, financeList);
            AddBillData("会计期间", "1100", 1, 4, 1402, financeList);
            AddBillData("结算方式", "1110", 1, 4, 1403, financeList);
            AddBillData("凭证摘要", "1110", 1, 4, 1404, financeList);
            AddBillData("业务科目-财务科目对照表", "1100", 1, 4, 1405, financeList);
            AddBillData("期初财务", "1110", 2, 4, 1408, financeList);
            AddBillData("凭证录入", "1110", 3, 4, 1409, financeList);
            AddBillData("出纳签字", "1110", 3, 4, 1410, financeList);
            AddBillData("凭证审核", "1110", 3, 4, 1411, financeList);
            // Configuration "0100": only the input cell can be set.
            AddBillData("凭证记账", "0100", 3, 4, 1412, financeList);
            AddBillData("凭证反记账", "0100", 3, 4, 1442, financeList);
            AddBillData("凭证红冲", "0100", 3, 4, 1438, financeList);
            AddBillData("凭证删除", "0100", 3, 4, 1439, financeList);
            AddBillData("凭证标错", "0100", 3, 4, 1440, financeList);
            AddBillData("修改/删除他人凭证", "0100", 3, 4, 1441, financeList);
            AddBillData("凭证号整理", "0100", 3, 4, 1437, financeList);
            AddBillData("凭证引入", "1110", 3, 4, 1413, financeList);
            AddBillData("凭证查询", "1010", 3, 4, 1414, financeList);
            AddBillData("结转损益", "1000", 4, 4, 1415, financeList);
            AddBillData("财务结账", "1000", 4, 4, 1416, financeList);
            AddBillData("科目汇总表", "1010", 5, 4, 1417, financeList);
            AddBillData("科目余额表", "1010", 5, 4, 1418, financeList);
            AddBillData("总分类账", "1010", 5, 4, 1419, financeList);
            AddBillData("明细分类账", "1010", 5, 4, 1420, financeList);
            AddBillData("多栏账簿", "1010", 5, 4, 1421, financeList);
            AddBillData("往来单位辅助余额表", "1010", 5, 4, 1422, financeList);
            AddBillData("职员辅助余额表", "1010", 5, 4, 1423, financeList);
            AddBillData("部门辅助余额表", "1010", 5, 4, 1424, financeList);
            AddBillData("往来单位辅助核算总账", "1010", 5, 4, 1425, financeList);
            AddBillData("职员辅助核算总账", "1010", 5, 4, 1426, financeList);
            AddBillData("部门辅助核算总账", "1010", 5, 4, 1427, financeList);
            AddBillData("往来单位科目明细分类账", "1010", 5, 4, 1428, financeList);
            AddBillData("职员科目明细分类账", "1010", 5, 4, 1429, financeList);
            AddBillData("部门科目明细分类账", "1010", 5, 4, 1430, financeList);
            AddBillData("现金流量项目", "1110", 5, 4, 1431, financeList);
            AddBillData("现金流量准备", "1010", 5, 4, 1432, financeList);
            AddBillData("现金流量表", "1000", 5, 4, 1433, financeList);
            AddBillData("利润表", "1000", 5, 4, 1435, financeList);
            AddBillData("资产负债表", "1000", 5, 4, 1436, financeList);
            AddBillData("年度损益分布", "1010", 5, 4, 1444, financeList);
            AddBillData("科目日报表", "1010", 5, 4, 1445, financeList);//增加科目日报表
            AddBillData("现金日记账", "1010", 5, 4, 1446, financeList);
            AddBillData("银行存款日记账", "1010", 5, 4, 1447, financeList);
            AddBillData("自定义报表", "1000", 6, 4, 1434, financeList);
            return financeList;
        }
        #endregion

        #region 8.设置Grid,系统默认第一行
        /// <summary>
        /// Rebuilds the grid on the active tab for the selected employee. It takes currentUserID
        /// from the employee row, parses limitNo from that tab's list box selection, regenerates
        /// the rows through the matching Init*Grid and restores the previous row selection. The
        /// rows are regenerated from limitString each time, so the stars shown always reflect that
        /// string.
        /// </summary>
        public void InitGridData()
        {
            // Updating currentUserID here makes later edits, saves and SetFormButton act on the
            // newly selected user, which is why DoSelectChange saves the previous user first.
            currentUserID = ((Form.GridEmploye).SelectedRowData)["etypeid"].ToString(); ;
            // Stays -1 when no grid row was selected, and then no selection is restored.
            int rIndex = -1;//表格行
            if (Form.LimitClass.SelectedTab == Form.BillTabPage)
            {
                rIndex = Form.BillGrid.SelectedRowIndex;
                // Example: the "销售类单据" item has Value "2", so limitNo becomes 2 and InitBillGrid
                // keeps only limitPart 2 entries.
                limitNo = Convert.ToInt32(Form.BillListBox.Items[Form.BillListBox.SelectedIndex].Value);
                Form.BillGrid.DataSource = InitBillGrid();
                if (rIndex >= 0)
                {
                    // The selection is set in a dispatcher callback queued after the current
                    // handler, and clamped: if row 12 was selected and the filtered grid now has 5
                    // rows, row 4 is selected.
                    Form.BillGrid.Dispatcher.BeginInvoke(() =>
                    {
                        if (rIndex >= Form.BillGrid.RowCount)
                        {
                            Form.BillGrid.SelectedRowIndex = Form.BillGrid.RowCount - 1;
                        }
                        else
                        {
                            Form.BillGrid.SelectedRowIndex = rIndex;
                        }
                    });
                }
            }
            else if (Form.LimitClass.SelectedTab == Form.ReportTabPage)
            {
                // Same capture, rebuild and clamped restore as the bill tab, applied to the report
                // grid.
                rIndex = Form.ReportGrid.SelectedRowIndex;
                limitNo = Convert.ToInt32(Form.RepListBox.Items[Form.RepListBox.SelectedIndex].Value);
                Form.ReportGrid.DataSource = InitRepGrid();
                if (rIndex >= 0)
                {
                    Form.ReportGrid.Dispatcher.BeginInvoke(() =>
                    {
                        if (rIndex >= Form.ReportGrid.RowCount)
                        {
                            Form.ReportGrid.SelectedRowIndex = Form.ReportGrid.RowCount - 1;
                        }
                        else
                        {
                            Form.ReportGrid.SelectedRowIndex = rIndex;
                        }
                    });
                }
            }
            else if (Form.LimitClass.SelectedTab == Form.OtherTabPage)
            {
                // Same pattern for the other-rights grid.
                rIndex = Form.OtherGrid.SelectedRowIndex;
                limitNo = Convert.ToInt32(Form.OtherListBox.Items[Form.OtherListBox.SelectedIndex].Value);
                Form.OtherGrid.DataSource = InitOtherGrid();
                if (rIndex >= 0)
                {
                    Form.OtherGrid.Dispatcher.BeginInvoke(() =>
                    {
                        if (rIndex >= Form.OtherGrid.RowCount)
                        {
                            Form.OtherGrid.SelectedRowIndex = Form.OtherGrid.RowCount - 1;
                        }
                        else
                        {
                            Form.OtherGrid.SelectedRowIndex = rIndex;
                        }
                    });
                }
            }
            else if (Form.LimitClass.SelectedTab == Form.FinanceTabPage)
            {
                // Same pattern for the finance grid.
                rIndex = Form.FinanceGrid.SelectedRowIndex;
                limitNo = Convert.ToInt32(Form.FinanceListBox.Items[Form.FinanceListBox.SelectedIndex].Value);
                Form.FinanceGrid.DataSource = InitFinanceGrid();
                if (rIndex >= 0)
                {
                    Form.FinanceGrid.Dispatcher.BeginInvoke(() =>
                    {
                        if (rIndex >= Form.FinanceGrid.RowCount)
                        {
                            Form.FinanceGrid.SelectedRowIndex = Form.FinanceGrid.RowCount - 1;
                        }
                        else
                        {
                            Form.FinanceGrid.SelectedRowIndex = rIndex;
                        }
                    });
                }
            }
        }
        #endregion

        #region 9.选项卡改变
        internal void DoTabSelect(object sender, EventArgs e)//GAML中函数注册点的处理方法
        {
            // Switching tabs rebuilds the grid of the newly selected tab for the current user.
            InitGridData();
        }
        #endregion

        #region 10.主表改变
        internal void DoSelectChange(object sender, EventArgs e)
        {
            // Captured before any save so the callback can reselect the row after the employee
            // list is re-bound.
            int rowIndex = Form.GridEmploye.SelectedRowIndex;
            //离开记录时将刷新后的权限数据保存
            if ((currentUserID != "00000") && (currentUserID != "") && limitChanged)
            {
                // At this point currentUserID and limitString still belong to the user being left,
                // because InitGridData has not yet run for the new row.
                IHashObject rowData = new HashObject();
                // nWork 3 is the value this class sends to save limits; 1 is sent to add a user
                // and 4 to delete one.
                rowData["nWork"] = 3;
                rowData["szEtypeid"] = currentUserID;
                rowData["szLimit"] = limitString;
                rowData["szBasicLimit"] = "";
                rowData["szGridLimit"] = "";
                rowData["szPassWord"] = "";
                rowData["szIspos"] = 0;
                rowData["szIssys"] = 1;
                // The reply is the refreshed employee list; binding it resets the grid, so the
                // captured index is selected again before the new user's row is read.
                Service.SaveLimitGetEmployee(rowData, dt =>
                {
                    Form.GridEmploye.DataSource = dt;
                    Form.GridEmploye.SelectedRowIndex = rowIndex;
                    // The new user's stored string replaces the saved one, and limitChanged
                    // restarts at false.
                    limitString = ((Form.GridEmploye.SelectedRowData))["limit"].ToString();
                    limitChanged = false;
                    Form.UserName.Text = (Form.GridEmploye.SelectedRowData)["efullname"].ToString();
                    // Rebuilding after limitString is replaced makes the grid show the new user's
                    // flags.
                    InitGridData();
                    SetFormButton(rowIndex);
                });
            }
            else//左右两栏相互切换时处理显示的权限字符串
            {
                // Nothing pending: the newly selected row's stored limit string is loaded
                // directly.
                limitString = (Form.GridEmploye.SelectedRowData)["limit"].ToString();
                limitChanged = false;
                Form.UserName.Text = (Form.GridEmploye.SelectedRowData)["efullname"].ToString();
                InitGridData();
                SetFormButton(rowIndex);
            }
            string etypeid = (Form.GridEmploye.SelectedRowData)["etypeid"].ToString();
            // Select-all toggles are enabled only for a real user other than "00000";
            // LimitColumnControl also clears their checked state.
            bool IsEnable = etypeid != "00000" && etypeid != "";
            LimitColumnControl(IsEnable, false);

            // Keeps the key button in step with the newly selected row.
            ChangeBDYS();//切换绑定钥匙按钮状态
        }

        /// <summary>
        /// 切换绑定钥匙按钮状态
        /// </summary>
        private void ChangeBDYS()
        {
            // Reflects the selected row's "state" into btnBDYS: Tag 1 with text "取消钥匙" when it is
            // "已绑定", otherwise Tag 0 and "绑定钥匙". DobtnBDYSClick reads this Tag to choose between
            // binding and releasing.
            IHashObject row = Form.GridEmploye.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<string>("state", string.Empty) == "已绑定")
            {
                Form.btnBDYS.Tag = 1;
                Form.btnBDYS.Text = "取消钥匙";
            }
            else
            {
                Form.btnBDYS.Tag = 0;
                Form.btnBDYS.Text = "绑定钥匙";
            }
        }

        private void SetFormButton(int rowIndex)
        {
            // Rename is enabled only for "00000" or an empty ID; Delete and Copy only for other
            // users. These tests rely on currentUserID having just been set by InitGridData.
            Form.Rename.IsEnabled = (currentUserID == "00000" || currentUserID == string.Empty) ? true : false;
            Form.Delete.IsEnabled = (currentUserID == "00000" || currentUserID == string.Empty) ? false : true;
            Form.Copy.IsEnabled = (currentUserID == "00000" || currentUserID == string.Empty) ? false : true;
            IHashObject row = Form.GridEmploye.FindRowData(rowIndex);
            // LoginLimit is also disabled when the row's sysflagstr reads "否"; a missing value
            // counts as "是".
            Form.LoginLimit.IsEnabled = ((currentUserID == "00000" || currentUserID == string.Empty) || (row.GetValue<string>("sysflagstr", "是") == "否")) ? false : true;


        }
        #endregion

        #region 11.changeColor
        /// <summary>
        /// After a grid binds, paints grey (#A8A8A8) each cell whose *mod value is "0", so
        /// positions fixed blank by the configuration stand out.
        /// </summary>
        internal void DoBillGridAfterDataBind(object sender, EventArgs e)
        {
            IDictionary<string, string> colorDataFieldDic = GetBillColorDataField();
            for (int i = 0; i < (sender as DataGrid).RowCount; i++)
            {
                SetBillCellBackColor((sender as DataGrid).GetRowData(i), i, colorDataFieldDic, sender);
            }
        }

        private void SetBillCellBackColor(IHashObject rowData, int rowIndex, IDictionary<string, string> colorDataFileDic, object sender)
        {
            foreach (KeyValuePair<string, string> item in colorDataFileDic)
            {
                // Example: a row built with "1101" has postmod "0", so only its post cell is
                // painted.
                if (rowData.GetValue<string>(item.Key) == "0")
                {
                    (sender as DataGrid).SetRowColumnBackColor(rowIndex, (sender as DataGrid).Columns[item.Value], "#A8A8A8");
                }
            }
        }

        /// <summary>
        /// Maps each *mod field to the display column it controls.
        /// </summary>
        private static IDictionary<string, string> GetBillColorDataField()
        {
            IDictionary<string, string> dic = new Dictionary<string, string>();
            dic["viewmod"] = "view";
            dic["inputmod"] = "input";
            dic["postmod"] = "post";
            dic["printmod"] = "print";
            return dic;
        }
        #endregion

        internal void DoListSelectedChange(object sender, EventArgs e)
        {
            // A new category filter rebuilds the grid; DoLocatedClick also calls this after moving
            // the list selection.
            InitGridData();
            string etypeid = (Form.GridEmploye.SelectedRowData).GetValue<string>("etypeid");
            // Select-all toggles are re-enabled unless the selected employee is "00000".
            if (etypeid == "00000")
            {
                LimitColumnControl(false, false);
            }
            else
            {
                LimitColumnControl(true, false);
            }
        }

        /// <summary>
        /// Toggles one flag on double-click for a real user. Column display index 0 (the name) only
        /// refreshes the level. Indexes 1 to 4 are view, input, post and print and are ignored when
        /// that column is fixed blank for the row. Otherwise ChangeLimit flips the flag in
        /// limitString and the returned segment is copied into the cells.
        /// </summary>
        internal void DoBillGridDoubleClick(object sender, EventArgs e)
        {
            if ((currentUserID != "00000") && (currentUserID != ""))
            {
                int fIndex = (sender as DataGrid).SelectedRowIndex;
                // DisplayIndex is used, so the mapping holds only while columns stay in the order
                // name, view, input, post, print.
                int columnIndex = (sender as DataGrid).FocusedColumn.DisplayIndex;
                if (columnIndex == 0)
                {
                    UpdateELexvel();
                    return;
                }
                else if (columnIndex == 1 && (sender as DataGrid).SelectedRowData["viewmod"].ToString() == "0")
                {
                    return;
                }
                else if (columnIndex == 2 && (sender as DataGrid).SelectedRowData["inputmod"].ToString() == "0")
                {
                    return;
                }
                else if (columnIndex == 3 && (sender as DataGrid).SelectedRowData["postmod"].ToString() == "0")
                {
                    return;
                }
                else if (columnIndex == 4 && (sender as DataGrid).SelectedRowData["printmod"].ToString() == "0")
                {
                    return;
                }
                // Reads the row at the selected index so ModifyRowData can write it back to the
                // same position.
                IHashObject rowData = (sender as DataGrid).FindRowData(fIndex);//物理行
                // Returns the updated four-character segment, for example "1010".
                string Str = ChangeLimit(rowData, columnIndex);//改权限列
                switch (columnIndex)
                {
                    // Toggling view can change every flag (turning it off clears all four), so all
                    // four cells are refreshed.
                    case 1:
                        rowData["view"] = Str[0] == '1' ? "★" : string.Empty;
                        rowData["input"] = Str[1] == '1' ? "★" : string.Empty;
                        rowData["post"] = Str[2] == '1' ? "★" : string.Empty;
                        rowData["print"] = Str[3] == '1' ? "★" : string.Empty;
                        break;
                    case 2:
                        // Turning on input can also turn on view in SetLimit; the view cell shows
                        // ★ only if view is settable for the row.
                        rowData["view"] = Str[0] == '1' && (sender as DataGrid).SelectedRowData["viewmod"].ToString() != "0" ? "★" : string.Empty;
                        rowData["input"] = Str[1] == '1' ? "★" : string.Empty;
                        break;
                    case 3:
                        rowData["view"] = Str[0] == '1' && (sender as DataGrid).SelectedRowData["viewmod"].ToString() != "0" ? "★" : string.Empty;
                        rowData["post"] = Str[2] == '1' ? "★" : string.Empty;
                        break;
                    case 4:
                        rowData["view"] = Str[0] == '1' && (sender as DataGrid).SelectedRowData["viewmod"].ToString() != "0" ? "★" : string.Empty;
                        rowData["print"] = Str[3] == '1' ? "★" : string.Empty;
                        break;
                    default:
                        break;
                }
                (sender as DataGrid).ModifyRowData(fIndex, rowData);

                // The level is refreshed after every accepted toggle, on any grid.
                UpdateELexvel();
            }
        }

        #region 14.改权限列
        /// <summary>
        /// Loads the segment for the row's limitid, toggles position columnIndex - 1 (display
        /// columns 1 to 4 map to positions 0 to 3) through SetLimit, and writes it back into
        /// limitString.
        /// </summary>
        private string ChangeLimit(IHashObject rowData, int columnIndex)
        {
            int id = rowData.GetValue<int>("limitid");
            string limitRowStr = LimitUtils.GetLimitStr(id, limitString, currentUserID);
            limitRowStr = SetLimit(limitRowStr, columnIndex - 1);// 当前要改的权限列
            limitString = LimitUtils.SetLimitStr(id, limitRowStr, limitString);
            return limitRowStr;
        }

        /// <summary>
        /// Flips one position of a four-character segment. Turning position 0 off clears all four;
        /// turning it on keeps the others. Turning on another position while view is off also turns
        /// view on; any other change touches only that position.
        /// </summary>
        private string SetLimit(string szLimit, int index)
        {
            char change = szLimit[index] == '1' ? '0' : '1';//该点奇偶变换
            char firstIndex = szLimit[0];
            if (index == 0)//点击单据主标题,给所有子标题置0
            {
                // Examples: "1110" at 0 gives "0000"; "0110" at 0 gives "1110".
                szLimit = change == '0' ? "0000" : change + szLimit.Substring(1, 3);
            }
            else if (firstIndex == '0' && change == '1')
            {
                // "0000" at 2: '1' + Substring(1, 1) "0" + '1' + Substring(3, 1) "0" gives "1010".
                szLimit = '1' + szLimit.Substring(1, index - 1) + change + szLimit.Substring(index + 1, 3 - index);
            }
            else
            {
                // "1010" at 2: "10" + '0' + "0" gives "1000"; turning off input, post or print
                // never touches view.
                szLimit = szLimit.Substring(0, index) + change + szLimit.Substring(index + 1, 3 - index);
            }

            // Marked so DoSelectChange saves limitString when another employee is selected.
            limitChanged = true; // 权限有变动了
            return szLimit;
        }
        #endregion

        internal void DoRenameClick(object sender, EventArgs e)
        {
            // Opens the rename dialog with the selected user's name and ID; on Ok the employee
            // list is reloaded with row 0 selected.
            LimitUserRenameAction renameAction = new LimitUserRenameAction();
            IHashObject rowData = new HashObject();
            rowData["UserName"] = (Form.GridEmploye.SelectedRowData)["efullname"];
            rowData["etypeid"] = (Form.GridEmploye.SelectedRowData)["etypeid"];
            renameAction.PageParams["UserRenameObj"] = rowData;
            renameAction.ExecuteModal();

            renameAction.Form.Ok += new EventHandler<CancelEventArgs>((Sender1, e1) =>
            {
                BindGrid(0);
            });
        }

        /// <summary>
        /// Adds a user: opens an employee selector (type "etype", mode "etypenoadd", parent
        /// "00000") and, on Ok, takes the first returned employee. With POS data a type dialog
        /// chooses posflag and sysflag before DealAddUser; without it both stay 1.
        /// </summary>
        internal void DoAddClick(object sender, EventArgs e)
        {
            bool haspos = SysData.HadPosData();
            var leavePageAction = new TcBasePageAction();
            GraspXWSelectorEdit provisionselectorEdit = new GraspXWSelectorEdit();
            provisionselectorEdit.TypeName = "etype";
            provisionselectorEdit.ModeName = "etypenoadd";
            leavePageAction.Form.Tag = provisionselectorEdit;
            leavePageAction.PageParams["filter"] = string.Empty;
            leavePageAction.PageParams["basetype"] = "e";
            leavePageAction.PageParams["parid"] = "00000";
            leavePageAction.PageParams["flag"] = false;
            leavePageAction.PageParams["havqty"] = false;
            leavePageAction.PageParams["modename"] = "etypenoadd";
            leavePageAction.PageParams["atypetype"] = 0;
            leavePageAction.PageParams["ptypeid"] = "";
            leavePageAction.PageParams["ptypetype"] = 0;
            leavePageAction.PageParams["needpos"] = haspos;
            leavePageAction.ExecuteModal();

            leavePageAction.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                IHashObject data = ((TcBasePageAction)leavePageAction.Form.Action).ReturnRowDataList[0];
                string newEtype = data.GetValue<string>("etypeid");
                // Defaults used when no type dialog follows.
                data["posflag"] = 1;
                data["sysflag"] = 1;
                if (haspos)
                {
                    SelUserTypeAction selAction = new SelUserTypeAction();
                    // The type dialog starts with both flags cleared; its bool answers become 1 or
                    // 0.
                    selAction.PageParams["posflag"] = 0;
                    selAction.PageParams["sysflag"] = 0;

                    selAction.Form.Ok += new EventHandler<CancelEventArgs>((senderSel, eSel) =>
                    {
                        data["posflag"] = selAction.returnObj.GetValue<bool>("posflag", false) ? 1 : 0;
                        data["sysflag"] = selAction.returnObj.GetValue<bool>("sysflag", false) ? 1 : 0;
                        DealAddUser(data, leavePageAction);
                    });
                    selAction.ExecuteModal();
                }
                else
                {
                    DealAddUser(data, leavePageAction);
                }
            });
        }

        /// <summary>
        /// Sends an add request (nWork 1) for data's etypeid with an all-zero limit string and its
        /// posflag and sysflag, then re-binds the employee list and selects that user. When called
        /// from the add flow (action set), an existing row with the same ID and the same flags is
        /// rejected with "该用户已经存在！". If either flag differs, the loop breaks and the request goes
        /// ahead, which lets a user's type change.
        /// </summary>
        private void DealAddUser(IHashObject data, TcBasePageAction action = null)
        {
            if (action != null)
            {
                foreach (IHashObject item in Form.GridEmploye.SaveData())
                {
                    if (data.GetValue<string>("etypeid", string.Empty) == item.GetValue<string>("etypeid", string.Empty))
                    {
                        if (data.GetValue<int>("posflag", 0) != item.GetValue<int>("posflag", 0) || data.GetValue<int>("sysflag", 0) != item.GetValue<int>("sysflag", 0))//修改了分类，可以修改
                        {
                            break;
                        }

                        // Closes the selector and moves the grid to the existing user before
                        // reporting the error.
                        action.Form.Close(true);
                        Form.GridEmploye.SelectedRowIndex = item.GetValue<int>("__rowIndex", 0);
                        UIUtils.CheckError(true, "该用户已经存在！");
                        break;
                    }
                }
            }
            IHashObject rowData = new HashObject();
            // 8000 zeros, so every segment of the new user starts with no rights.
            string noLimitStr = GetNoLimitStr();
            rowData["nWork"] = 1;
            rowData["szEtypeid"] = data.GetValue<string>("etypeid", string.Empty);
            rowData["szLimit"] = noLimitStr;
            rowData["szBasicLimit"] = "";
            rowData["szGridLimit"] = "";
            rowData["szPassWord"] = "";
            //处理POS类
            rowData["szIspos"] = data.GetValue<int>("posflag", 1);
            // Both flags default to 1 when data lacks them.
            rowData["szIssys"] = data.GetValue<int>("sysflag", 1);
            Service.AddUserGetEmployee(rowData, dt =>
            {
                Form.GridEmploye.DataSource = dt;
                // An empty list leaves the selection unset.
                if (Form.GridEmploye.RowCount - 1 < 0) return;
                // Finds the added user's row by etypeid and selects its __rowIndex, falling back
                // to the last row when that field is missing.
                Form.GridEmploye.SelectedRowIndex = ClientBillUtils.TransformList(Form.GridEmploye.SaveData()).Where(o => o.GetValue<string>("etypeid") == data.GetValue<string>("etypeid", string.Empty))
                    .FirstOrDefault().GetValue<int>("__rowIndex", Form.GridEmploye.RowCount - 1);
            });
        }



        #region 18.Service Call
        private void BindGrid(int rowIndex)
        {
            // Reloads the employee list; a negative rowIndex leaves whatever selection binding
            // produces.
            Service.GetEmploySource(dt =>
            {
                Form.GridEmploye.DataSource = dt;
                if (rowIndex < 0) return;
                Form.GridEmploye.SelectedRowIndex = rowIndex;
            });
        }
        #endregion

        /// <summary>
        /// Builds the empty limit string from 800 blocks of "0000000000", 8000 characters. The
        /// local limitString hides the field, so the field is not changed.
        /// </summary>
        private string GetNoLimitStr()
        {
            string str = "0000000000";
            string limitString = "";
            for (int i = 1; i <= 800; i++)
            {
                limitString += str;
            }
            return limitString;
        }

        internal void DoDeleteClick(object sender, EventArgs e)
        {
            // "00000" is refused with "管理员不能删除！" before anything else runs.
            UIUtils.CheckError(currentUserID == "00000", "管理员不能删除！");
            if (Form.GridEmploye.SelectedRowIndex < 0) return;
            GraspMessageBox.Confirm("是否删除 "+ Form.GridEmploye.SelectedRowData["efullname"].ToString() +" 这个用户？", (OnOK) =>
            {
                if (OnOK == true)
                {
                    int rowIndex = Form.GridEmploye.SelectedRowIndex;
                    IHashObject rowData = new HashObject();
                    // nWork 4 deletes currentUserID; the reply is the refreshed employee list.
                    rowData["nWork"] = 4;
                    rowData["szEtypeid"] = currentUserID;
                    rowData["szLimit"] = "";
                    rowData["szBasicLimit"] = "";
                    rowData["szGridLimit"] = "";
                    rowData["szPassWord"] = "";
                    rowData["szIspos"] = 0;
                    rowData["szIssys"] = 1;
                    Service.SaveLimitGetEmployee(rowData, dt =>
                    {
                        Form.GridEmploye.DataSource = dt;
                        // When the deleted row was index 0, the default selection is kept and the
                        // ERP step below is skipped too.
                        if (rowIndex < 1) return;
                        Form.GridEmploye.Dispatcher.BeginInvoke(() =>
                        {
                            // Keeps the same position, or the new last row when the last one was
                            // deleted: 5 rows, delete index 4, 4 rows remain, RowCount equals
                            // rowIndex, so row 3 is selected.
                            Form.GridEmploye.SelectedRowIndex = ((Form.GridEmploye).RowCount == rowIndex) ? rowIndex - 1 : rowIndex;
                        });

                        // When the "InfoDelete" setting is "1" and the proxy reports a binding,
                        // the ID is also passed to DeleteOnelyInfo.
                        if (CarpaClient.Common.ReportCommon.GetErpConfig("InfoDelete") == "1")
                        {
                            UpdateOnelyInfoServiceProxy proxy = new UpdateOnelyInfoServiceProxy();
                            if (proxy.IsERPBind())
                            {
                                proxy.DeleteOnelyInfo(this.currentUserID, 5);
                            }
                        }
                    }
                    );
                }
            }
            );
        }

        internal void DoPasswordClick(object sender, EventArgs e)
        {
            if (Form.GridEmploye.SelectedRowIndex < 0 || currentUserID == "") return;
            int rowIndex = Form.GridEmploye.SelectedRowIndex;

            // Copies the selected employee row's fields into the password dialog's parameters; on
            // Ok the list is reloaded with the same row selected.
            UserLimitPasswordAction PasswordAction = new UserLimitPasswordAction();
            (Form.GridEmploye.SelectedRowData).CopyTo(PasswordAction.PageParams);
            PasswordAction.ExecuteModal();

            PasswordAction.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                BindGrid(rowIndex);
            });
        }

        internal void DoCopyClick(object sender, EventArgs e)
        {
            if (Form.GridEmploye.SelectedRowIndex < 0 || currentUserID == "") return;
            int rowIndex = Form.GridEmploye.SelectedRowIndex;

            // Passes only the selected user's etypeid to the copy dialog; on Ok the list is
            // reloaded with the same row selected.
            UserLimitCopyAction copyAction = new UserLimitCopyAction();

            IHashObject UserLimitCopy = new HashObject();
            UserLimitCopy["etypeid"] = (Form.GridEmploye.SelectedRowData)["etypeid"].ToString();
            copyAction.PageParams["UserLimitCopy"] = UserLimitCopy;
            copyAction.ExecuteModal();
            copyAction.Form.Ok += new EventHandler<CancelEventArgs>((Sender1, e1) =>
            {
                BindGrid(rowIndex);
            });
        }

        #region 窗体关闭
        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            // The first close request is cancelled; the current limitString is saved for
            // currentUserID with nWork 3 whether or not limitChanged is set, and the form closes
            // in the save callback.
            e.Cancel = true;
            IHashObject rowData = new HashObject();
            rowData["nWork"] = 3;
            rowData["szEtypeid"] = currentUserID;
            rowData["szLimit"] = limitString;
            rowData["szBasicLimit"] = "";
            rowData["szGridLimit"] = "";
            rowData["szPassWord"] = "";
            rowData["szIspos"] = 0;
            rowData["szIssys"] = 1;
            Service.SaveLimit(rowData, () =>
            {
                Form.Close();
            });

        }
        #endregion

        #region 定位
        /// <summary>
        /// Searches for the Located text, first among the active tab's list box items and then
        /// among the grid's billtype values. Each search starts just after the current selection
        /// and wraps around. A list match selects the item and rebuilds the grid; a grid match
        /// selects the row; otherwise a not-found message is shown.
        /// </summary>
        internal void DoLocatedClick(object sender, EventArgs e)
        {
            string curItemText = Form.Located.Text;
            int listBoxItemCount = 0;
            int listBoxSelIndex = 0;
            int fListBoxSelIndex = 0;
            // Defaults kept if no known tab is selected.
            ListBox listBox = Form.BillListBox;
            XWGrid grid = Form.BillGrid;

            if (CustomString.Empty(curItemText))
                return;

            if (Form.LimitClass.SelectedTab == Form.BillTabPage)
            {
                listBox = Form.BillListBox;
                grid = Form.BillGrid;
            }
            else if (Form.LimitClass.SelectedTab == Form.ReportTabPage)
            {
                listBox = Form.RepListBox;
                grid = Form.ReportGrid;
            }
            else if (Form.LimitClass.SelectedTab == Form.OtherTabPage)
            {
                listBox = Form.OtherListBox;
                grid = Form.OtherGrid;
            }
            else if (Form.LimitClass.SelectedTab == Form.FinanceTabPage)
            {
                listBox = Form.FinanceListBox;
                grid = Form.FinanceGrid;
            }
            listBoxItemCount = listBox.ItemCount;
            listBoxSelIndex = listBox.SelectedIndex;
            // Start after the current item: with 6 items and index 2 the order is 3, 4, 5, 0, 1,
            // 2; from the last item or with no selection (-1) it starts at 0.
            fListBoxSelIndex = (listBoxItemCount == listBoxSelIndex + 1) ? 0 : listBoxSelIndex + 1;
            int tempIndex = fListBoxSelIndex;
            //先查listBox,如果没有定位成功再查grid
            do
            {
                // Contains matches any substring of the item text, case-sensitively.
                if (listBox.Items[tempIndex].Text.Contains(curItemText))
                {
                    listBox.SelectedIndex = tempIndex;
                    // Rebuilds the grid for the category just selected and resets the select-all
                    // toggles.
                    DoListSelectedChange(null, null);
                    return;
                }

                tempIndex++;

                if (tempIndex == listBoxItemCount)
                {
                    tempIndex = 0;
                }

            } while (fListBoxSelIndex != tempIndex);



            // The grid pass reuses the same counters with the grid's row count and selected row.
            listBoxItemCount = grid.RowCount;
            listBoxSelIndex = grid.SelectedRowIndex;
            fListBoxSelIndex = (listBoxItemCount == listBoxSelIndex + 1) ? 0 : listBoxSelIndex + 1;
            tempIndex = fListBoxSelIndex;
            do
            {
                string billType = grid.GetRowData(tempIndex).GetValue<string>("billtype");
                if (billType.Contains(curItemText))
                {
                    grid.SelectedRowIndex = tempIndex;
                    return;
                }


                tempIndex++;

                if (tempIndex == listBoxItemCount)
                {
                    tempIndex = 0;
                }

            } while (fListBoxSelIndex != tempIndex);

            GraspMessageBox.Show("没有找到满足条件的记录！");
        }
        #endregion

        #region 全选 单选 隐藏启用

        //设置全选按钮是否可用，并清除选中状态
        private void LimitColumnControl(bool isEnabled, bool isChecked)
        {
            // Enables or disables every select-all header of the four grids and clears their
            // checked state; it is called on start and whenever the selected user or category
            // changes.
            LimitColumn billTypeColumn = (LimitColumn)Form.BillGrid.Columns["billtype"];
            LimitColumn viewColumn = (LimitColumn)Form.BillGrid.Columns["view"];
            LimitColumn inputColumn = (LimitColumn)Form.BillGrid.Columns["input"];
            LimitColumn postColumn = (LimitColumn)Form.BillGrid.Columns["post"];
            LimitColumn printColumn = (LimitColumn)Form.BillGrid.Columns["print"];
            billTypeColumn.CheckIsEable = isEnabled;
            viewColumn.CheckIsEable = isEnabled;
            inputColumn.CheckIsEable = isEnabled;
            postColumn.CheckIsEable = isEnabled;
            printColumn.CheckIsEable = isEnabled;

            billTypeColumn.ColumnIsSelected = false;
            viewColumn.ColumnIsSelected = false;
            inputColumn.ColumnIsSelected = false;
            postColumn.ColumnIsSelected = false;
            printColumn.ColumnIsSelected = false;

            // The report grid has three toggles and the finance grid four, matching the
            // subscriptions made in Initialize.
            LimitColumn billTypeColumnReport = (LimitColumn)Form.ReportGrid.Columns["billtype"];
            LimitColumn viewColumnReport = (LimitColumn)Form.ReportGrid.Columns["view"];
            LimitColumn inputColumnReport = (LimitColumn)Form.ReportGrid.Columns["input"];
            billTypeColumnReport.CheckIsEable = isEnabled;
            viewColumnReport.CheckIsEable = isEnabled;
            inputColumnReport.CheckIsEable = isEnabled;

            billTypeColumnReport.ColumnIsSelected = false;
            viewColumnReport.ColumnIsSelected = false;
            inputColumnReport.ColumnIsSelected = false;

            LimitColumn billTypeColumnOther = (LimitColumn)Form.OtherGrid.Columns["billtype"];
            LimitColumn viewColumnOther = (LimitColumn)Form.OtherGrid.Columns["view"];
            LimitColumn inputColumnOther = (LimitColumn)Form.OtherGrid.Columns["input"];
            LimitColumn postColumnOther = (LimitColumn)Form.OtherGrid.Columns["post"];
            LimitColumn printColumnOther = (LimitColumn)Form.OtherGrid.Columns["print"];
            billTypeColumnOther.CheckIsEable = isEnabled;
            viewColumnOther.CheckIsEable = isEnabled;
            inputColumnOther.CheckIsEable = isEnabled;
            postColumnOther.CheckIsEable = isEnabled;
            printColumnOther.CheckIsEable = isEnabled;

            billTypeColumnOther.ColumnIsSelected = false;
            viewColumnOther.ColumnIsSelected = false;
            inputColumnOther.ColumnIsSelected = false;
            postColumnOther.ColumnIsSelected = false;
            printColumnOther.ColumnIsSelected = false;

            LimitColumn billTypeColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["billtype"];
            LimitColumn viewColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["view"];
            LimitColumn inputColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["input"];
            LimitColumn postColumnFinance = (LimitColumn)Form.FinanceGrid.Columns["post"];
            billTypeColumnFinance.CheckIsEable = isEnabled;
            viewColumnFinance.CheckIsEable = isEnabled;
            inputColumnFinance.CheckIsEable = isEnabled;
            postColumnFinance.CheckIsEable = isEnabled;
            billTypeColumnFinance.ColumnIsSelected = false;
            viewColumnFinance.ColumnIsSelected = false;
            inputColumnFinance.ColumnIsSelected = false;
            postColumnFinance.ColumnIsSelected = false;
        }
        #endregion

        #region 绑定钥匙
        internal void DobtnBDYSClick(object sender, EventArgs e)
        {
            // Tag 0 asks for confirmation and then binds a key through OtherActionPage_Closed; tag
            // 1 releases the key at once. A null Tag counts as 0.
            string szKeyNo = string.Empty;
            int sIndex = Form.GridEmploye.SelectedRowIndex;
            var row = Form.GridEmploye.SelectedRowData; string etypeid = row.GetValue<string>("etypeid");
            int type = Form.btnBDYS.Tag == null ? 0 : int.Parse(Form.btnBDYS.Tag.ToString());
            if (type == 0)
            {
                // Index, row and ID are captured now, so the callback updates the row that was
                // selected when the button was pressed.
                GraspMessageBox.Confirm("安全钥匙是需要单独购买的功能。确实要绑定安全钥匙吗？", (Dook) => OtherActionPage_Closed(Dook, sIndex, row, etypeid));
            }
            else
            {
                //释放安全钥匙
                if (Service.UpdateYSState(szKeyNo, etypeid, "") >= 0)
                {
                    // A non-negative result counts as success: the row's state, the button tag and
                    // its text switch to the unbound form.
                    row["state"] = "未绑定";
                    Form.GridEmploye.ModifyRowData(sIndex, row);
                    Form.btnBDYS.Tag = 0;
                    Form.btnBDYS.Text = "绑定钥匙";
                    GraspMessageBox.Show("安全钥匙取消绑定成功!");
                }
                else
                {
                    UIUtils.CheckError(true, "安全钥取消匙绑定失败，请稍后重试！");
                }
            }
        }

        /// <summary>
        /// Binds the inserted key after confirmation. It reads the key number and level and
        /// requires both, then requires a non-zero level when the user's "leve" is "高级" (set by
        /// UpdateELexvel). It refuses a key already recorded for another user, then records the
        /// binding and switches the row and button to the bound form.
        /// </summary>
        private void OtherActionPage_Closed(bool Dook, int sIndex, IHashObject row, string etypeid)
        {
            if (Dook == false) return;

            int leavel = -1;
            string szKeyNo = string.Empty;
            YSData ysData = new YSData();
            ysData = BDYSOcx.GetYSMessage();
            if (ysData == null)
            {
                // No key data: stops without a message.
                return;
            }

            leavel = ysData.Level;
            szKeyNo = ysData.KeyNo;
            UIUtils.CheckError(string.IsNullOrEmpty(szKeyNo) || leavel == -1, "请插入安全钥匙后再操作。安全钥匙详情参见帮助！");

            if (row.GetValue<string>("leve") == "高级")
            {
                UIUtils.CheckError(leavel == 0, "该操作员属于高级人员，必须使用高级钥匙。安全钥匙详情参见帮助！");
            }
            // An IsExsit result above 0 means the key number is already in use.
            UIUtils.CheckError(Service.IsExsit(szKeyNo) > 0, "该钥匙已经被其他操作员使用，不能再绑定！");

            //添加安全钥匙
            if (Service.UpdateYSState(szKeyNo, etypeid, "B") >= 0)
            {
                // The bound state set here is what ChangeBDYS reads when the row is selected
                // again.
                row["state"] = "已绑定";
                Form.GridEmploye.ModifyRowData(sIndex, row);
                Form.btnBDYS.Tag = 1;
                Form.btnBDYS.Text = "取消钥匙";
                GraspMessageBox.Show("安全钥匙绑定成功!");
            }
            else
            {
                UIUtils.CheckError(true, "安全钥匙绑定失败，请稍后重试！");
            }
        } 
        #endregion

        #region 回车切换
        internal void DoKeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion

        #region 退出
        internal void DoClose(object sender, EventArgs e)
        {
            Form.Close();
        }
        #endregion


        #region 帮助
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx helpOcx = new HelpOcx();
            // Opens the help topic for this page by its title.
            helpOcx.UseHelpChm("用户口令及权限设置");
        }
        #endregion

        #region 登录权限
        internal void DoLoginLimit(object sender, EventArgs e)
        {
            UserLoginLimtAction loginLimtAction = new UserLoginLimtAction();
            IHashObject rowData = new HashObject();
            rowData["UserName"] = (Form.GridEmploye.SelectedRowData)["efullname"];
            rowData["etypeid"] = (Form.GridEmploye.SelectedRowData)["etypeid"];
            // PageParams is replaced by a new object holding only the name and ID.
            loginLimtAction.PageParams = rowData;
            loginLimtAction.ExecuteModal();
        }
        #endregion

        #region 连锁店权限
        /// <summary>
        /// 连锁店权限：打开门店(连锁店)的基本信息授权页 PosAccreditRightAction，同零售配置(RetailSettingAction)打开的那一页。
        /// </summary>
        internal void DobtnRENRILORClick(object sender, EventArgs e)
        {
            PosAccreditRightAction action = new PosAccreditRightAction();
            action.ExecuteModal();
        }
        #endregion

        #region 带出获取pos数据
        /// <summary>
        /// Changes an existing user's type on double-click, only when POS data exists and never for
        /// "00000". The selected row is cloned, the type dialog opens with its current flags
        /// (posflag default 0, sysflag 1), and on Ok DealAddUser sends the add request. No selector
        /// action is passed, so the duplicate check is skipped.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            bool hadPos = SysData.HadPosData();
            if (!hadPos)
            {
                return;
            }
            // Cloning keeps the edited flags off the grid row until the service reply is bound.
            IHashObject data = Form.GridEmploye.SelectedRowData.Clone();
            if (data == null || data.Count == 0)
            {
                return;
            }
            if (data.GetValue<string>("etypeid", string.Empty) == "00000")
            {
                //不允许 修改 默认权限 的POS类
                return;
            }

            SelUserTypeAction selAction = new SelUserTypeAction();
            selAction.PageParams["posflag"] = data.GetValue<int>("posflag", 0);
            selAction.PageParams["sysflag"] = data.GetValue<int>("sysflag", 1);

            selAction.Form.Ok += new EventHandler<CancelEventArgs>((senderSel, eSel) =>
            {
                data["posflag"] = selAction.returnObj.GetValue<bool>("posflag", false) ? 1 : 0;
                data["sysflag"] = selAction.returnObj.GetValue<bool>("sysflag", false) ? 1 : 0;
                DealAddUser(data);
            });
            selAction.ExecuteModal();
        }
        #endregion

        public void IniServiceLimit()
        {
            IList listLimit = new ArrayList();
                // The ArrayList created above is replaced by the shared list itself.
                listLimit = LimitUtils.ALimit;
            CarpaServer.Other.Proxy.BusinessCommServiceProxy bisCommService = new CarpaServer.Other.Proxy.BusinessCommServiceProxy();
            bisCommService.IniServiceLimit(listLimit);
        }
    }
}
