/*
 * Runs a tree-shaped selector page in single or multi-select mode (PageParams "ismore") and hands
 * the choice back through RowData. Tree levels are encoded in typeid by prefix, with each level
 * adding five characters, so parents, children and siblings are found with StartsWith and length
 * checks. In multi mode the dictionary dic tracks ticked typeids and their full names, and
 * doCheckBox, SelectFather and CancelSon keep the grid ticks and dic in step. doConfirm then
 * builds comma-joined typeid and fullname strings. In single mode leaves are returned directly,
 * and parents are expanded through Pager.RefreshState tree commands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.ReportSelectorBase.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.ReportSelectorBase
{
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.ReportSelectorBase;
    using CarpaServer.ReportSelectorBase.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using System.Collections;
    using System.Collections.Generic;

    public class PtypeLanvatoSelectorAction : PageAction<PtypeLanvatoSelectorForm, PtypeLanvatoSelectorServiceProxy>
    {
        private IHashObject gai;
        /// <summary>
        /// Read by the caller; Initialize gives it an empty object, and doConfirm clears or
        /// replaces it.
        /// </summary>
        public IHashObject RowData { get => gai; set => gai = value; }
        
        /// <summary>
        /// Set when a grid cell starts editing, so a refused parent tick shows its message only
        /// after a user edit; it is reset once the message shows.
        /// </summary>
        bool isHeaderCheckBox = false;
        /// <summary>
        /// Maps each ticked typeid to its fullname; every filter clears it.
        /// </summary>
        private IDictionary<string, string> dic = new Dictionary<string, string>();
        public PtypeLanvatoSelectorAction(PtypeLanvatoSelectorForm form)
            : base(form)
        {
        
        
        
        
        
        }
        
        public PtypeLanvatoSelectorAction()
            : base()
        {
        
        
        
        
        
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // The tick column is shown only in multi mode.
            if (base.PageParams.GetValue<bool>("ismore")) Form.grid.FindColumn("selected").IsVisible = true;
            RowData = new HashObject();
        }
        
        internal void doConfirm(object sender, System.EventArgs e)
        {
            RowData.Clear();
            if (base.PageParams.GetValue<bool>("ismore"))
            {
                // CombineBaseInfo raises an error when nothing is ticked, which keeps the dialog
                // open.
                CombineBaseInfo();
                Form.DoOk();
            }
            else
            {
                IHashObject vr = Form.grid.SelectedRowData;
                if (vr == null) return;
                // When the page is opened for LanvatoCommodityEdit.gaml, any row, parent or leaf,
                // is returned.
                if (PageParams.ContainsKey("durl") && PageParams.GetValue<String>("durl", "") == "LanvatoCommodityEdit.gaml")
                {
                    RowData = vr;
                    Form.DoOk();
                    return;
                }
                // Otherwise only a leaf (sonnum 0) is returned; a parent is expanded instead and
                // the dialog stays open.
                if (vr.GetValue<int>("sonnum") == 0)
                {
                    RowData = vr;
                    Form.DoOk();
                }
                else
                {
                    doOpenCur(sender, e);
                }
            }
        }
        
        private void CombineBaseInfo()
        {
            // The check uses dic, but the joined values come from the grid's selected items.
            UIUtils.CheckError((dic.Keys.Count == 0), "请选择基本信息！");
            IList li = Form.grid.SelectedItems;
            String typeid = "";
            String fullname = "";
            String lastid = "";
            for (int i = 0; i < li.Count; i++)
            {
                IHashObject row = li[i] as IHashObject;
                String value = row.GetValue<String>("typeid");
                // The first row seeds both strings and lastid; the check below then skips it
                // because it equals lastid.
                if (lastid == "")
                {
                    lastid = row.GetValue<String>("typeid");
                    typeid = lastid;
                    fullname = row.GetValue<String>("fullname");
                }
                // Rows under the last taken node are skipped, so a parent with its children yields
                // only the parent: typeids 00001, 0000100001 and 00002 give "00001,00002".
                if (value.Equals(lastid) || value.StartsWith(lastid)) continue;
                typeid = typeid + "," + value;
                fullname = fullname + "," + row.GetValue<String>("fullname");
                lastid = value;
            }
            RowData["typeid"] = typeid;
            RowData["fullname"] = fullname;
        }
        
        internal void doFilter(object sender, EventArgs e)
        {
            dic.Clear();
            // Convert.ToString turns a null filter into an empty string, which counts as no
            // filter.
            string value = Convert.ToString(Form.filter.Value);
            IHashObject param = new HashObject();
            param["filter"] = value;
            // A filtered list is shown flat, so tree expansion and both expand buttons are turned
            // off; an empty filter restores them.
            if (!(string.IsNullOrEmpty(value)))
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
        
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // Re-ticks rows after the data is bound, and descendants of a ticked node are ticked
            // too because only the prefix is compared. After a filter dic is empty, so nothing is
            // re-ticked.
            if (dic.Keys.Count == 0) return;
            IList data = (sender as DataGrid).DataSource;
            String typeid;
            foreach (IHashObject row in data)
            {
                typeid = row.GetValue<String>("typeid");
                foreach (KeyValuePair<string, string> kp in dic)
                {
                    if (typeid.StartsWith(kp.Key)) { row["selected"] = true; }
                }
            }
        }
        
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            //如果选中的行是一级，不让选中(是最后一级的就可选)
            IHashObject row = (IHashObject)e.RowData;
            String typeid = row.GetValue<String>("typeid");
            if (row.GetValue<Boolean>("selected"))
            {
                // A parent row may not be ticked unless PageParams isselectfather is true.
                bool djd = CheckSelectFather(row);
                int index = e.RowIndex;
                if (djd)
                {
                    row["selected"] = false;
                    // The tick is undone on the grid row as well.
                    Form.grid.ModifyRowData(index, row, true);
                    if (isHeaderCheckBox)
                    {
                        MessageBox.Show("不能选择大类！");
                        isHeaderCheckBox = false;
                    }
                    return;
                }
                //选中的添加到表中，如果是大类则选中其下边小类
                if (!dic.ContainsKey(typeid)) dic.Add(typeid, row.GetValue<String>("fullname"));
                // Ticking a parent also ticks the rows below it in the grid that share its prefix.
                SelectFather(row, true);
            }
            else
            {
                //如果是大类去掉其下边小类，同时从表中删除
                //如果是小类则删除其一级，如果一级是选中的则添加到表中
                CancelSon(row);
                // Unticking removes the row's own key after CancelSon has adjusted its ancestors,
                // siblings and descendants.
                dic.Remove(typeid);
            }
        }
        
        private bool CheckSelectFather(IHashObject data)
        {
            // A sonnum above 0 marks a parent; a missing sonnum counts as a leaf.
            return data.GetValue<int>("sonnum", 0) > 0 && !PageParams.GetValue<Boolean>("isselectfather", false);
        }
        
        /// <summary>
        /// 勾选或去勾选父项数据
        /// </summary>
        private void SelectFather(IHashObject data, Boolean ifcheck)
        {
            if (data.GetValue<int>("sonnum", 0) > 0)
            {
                String kk = data.GetValue<String>("typeid");
                // Walks forward from the grid's selected row and stops at the first row outside
                // the prefix, so descendants must follow their parent without gaps.
                for (int i = Form.grid.SelectedRowIndex; i < Form.grid.RecordCount; i++)
                {
                    IHashObject rd = Form.grid.GetRowData(i);
                    String dd = rd.GetValue<String>("typeid");
                    if (dd.StartsWith(kk))
                    {
                        rd["selected"] = ifcheck;
                        Form.grid.ModifyRowData(i, rd, true);
                    }
                    else break;
                }
            }
        }
        
        /// <summary>
        /// 去掉子项数据
        /// </summary>
        private void CancelSon(IHashObject data)
        {
            String id = data.GetValue<String>("typeid");
            String id1 = id;
            // id1 is the parent prefix: for 0000100002 it is 00001, while an id of five characters
            // or fewer stays as it is.
            if (id.Length > 5) id1 = id.Substring(0, id.Length - 5);
            // Walks backwards over all rows and sorts each one into self or ancestor, same-level
            // sibling, or descendant.
            for (int i = Form.grid.RowCount - 1; i >= 0; i--)
            {
                IHashObject rd = Form.grid.GetRowData(i);
                String dd = rd.GetValue<String>("typeid");
                // The row itself and every ancestor, whose typeids are prefixes of id, are
                // unticked and dropped from dic.
                if (id.StartsWith(dd))
                {
                    rd["selected"] = false;
                    Form.grid.ModifyRowData(i, rd, true);
                    if (dic.ContainsKey(dd)) dic.Remove(dd);
                    continue;
                }
                else if (dd.StartsWith(id1) && dd.Length == id.Length)
                {
                    // Siblings at the same level that are still ticked are added to dic, so they
                    // stay picked on their own once their ancestor's key is gone.
                    if (!rd.GetValue<Boolean>("selected") || dic.ContainsKey(dd)) continue;
                    dic.Add(dd, rd.GetValue<String>("fullname"));//添加子项到dic中
                    continue;
                }
                else if (dd.StartsWith(id) && dd.Length > id.Length)
                {
                    // Descendants of the row are unticked and dropped from dic.
                    rd["selected"] = false;
                    Form.grid.ModifyRowData(i, rd, true);
                    if (rd.GetValue<Boolean>("selected") || dic.ContainsKey(dd)) dic.Remove(dd);
                    continue;
                }
                else
                {
                    continue;
                }
            }
        }
        
        /// <summary>
        /// Removes from dic every key that starts with the row's typeid and is longer than it; a
        /// leaf row changes nothing.
        /// </summary>
        private void ReMoveSon(IHashObject row)
        {
            //从dic中去掉子项数据 
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            String value = row.GetValue<String>("typeid");
            int length = value.Length;
            ICollection li = dic.Keys as ICollection;
            // Keys are collected first and removed afterwards, because changing a Dictionary while
            // enumerating its keys throws.
            ArrayList list = new ArrayList();
            String dicKey;
            foreach (object obj in li)
            {
                dicKey = (String)obj;
                if (dicKey.Length > length && value == dicKey.Substring(0, length)) list.Add(dicKey);
            }
            foreach (object val in list)
            {
                dicKey = (String)val;
                dic.Remove(dicKey);
            }
        }
        
        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            isHeaderCheckBox = true;
        }
        
        internal void doOpenCur(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            IHashObject vr = Form.grid.SelectedRowData;
            if (vr == null) return;
            // Leaves and rows already expanded are not expanded again.
            if (vr.GetValue<int>("sonnum") == 0) return;
            if (vr.GetValue<bool>("isexpand")) return;
            int level = vr.GetValue<int>("rowlevel");
            object sonid = vr["typeid"];
            param["selectfildvalue"] = sonid.ToString();
            param["isExpand"] = true;
            param["ExpandDataField"] = "typeid";
            param["level"] = level;
            IHashObject data = new HashObject();
            data["Command"] = "TreeExpand";
            data["Data"] = param;
            // The TreeExpand command asks the pager to open the row's children, identified by
            // typeid and level.
            Form.grid.Pager.RefreshState(data);
        }
        
        /// <summary>
        /// Works like doOpenCur but sets expandall and skips the leaf and already-expanded checks.
        /// </summary>
        internal void doOpenAll(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            IHashObject vr = Form.grid.SelectedRowData;
            if (vr == null) return;
            int level = vr.GetValue<int>("rowlevel");
            object sonid = vr["typeid"];
            param["selectfildvalue"] = sonid.ToString();
            param["isExpand"] = true;
            param["ExpandDataField"] = "typeid";
            param["level"] = level;
            param["expandall"] = true;
            IHashObject data = new HashObject();
            data["Command"] = "TreeExpand";
            data["Data"] = param;
            Form.grid.Pager.RefreshState(data);
        }
        
        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doRowDbClick(sender, e);
        }
        
        internal void doRowDbClick(object sender, EventArgs e)
        {
            // Double-click and Enter do nothing in multi mode, where the choice is made by
            // ticking.
            if (base.PageParams.GetValue<bool>("ismore")) return;
            IHashObject vr = Form.grid.SelectedRowData;
            if (vr == null) return;
            if (PageParams.ContainsKey("durl") && PageParams.GetValue<String>("durl", "") == "LanvatoCommodityEdit.gaml")
            {
                doConfirm(sender, e);
                return;
            }
            // For an already expanded parent, doConfirm routes to doOpenCur, which returns because
            // the row is expanded, so the dialog stays open.
            if (vr.GetValue<int>("sonnum") == 0 || vr.GetValue<bool>("isexpand"))
            {
                doConfirm(sender, e);
            }
            else
            {
                doOpenCur(sender, e);
            }
        }
        
        internal void doGridRowSelectChanged(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            // Expand-current is enabled only for a parent row.
            if (Form.grid.SelectedRowData.GetValue<int>("sonnum") > 0) Form.btnExpandCurrent.IsEnabled = true; else Form.btnExpandCurrent.IsEnabled = false;
        }
        
        protected override PtypeLanvatoSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeLanvatoSelectorForm>("ReportSelectorBase/PtypeLanvatoSelector.gaml");
        }
    }
}
