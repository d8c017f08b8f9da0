/*
 * Drives a tree selector of categories on a paged grid, where rows are keyed by lanvatotypeid and
 * a child's id begins with its parent's id. Searches refresh the pager with a filter, and giving
 * search text turns the tree flags off. The expand buttons send TreeExpand commands for the
 * selected row. Checkbox handlers keep dic, the set of checked ids, in step with the grid:
 * checking a parent also ticks the descendant rows that follow it, unchecking clears ancestors and
 * descendants, and doBindHistoryData ticks rows again when data is bound. On confirm, ismore mode
 * joins the checked top-most rows into comma-separated ids and names in RowData; otherwise the
 * selected row itself is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Web;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Common
{
    /// <summary>
    /// Besides handling page events, it serves IXWBaseInfoSelectorPage by exposing its grid, the
    /// grid's ParentIdParam, a fixed TypeName and HasSearched.
    /// </summary>
    public class PtypeLanvatoSearchAction : PageAction<PtypeLanvatoSearchForm, PtypeLanvatoSearchServiceProxy>, IXWBaseInfoSelectorPage
    {
        public PtypeLanvatoSearchAction(PtypeLanvatoSearchForm form)
            : base(form)
        {
            
        }

        public PtypeLanvatoSearchAction() : base() { }
        protected override PtypeLanvatoSearchForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeLanvatoSearchForm>("Common/PtypeLanvatoSearch.gaml");
        }
        /// <summary>
        /// Temporary id string maintained by SelectorUtils.AddToTempResultList in doCheckSelect;
        /// every reset path in this class sets it back to empty.
        /// </summary>
        string strStockList = "";
        public IList ReturnRowDataList { get; set; }
        public IList AllReturnRowDataList { get; set; }
        /// <summary>
        /// Exposed through HasSearched and also gates the 50-row limit in doCheckSelect;
        /// Initialize, doQuery and doFormLoaded set it to false.
        /// </summary>
        private bool flag = false;
        public IHashObject RowData { get; set; }
        /// <summary>
        /// Resets all selection state; dic holds checked brand categories keyed by lanvatotypeid.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // New list objects are created on each Initialize, so a reference taken from a list
            // earlier does not see later selections.
            ReturnRowDataList = new HashObjectList();
            AllReturnRowDataList = new HashObjectList();
            strStockList = "";
            RowData = new HashObject();
            // dic must be cleared along with the lists, otherwise doBindHistoryData would tick
            // rows from a previous selection again.
            dic.Clear();
            flag = false;
            strStockList = "";
            ReturnRowDataList.Clear();
            
        }

        #region IXWBaseInfoSelectorPage Members

        /// <summary>
        /// 选择器是否有查询功能
        /// </summary>
        public bool HasSearched { get { return flag; } }

        /// <summary>
        /// 获取当前选择器使用的表格控件
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 返回当前选择器的名称，是一串以逗号分隔的字符串
        /// </summary>
        public string TypeName
        {
            get { return "ptypelanvatocolumn"; }
        }

        #endregion

        public void doReturnData(object sender, System.EventArgs e)
        {
            IHashObject currentData = Form.grid.SelectedRowData;
            if (currentData == null)
                return;

            // A leaf row (sonnum 0) is added to ReturnRowDataList and closes the form; a row with
            // children is expanded instead and the dialog stays open.
            if (currentData.GetValue<int>("sonnum") == 0)
            {
                if (Form.grid.SelectedRowData != null)
                {
                    ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }
                Form.DoOk();
                // Cleared after closing so the temporary id string does not carry into the next
                // use of this action.
                strStockList = "";
            }
            else
            {
                doOpenCur(sender, e);
            }
        }

        #region 添加Form的事件
        /// <summary>
        /// Double-click, the select button and Enter (through doEnterPress) all end in
        /// doReturnData.
        /// </summary>
        public void doRowDbClick(object sender, System.EventArgs e)
        {
            doReturnData(sender, e);
            
        }

        public void doBtnSelectClick(object sender, System.EventArgs e)
        {
            doReturnData(sender, e);
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            IHashObject newhash = e.RowData as IHashObject;
            if (newhash == null)
                return;
            // The 50-row cap applies only while flag is true, when the box is being checked and
            // ReturnRowDataList already holds 50 or more rows.
            if (flag && (bool)e.Value == true && ReturnRowDataList.Count >= 50)
            {
                MessageBox.Show("只能选择最多50条记录");
                e.Cancel = true;
            }
            string s = "";
            // SelectorUtils updates ReturnRowDataList and the strStockList id string from the
            // change event and the changed row.
            SelectorUtils.AddMoveData(ReturnRowDataList, e);
            SelectorUtils.AddToTempResultList(Form.grid , e, ref strStockList, ref s, newhash);
        }

        public void doQuery(object sender, System.EventArgs e)
        {
            // A new query drops all checked ids and returned rows before the rows are replaced.
            dic.Clear();
            flag = false;
            strStockList = "";
            ReturnRowDataList.Clear();
            // Cloning the pager's current parameters keeps other query values and overrides only
            // filter and the two tree flags; doFilter instead starts from an empty parameter set.
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["filter"] = Form.search.Text.Trim();
            // With search text, isShowExpandTree and isCollapse are sent as false and both expand
            // buttons are disabled; empty text sends them as true and enables the buttons.
            if (!string.IsNullOrEmpty(Form.search.Text.Trim()))
            {
                param["isShowExpandTree"] = false;
                param["isCollapse"] = false;
                Form.btnExpandAll.IsEnabled = false;
                Form.btnExpandCurrent.IsEnabled = false;
            }
            else
            {
                param["isShowExpandTree"] = true;
                param["isCollapse"] = true;
                Form.btnExpandAll.IsEnabled = true;
                Form.btnExpandCurrent.IsEnabled = true;
            }
            Form.grid.Pager.Refresh(param);
        }

        internal void doConfirm(object sender, System.EventArgs e)
        {
            RowData.Clear();
            // In ismore mode the checked rows are merged into RowData; otherwise the selected row
            // becomes RowData, and nothing happens when no row is selected.
            if (PageParams.GetValue<bool>("ismore"))
            {
                CombineBaseInfo();
                Form.DoOk();
            }
            else
            {
                IHashObject currentData = Form.grid.SelectedRowData;
                if (currentData == null)
                    return;
                RowData = currentData;
                Form.DoOk();
            }
        }

        void CombineBaseInfo()
        {
            // The emptiness check uses dic, while the joined values below are taken from the
            // grid's SelectedItems.
            UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
            IList list = Form.grid.SelectedItems;
            string str1 = "",str2 = "";
            string isMaxTypeid = "";
            // A row whose id starts with the last kept id is a descendant and is skipped, so only
            // top-most selections are joined. Example: ids A, AB, C in that order give str1 "A,C".
            // This depends on descendants coming after their parent in SelectedItems.
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject hash = list[i] as IHashObject;
                string typeid = hash.GetValue<string>("lanvatotypeid");
                // The first row seeds both strings; the test below is then false for it because
                // typeid equals isMaxTypeid, so it is not added twice.
                if (isMaxTypeid == "")
                {
                    isMaxTypeid = hash.GetValue<string>("lanvatotypeid");
                    str1 = isMaxTypeid;
                    str2 = hash.GetValue<string>("lanvatofullname");
                }
                if (typeid != isMaxTypeid && !typeid.StartsWith(isMaxTypeid))
                {
                    str1 += "," + typeid;
                    str2 += "," + hash.GetValue<string>("lanvatofullname");
                    isMaxTypeid = typeid;
                }
            }
            RowData["lanvatotypeid"] = str1;
            RowData["lanvatofullname"] = str2;
        }

        /// <summary>
        /// Unlike doQuery, this leaves flag, strStockList and ReturnRowDataList untouched and sends
        /// only the filter and the tree flags.
        /// </summary>
        internal void doFilter(object sender, System.EventArgs e)
        {
            dic.Clear();
            string key =Form.search.Text.Trim();
            HashObject query_params = new HashObject();
            query_params["filter"] = key;
            if (!string.IsNullOrEmpty(key))
            {
                query_params["isShowExpandTree"] = false;
                query_params["isCollapse"] = false;
                Form.btnExpandAll.IsEnabled = false;
                Form.btnExpandCurrent.IsEnabled = false;
            }
            else
            {
                query_params["isShowExpandTree"] = true;
                query_params["isCollapse"] = true;
                Form.btnExpandAll.IsEnabled = true;
                Form.btnExpandCurrent.IsEnabled = true;
            }
            Form.grid.Pager.Refresh(query_params);
        }

        /// <summary>
        /// Set by doGridCellBeginEdit when a cell edit starts, and reset by doCheckBox after it
        /// shows the parent-category warning once.
        /// </summary>
        bool isHeaderCheckBox = false;
        internal void doBindHistoryData(object sender, System.EventArgs e)
        {
            // Each row whose id starts with a key in dic is marked selected, so checked ids and
            // their descendants appear ticked again when rows are bound. Example: with X in dic,
            // rows X and XY are ticked and Y is not.
            if (dic.Keys.Count == 0)
                return;
            var binddata = (sender as Galbenia.Windows.Controls.DataGrid).DataSource;
            string arr;
            foreach (IHashObject ihash in binddata)
            {
                arr = ihash.GetValue<string>("lanvatotypeid");
                foreach (KeyValuePair<string, string> kvp in dic)
                {
                    if (arr.StartsWith(kvp.Key))
                        ihash["selected"] = true;

                }
            }
        }

        /// <summary>
        /// Checked ids: the key is lanvatotypeid and the value is lanvatofullname. doCheckBox and
        /// CancelSon fill and prune it; CombineBaseInfo and doBindHistoryData read it.
        /// </summary>
        IDictionary<string, string> dic = new Dictionary<string, string>();
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject ihash = e.RowData as IHashObject;
            string type = ihash.GetValue<string>("lanvatotypeid");
            if (ihash.GetValue<bool>("selected") == true)
            {
                #region 判断是否是大类
                // This local flag is separate from the field of the same name. A row with children
                // is refused unless the isselectfather page parameter is true, and the row is
                // unticked again through ModifyRowData.
                bool flag = CheckSelectFather(ihash);
                int rowIndex = e.RowIndex;
                if (flag)
                {
                    ihash["selected"] = false;
                    Form.grid.ModifyRowData(rowIndex, ihash, true);
                    if (isHeaderCheckBox)
                    {
                        MessageBox.Show("不能选择大类！");
                        isHeaderCheckBox = false;
                    }
                }
                else
                {
                    // The id is recorded in dic only once; SelectFather then ticks the descendant
                    // rows when this row has children.
                    if (!dic.ContainsKey(type))
                        dic.Add(type, ihash.GetValue<string>("lanvatofullname"));
                    SelectFather(ihash, true);
                }
                #endregion
            }
            else
            {
                // CancelSon unticks ancestors and descendants and prunes their ids; removing a key
                // that is already gone from dic has no effect.
                CancelSon(ihash);
                dic.Remove(type);
            }
        }

        /// <summary>
        /// True for a row with children when isselectfather is not set; doCheckBox does not let
        /// such rows stay checked.
        /// </summary>
        private bool CheckSelectFather(IHashObject data)
        {
            return data.GetValue<int>("sonnum", 0) > 0 && !PageParams.GetValue<bool>("isselectfather", false);
        }

        /// <summary>
        /// Walks forward from the grid's selected row and sets selected to ifcheck on each
        /// consecutive row whose id starts with this row's id, stopping at the first row that does
        /// not match. It assumes the toggled row is the selected row and that its descendants
        /// follow it directly.
        /// </summary>
        private void SelectFather(IHashObject data,bool ifcheck)
        {
            if (data.GetValue<int>("sonnum", 0) > 0)
            {
                string str = data.GetValue<string>("lanvatotypeid");
                for (int i = Form.grid.SelectedRowIndex; i < Form.grid.RecordCount; i++)
                {
                    IHashObject ihash = Form.grid.GetRowData(i);
                    string str1 = ihash.GetValue<string>("lanvatotypeid");
                    if (str1.StartsWith(str))
                    {
                        ihash["selected"] = ifcheck;
                        Form.grid.ModifyRowData(i, ihash, true);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Scans all grid rows from the bottom for the unchecked id P and its parent prefix, which
        /// is P without its last five characters. Rows whose id is a prefix of P, meaning P and its
        /// ancestors, are unticked and removed from dic. Ticked rows of P's length that share the
        /// prefix (siblings) are added to dic if missing. Longer rows starting with P (descendants)
        /// are unticked and removed. Example: unchecking AAAAABBBBB unticks AAAAA and
        /// AAAAABBBBBCCCCC and keeps a ticked AAAAADDDDD in dic.
        /// </summary>
        void CancelSon(IHashObject data)
        {
            string parentdatatypeid = data.GetValue<string>("lanvatotypeid");
            string typeidremovelast = parentdatatypeid;
            if (parentdatatypeid.Length > 5)
                typeidremovelast = parentdatatypeid.Substring(0, parentdatatypeid.Length - 5);
            for (int i = Form.grid.RowCount - 1; i >= 0; i--)
            {
                IHashObject ihash = Form.grid.GetRowData(i);
                string sontypeid= ihash.GetValue<string>("lanvatotypeid");
                if (parentdatatypeid.StartsWith(sontypeid))
                {
                    ihash["selected"] = false;
                    Form.grid.ModifyRowData(i, ihash, true);
                    if (dic.ContainsKey(sontypeid))
                        dic.Remove(sontypeid);
                    continue;
                }
                if (!(sontypeid.StartsWith(typeidremovelast) && sontypeid.Length == parentdatatypeid.Length))
                {
                    if (sontypeid.StartsWith(parentdatatypeid) && sontypeid.Length > parentdatatypeid.Length)
                    {
                        ihash["selected"] = false;
                        Form.grid.ModifyRowData(i, ihash, true);
                        if (ihash.GetValue<bool>("selected") || dic.ContainsKey(sontypeid))
                            dic.Remove(sontypeid);
                    }
                    else
                        continue;
                }
                else
                {
                    if (ihash.GetValue<bool>("selected") && !dic.ContainsKey(sontypeid))
                        dic.Add(sontypeid, ihash.GetValue<string>("lanvatofullname"));
                    else
                        continue;
                }
            }
        }

        /// <summary>
        /// Removes from dic every key that is longer than the row's id and begins with it, and
        /// leaves dic alone for a row with sonnum 0. Keys are collected first and removed in a
        /// second loop, because a Dictionary cannot be changed while its keys are being enumerated.
        /// </summary>
        private void ReMoveSon(IHashObject row)
        {
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            string sontypeid = row.GetValue<string>("lanvatotypeid");
            int lenth = sontypeid.Length;
            var s = dic.Keys as System.Collections.ICollection;
            var removelist = new System.Collections.ArrayList();
            string s1;
            foreach (Object o in s)
            {
                s1 = (string)o;
                if (s1.Length > lenth && sontypeid == s1.Substring(0, lenth))
                    removelist.Add(s1);
            }
            foreach(Object o in removelist)
            {
                s1 = (string)o;
                dic.Remove(s1);
            }
            
        }

        /// <summary>
        /// Marks that the next checkbox change comes from a cell edit, which enables the
        /// parent-category warning in doCheckBox.
        /// </summary>
        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            isHeaderCheckBox = true;
        }

        internal void doOpenCur(object sender, System.EventArgs e)
        {
            IHashObject expandparamsdata = new HashObject();
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            // No command is sent for leaf rows or for rows already marked isexpand. The pager
            // receives a TreeExpand command carrying the row's lanvatotypeid and rowlevel.
            if (rowdata.GetValue<int>("sonnum")==0)
                return;
            if (rowdata.GetValue<bool>("isexpand"))
                return;
            var index = rowdata.GetValue<int>("rowlevel");
            var txt = rowdata["lanvatotypeid"];
            expandparamsdata["selectfildvalue"] = txt.ToString();
            expandparamsdata["isExpand"] = true;
            expandparamsdata["ExpandDataField"] = "lanvatotypeid";
            expandparamsdata["level"] = index;
            IHashObject param = new HashObject();
            param["Command"] = "TreeExpand";
            param["Data"] = expandparamsdata;
            Form.grid.Pager.RefreshState(param);
        }

        /// <summary>
        /// Sends the same TreeExpand command as doOpenCur plus expandall, without the leaf and
        /// already-expanded checks.
        /// </summary>
        internal void doOpenAll(object sender, System.EventArgs e)
        {
            IHashObject expandparamsdata = new HashObject();
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            var index = rowdata.GetValue<int>("rowlevel");
            var txt = rowdata["lanvatotypeid"];
            expandparamsdata["selectfildvalue"] = txt.ToString();
            expandparamsdata["isExpand"] = true;
            expandparamsdata["ExpandDataField"] = "lanvatotypeid";
            expandparamsdata["level"] = index;
            expandparamsdata["expandall"] = true;
            IHashObject param = new HashObject();
            param["Command"] = "TreeExpand";
            param["Data"] = expandparamsdata;
            Form.grid.Pager.RefreshState(param);
        }

        #region 快速录单

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doRowDbClick(sender, e);

        }

        internal void doGridRowSelectChanged(object sender, System.EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            // Expand-current is enabled only while the selected row has children (sonnum above 0).
            if (Form.grid.SelectedRowData.GetValue<int>("sonnum") > 0)
                Form.btnExpandCurrent.IsEnabled = true;
            else
                Form.btnExpandCurrent.IsEnabled = false;

        }

        #endregion

        #region 第一行的回填

        internal void doFormLoaded(object sender, System.EventArgs e)
        {
            // When the page opens with a lanvatousercode or lanvatofullname parameter, selection
            // state is reset and the grid is reloaded with both tree flags false and both expand
            // buttons disabled, as in a filtered search.
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("lanvatousercode","")) || !string.IsNullOrEmpty(PageParams.GetValue<string>("lanvatofullname", "")))
            {
                dic.Clear();
                flag = false;
                strStockList = "";
                ReturnRowDataList.Clear();
                IHashObject param = Form.grid.Pager.QueryParams.Clone();
                param["isShowExpandTree"] = false;
                param["isCollapse"] = false;
                Form.btnExpandAll.IsEnabled = false;
                Form.btnExpandCurrent.IsEnabled = false;
                Form.grid.Pager.Refresh(param);
            }
        }
        #endregion

        #endregion
    } 
}
