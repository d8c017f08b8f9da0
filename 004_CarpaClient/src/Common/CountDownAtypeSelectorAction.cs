/*
 * Runs a selector page over a grid of rows keyed by "typeid", where "parid" links a row to its
 * parent and "snum" counts its children, and collects choices in ReturnValue as typeid→fullname.
 * When "isshowselect" is false it works in single-select mode: SubOk stores the current row and
 * closes the form. When "isshowselect" is true it works in multi-select mode. Toggling a row's
 * "selected" flag cascades down through SelectModify and up through CheckParentSelect or
 * CanselParent. SaveChange then copies every loaded row's flag into ReturnValue, and ShowCheck
 * re-marks rows from ReturnValue after each data bind. Initialize must run before any handler,
 * because it creates ReturnValue.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    public class CountDownAtypeSelectorAction : PageAction<CountDownAtypeSelectorForm, CarpaServer.Common.Proxy.CountDownAtypeSelectorServiceProxy>
    {
        /// <summary>
        /// Holds the chosen entries as trimmed typeid→fullname; it is null until Initialize runs.
        /// </summary>
        public HashObject ReturnValue;
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.Focus();
            // Each Initialize starts with an empty selection.
            ReturnValue = new HashObject();
        }

        /// <summary>
        /// In multi-select mode this skips the row checks and closes with whatever ReturnValue
        /// already holds. In single-select mode it adds the current row without clearing earlier
        /// entries.
        /// </summary>
        public void SubOk(object sender, EventArgs e)
        {
            if (!this.PageParams.GetValue<bool>("isshowselect"))
            {
                IHashObject selectrowdata = Form.grid.SelectedRowData;
                if (selectrowdata == null) return;

                // With "isnodeselect" set, a row with snum > 0 (one that has children) is rejected
                // with an alert, and the form stays open.
                if (base.PageParams.GetValue<bool>("isnodeselect") && selectrowdata.GetValue<int>("snum") > 0)
                {
                    UIUtils.CheckAlert(true, "父节点不可选!");
                    return;
                }
                // The key is trimmed so it matches the keys that SaveChange and ShowCheck compare
                // against.
                ReturnValue[selectrowdata["typeid"].ToString().Trim()] = selectrowdata["fullname"];

            }
            Form.DoOk();
        }

        /// <summary>
        /// Reloads the grid with the children of the selected tree node, using its typeid as
        /// "parid". It passes an empty query and copies "stypeid" and "schemeid" from PageParams.
        /// </summary>
        public void doTreeViewChange(object sender, EventArgs e)
        {
            TreeNode thisnode = Form.tree.SelectedNode;
            if (thisnode == null) return;
            IHashObject node = thisnode.Data as IHashObject;
            IHashObject localdata = new HashObject();

            localdata["parid"] = node["typeid"];
            localdata["query"] = string.Empty;
            localdata["stypeid"] = PageParams["stypeid"];
            localdata["schemeid"] = PageParams["schemeid"];
            this.Form.grid.Pager.Refresh(localdata, () =>
            {
                
            });
        }

        /// <summary>
        /// Flips the current row's flag itself, unlike SelectChange, which reads a flag the grid
        /// has already changed. For example, selecting a row with snum 2 marks both children, their
        /// descendants and every ancestor. Deselecting clears the descendants and clears the parent
        /// only if none of its children stays selected.
        /// </summary>
        public void RowSelectChange()
        {
            IHashObject selectrow = Form.grid.SelectedRowData;
            if (selectrow == null) return;
            string typeid = selectrow["typeid"].ToString();
            string fullname = selectrow["fullname"].ToString();
            string parid = selectrow["parid"].ToString();
            int snum = selectrow.GetValue<int>("snum");
            if (!selectrow.GetValue<bool>("selected"))//select up
            {
                 selectrow["selected"] = true;
                 // Writes the changed row back to the grid before the cascade reads the other
                 // rows.
                 Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, selectrow,true);
                if (snum > 0) //childrenselect
                {
                     SelectModify(true,typeid);
                }
                // Selecting marks every ancestor, whatever its other children's state.
                CheckParentSelect(parid,true);
            }
            else
            {
                selectrow["selected"] = false;
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, selectrow, true);
                if (snum > 0)
                    SelectModify(false,typeid);
                CanselParent(parid);
            }
            // Runs after the cascade, so ReturnValue picks up every row the cascade changed.
            SaveChange();
        }

        /// <summary>
        /// Assumes the grid has already set "selected" on the current row through a column edit, so
        /// it only cascades the new value and saves it.
        /// </summary>
        public void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject selectrow = Form.grid.SelectedRowData;
            string typeid = selectrow["typeid"].ToString();
            string fullname = selectrow["fullname"].ToString();
            string parid = selectrow["parid"].ToString();
            int snum = selectrow.GetValue<int>("snum");
            if (selectrow.GetValue<bool>("selected"))//select up
            {
                if (snum > 0) //childrenselect
                {
                     SelectModify(true,typeid);
                }
                CheckParentSelect(parid,true);
            }
            else
            {
                if (snum > 0)
                    SelectModify(false,typeid);
                CanselParent(parid);
            }
            SaveChange();
        }

        /// <summary>
        /// Syncs only the rows currently loaded in the grid. Entries for typeids that are not
        /// loaded are left untouched, so selections made under other tree nodes persist.
        /// </summary>
        private void SaveChange()
        {
            XWGrid grid = this.Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject ihashowner = grid.GetRowData(i);
                string atypeid = ihashowner["typeid"].ToString().Trim();
                if (ihashowner.GetValue<bool>("selected"))
                {
                    ReturnValue[atypeid] = ihashowner["fullname"];
                }
                else
                {
                    if (ReturnValue.ContainsKey(atypeid))
                        ReturnValue.Remove(atypeid);
                }
            }
        }

        /// <summary>
        /// For each entry it scans the rows for a matching trimmed typeid and marks the first
        /// match. It only sets flags to true and never clears them.
        /// </summary>
        private void ShowCheck()
        {
            if (ReturnValue == null || ReturnValue.Count == 0) return;
            XWGrid grid = this.Form.grid;
            foreach (KeyValuePair<string, object> kvp in ReturnValue)
            {
                for (int i = 0; i < grid.RowCount; i++)
                {
                    IHashObject ihashowner = grid.GetRowData(i);
                    string atypeid = ihashowner["typeid"].ToString().Trim();
                    if (atypeid == kvp.Key)
                    {
                        ihashowner["selected"] = true;
                        grid.ModifyRowData(i, ihashowner,true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the ancestors, clearing each one that no longer has a selected child. The walk
        /// stops at an empty parid or one of length 5.
        /// </summary>
        private void CanselParent(string Parid)
        {
            if (Parid.Length == 5 || Parid == String.Empty) return;
            bool parentselect = true;
            XWGrid grid = this.Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject thisihashowner = grid.GetRowData(i);
                if (thisihashowner["parid"].ToString() == Parid && thisihashowner.GetValue<bool>("selected"))
                {
                    parentselect = false;
                }
            }
            if (parentselect)//if need cancel parent check
            {
                // ppid stays empty when the parent row is not loaded, so the recursive call
                // returns at once.
                string ppid = "";
                for (int i = 0; i < grid.RowCount; i++)
                {
                    IHashObject thisihashowner = grid.GetRowData(i);
                    if (thisihashowner["typeid"].ToString() == Parid)
                    {
                        thisihashowner["selected"] = false;
                        ppid = thisihashowner["parid"].ToString();
                        grid.ModifyRowData(i, thisihashowner, true);
                        break;
                    }
                    if (i + 1 == grid.RowCount)
                    {
                        break;
                    }
                }
                CanselParent(ppid);
            }
        }

        /// <summary>
        /// Works depth first: a child with snum &gt; 0 has its own subtree set before the child's
        /// flag is written. Only rows present in the grid are reached.
        /// </summary>
        private void SelectModify(bool select,string AtypeId)
        {
            XWGrid grid = this.Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject thisihashowner = grid.GetRowData(i);
                if (thisihashowner["parid"].ToString() == AtypeId)
                {
                    if (thisihashowner.GetValue<int>("snum")>0)
                    SelectModify(select,thisihashowner["typeid"].ToString());
                    thisihashowner["selected"] = select;
                    grid.ModifyRowData(i, thisihashowner, true);
                }
            }
        }
        /// <summary>
        /// Sets the first row whose typeid equals ParID, then repeats with that row's parid. It
        /// stops when no loaded row matches.
        /// </summary>
        private void CheckParentSelect(string ParID,bool select)
        {
            XWGrid grid = this.Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject thisihashowner = grid.GetRowData(i);
                if (thisihashowner["typeid"].ToString() == ParID)
                {
                    thisihashowner["selected"] = select;
                    grid.ModifyRowData(i, thisihashowner, true);
                    CheckParentSelect( thisihashowner["parid"].ToString(),select);
                    return;
                }
            }
        }

        /// <summary>
        /// When a tree node is selected and the filter is empty, each of the six category labels
        /// maps to a fixed five-character query code. Any other label gives an empty query.
        /// </summary>
        public void QueryClick(object sender, EventArgs e)
        {
            IHashObject condition = new HashObject();
            if (this.Form.tree.SelectedNode != null && this.Form.filter.Text == String.Empty)
            {
                //根据树结点加默认条件
                TreeView tree = Form.tree;
                string str = string.Empty;
                if (tree.SelectedNode != null)
                {
                    switch (tree.SelectedNode.Text)
                    {
                        case "资产": str = "00001"; break;
                        case "负债": str = "00002"; break;
                        case "权益": str = "00005"; break;
                        case "成本": str = "00004"; break;
                        case "损益": str = "00003"; break;
                        case "共同": str = "00006"; break;
                    }
                }
                PageParams["query"] = str;
            }
            else
                PageParams["query"] = Form.filter.Text;

            this.Form.grid.Pager.Refresh(PageParams, () =>
            {
                // "query" is removed after the refresh so it does not linger in PageParams for
                // later loads.
                PageParams.Remove("query");
            });
        }

        /// <summary>
        /// Double-click toggles the row in multi-select mode and confirms the row in single-select
        /// mode.
        /// </summary>
        public void DoubleClick(object sender, EventArgs e)
        {
            if (this.PageParams.GetValue<bool>("isshowselect"))
                RowSelectChange();
            else
                SubOk(sender, e);
        }

        public void EnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In multi-select mode with nothing chosen, a message is shown and the form stays
            // open.
            if (ReturnValue.Count == 0 && PageParams.GetValue<bool>("isshowselect"))
                MessageBox.Show("请选择科目!");
            else
                SubOk(sender, e);
        }

        public void AfterDataBind(object sender, EventArgs e)
        {
            ShowCheck();
        }
        public CountDownAtypeSelectorAction(CountDownAtypeSelectorForm form)
            : base(form)
        {

        }

        public CountDownAtypeSelectorAction()
        {
        }

        protected override CountDownAtypeSelectorForm CreateForm()
        {
            // Builds the form from its gaml layout resource.
            return GamlReader.LoadForm<CountDownAtypeSelectorForm>("Common/CountDownAtypeSelector.gaml");
        }
    }
}
