/*
 * Drives a selection page that lists "stype" rows in an XWGrid, lets the user drill into rows that
 * have children or pick a leaf row, and returns the result through PageParams. In single-choice
 * mode, a double-click or the select button copies one leaf row into PageParams, but only after
 * the service confirms that the row has a period in use. In multi-choice mode, checkbox changes
 * build up a map in retData from trimmed typeid to fullname, and the select button copies that map
 * out. The flag field records whether the grid is showing filter results; onLoading sets it from
 * FilterStr and every doFilter call sets it to true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    ///<summary>
    ///全称选择的后台逻辑。
	///</summary>
    public class StypeSelectorForAccountAction : PageAction<StypeSelectorForAccountForm, StypeSelectorForAccountServiceProxy>,IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
	{
        /// <summary>
        /// Tracks the header checkbox state; each header change flips it, and all rows are then
        /// checked or unchecked to match.
        /// </summary>
        bool headerStatus = false;

        public StypeSelectorForAccountAction() { }
        public StypeSelectorForAccountAction(StypeSelectorForAccountForm form):base(form) { }

        protected override StypeSelectorForAccountForm CreateForm() {
            return GamlReader.LoadForm<StypeSelectorForAccountForm>("Account/StypeSelectorForAccount.gaml");
        }

        public Carpa.Collections.IHashObject ReturnRowData { get; set; }

        public Carpa.Collections.IHashObject retData { get; set; }

        /// <summary>
        /// When a FilterStr parameter is given, previous/next navigation is hidden, the same rule
        /// doFilter applies to typed filters. Both result properties are cleared so no selection
        /// carries over from a previous use.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            string filter = PageParams.GetValue<string>("FilterStr");
            bool enable = string.IsNullOrEmpty(filter);
            Form.btnPre.IsVisible = enable;
            Form.btnNext.IsVisible = enable;
            this.ReturnRowData = null;
            this.retData = null;
        }

        #region get/set方法

        public bool HasSearched { get { return flag; } }

        public XWGrid XWGrid { get { return this.Form.grid; } }

        public string ParentIdParam { get { return this.Form.grid.ParentIdParam; } }

        public string TypeName { get { return "stype"; } }

        #endregion

        private bool flag;             // 当前是否处于搜索状态。 true: 搜索状态,  false: 全部列表状态

        #region 响应双击行、选中按钮、过滤按钮等方法

        /// <summary>
        /// Single choice: a row with sonnum &lt;= 0 that is not typeid "00000" can be returned, and
        /// any other row is entered through btnNext. Multi choice: a double-click only drills into
        /// parent rows, and refuses if that parent is itself checked.
        /// </summary>
        public void doRowDblClick(object sender, EventArgs e)
        {
            if (!PageParams.GetValue<bool>("multiChoice", false))
            {
                IHashObject selectedRow = Form.grid.SelectedRowData;
                if (selectedRow == null)
                    return;

                if (selectedRow.GetValue<int>("sonnum") <= 0 && selectedRow.GetValue<string>("typeid") != "00000")
                {
                    string stypeId = selectedRow.GetValue<string>("typeid", string.Empty);
                    // The service returns a count; zero means no period is set for the current
                    // branch, so the selection is refused.
                    int sonNum = Service.GetStypePeriodIsUse(stypeId);
                    if (sonNum == 0)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("请先设置当前分支机构的启用期间，再执行当前操作！");
                        return;
                    }

                    ReturnRowData = selectedRow;
                    // Copying the row's fields into PageParams is how the caller reads the choice
                    // after DoOk closes the form.
                    ReturnRowData.CopyTo(PageParams);
                    Form.DoOk();
                }
                else
                {
                    Form.btnNext.DoClick();
                }
            }
            else  //多选状态下的鼠标双击事件
            {
                IHashObject selectedRow = Form.grid.SelectedRowData;
                if (selectedRow == null)
                    return;
                if (selectedRow.GetValue<int>("sonnum") > 0 || selectedRow.GetValue<string>("typeid") == "00000")
                {
                    if (selectedRow.GetValue<bool>("selected"))//选中的行是选中列，不能穿透
                        Galbenia.Windows.Common.UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    else
                        Form.btnNext.DoClick();
                }
            }
        }

        /// <summary>
        /// In single-choice mode the button acts exactly like a double-click, so a parent row is
        /// entered rather than returned. In multi-choice mode retData is always copied out, even
        /// when empty.
        /// </summary>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            if (!PageParams.GetValue<bool>("multiChoice", false))
            {  
                doRowDblClick(sender, e);
                return;
            }
            if (this.retData == null)
                this.retData = new HashObject();
            retData.CopyTo(PageParams);
            Form.DoOk();
        }

        public void doFilter(object sender, EventArgs e) {
            string filter = Convert.ToString(Form.filter.Value);
            // Navigation buttons are shown only while the filter is empty.
            Form.btnNext.IsVisible = Form.btnPre.IsVisible = string.IsNullOrEmpty(filter);
            if (string.IsNullOrEmpty(filter))
                Form.grid.ClearLayer();

            // The pager reloads the grid with an empty parid and the filter text.
            IHashObject o = new HashObject();
            o["parid"] = string.Empty;
            o["filter"] = filter;


            Form.grid.Pager.Refresh(o);
            // Set even when the filter is empty.
            this.flag = true;
        }

        #endregion

        public void onLoading(object sender, EventArgs e) {
            this.flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }

        internal void ckOnChange(object sender, ColumnChangeEventArgs e) {
            SaveChange();
        }


        /// <summary>
        /// Example: the first header change sets headerStatus true, adds each unchecked row to
        /// retData and checks every row. The next change removes the checked rows' keys and
        /// unchecks every row. Only rows currently in the grid are touched, so entries from other
        /// levels stay in retData.
        /// </summary>
        internal void ckHeaderOnChange(object sender, EventArgs e) {
            XWGrid grid = Form.grid;
            if (this.retData == null)
                this.retData = new HashObject();
            if (!this.headerStatus) {
                this.headerStatus = true;
            } else if (this.headerStatus) {
                this.headerStatus = false;
            }
            for (int i = 0; i < grid.RowCount; i++) {
                if (this.headerStatus) {
                    if (!grid.GetRowData(i).GetValue<bool>("selected")) {
                        this.retData[grid.GetRowData(i).GetValue<string>("typeid").Trim()] = grid.GetRowData(i).GetValue<string>("fullname").Trim();
                    }
                    grid.GetRowData(i)["selected"] = true;
                } else if (!this.headerStatus) {
                    if (grid.GetRowData(i).GetValue<bool>("selected")) {
                        if (retData.ContainsKey(grid.GetRowData(i).GetValue<string>("typeid").Trim()))
                            retData.Remove(grid.GetRowData(i).GetValue<string>("typeid").Trim());
                    }
                    grid.GetRowData(i)["selected"] = false;
                }
            }
        }

        /// <summary>
        /// Rescans every current grid row after any checkbox change, adding checked rows and
        /// removing unchecked ones. Keys for rows not currently loaded are kept.
        /// </summary>
        private void SaveChange() {
            XWGrid grid = Form.grid;
            if (this.retData == null)
                this.retData = new HashObject();
            for (int i = 0; i < grid.RowCount; i++) {
                IHashObject hobj = grid.GetRowData(i);
                string typeId = hobj["typeid"].ToString().Trim();
                string fullName = hobj["fullname"].ToString().Trim();
                if (hobj.GetValue<bool>("selected")) {
                    this.retData[typeId] = fullName;
                } else {
                    if (retData.ContainsKey(typeId))
                        retData.Remove(typeId);
                }
            }
        }

	}
}
