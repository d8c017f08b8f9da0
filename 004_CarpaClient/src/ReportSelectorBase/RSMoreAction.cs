using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// Multi-record picker over a tree browsed level by level (RSMore.gaml, the report selectors'
    /// "more" page; RSSingleAction is its single-pick page). The picks survive paging and moving
    /// between levels; after OK RowData holds their typeids joined with "," and names with ";".
    /// </summary>
    public class RSMoreAction : PageAction<RSMoreForm, CarpaServer.ReportSelectorBase.Proxy.RSBaseInfoServiceProxy>
    {
        /// <summary>
        /// Set when a grid cell starts editing, so the "cannot pick a category" message shows for
        /// the user's own tick and not for unticks made in code.
        /// </summary>
        private bool isHeaderCheckBox = false;

        /// <summary>
        /// Picked records: typeid and full name.
        /// </summary>
        private IDictionary<string, string> dic = new Dictionary<string, string>();

        public IHashObject RowData { get; set; }

        public RSMoreAction(RSMoreForm form) : base(form) { }
        public RSMoreAction() : base() { }

        protected override RSMoreForm CreateForm()
        {
            return GamlReader.LoadForm<RSMoreForm>("ReportSelectorBase/RSMore.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            RowData = new HashObject();
        }

        internal void doFormLoading(object sender, EventArgs e)
        {
            var grid = (XWBaseInfoColumn)Form.grid.Columns["typeid"];
            grid.TypeName = RsUtilsClient.GetXwBaseTypeName(PageParams.GetValue<string>("selectortype"));
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // A filter passed in gives flat search results, which are not browsed by level.
            _SetBtnIsVisible(string.IsNullOrEmpty(PageParams.GetValue<string>("filter")));
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // A new filter drops the earlier picks, whose rows may no longer be listed.
            dic.Clear();
            string filter = Convert.ToString(Form.filter.Value);
            _SetBtnIsVisible(string.IsNullOrEmpty(filter));
            IHashObject refreshParams = new HashObject();
            refreshParams["filter"] = filter;
            Form.grid.Pager.Refresh(refreshParams);
        }

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doConfirm(sender, e);
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("sonnum", 0) > 0)
            {
                Form.btnNext.DoClick();
            }
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
            RowData["typeid"] = string.Join(",", dic.Keys);
            RowData["fullname"] = string.Join(";", dic.Values);
            Form.DoOk();
        }

        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            if (e.IsNext)
            {
                IHashObject row = Form.grid.SelectedRowData;
                if (row == null || row.GetValue<int>("sonnum") == 0) return;
                // A picked parent cannot be opened: picking it already dropped its children.
                if (!row.GetValue<bool>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }

        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // Rows picked earlier are ticked again on the newly loaded page.
            if (dic.Keys.Count == 0) return;
            IList rows = (sender as DataGrid).DataSource;
            foreach (IHashObject row in rows)
            {
                if (dic.ContainsKey(row.GetValue<string>("typeid")))
                {
                    row["selected"] = true;
                }
            }
        }

        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            string typeid = row.GetValue<string>("typeid");
            if (row.GetValue<bool>("selected"))
            {
                if (CheckSelectFather(row))
                {
                    row["selected"] = false;
                    Form.grid.ModifyRowData(e.RowIndex, row, true);
                    if (isHeaderCheckBox)
                    {
                        MessageBox.Show("不能选择大类！");
                        isHeaderCheckBox = false;
                    }
                }
                else
                {
                    if (!dic.ContainsKey(typeid))
                        dic.Add(typeid, row.GetValue<string>("fullname"));
                    // A picked parent replaces any of its children picked before.
                    ReMoveSon(row);
                }
            }
            else
            {
                dic.Remove(typeid);
            }
        }

        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            isHeaderCheckBox = true;
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose "deleted" value is 1 are drawn in a distinct blue, as on the single page.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1) e.TextColor = "#0850f5";
        }

        /// <summary>
        /// True when the row has children and the page does not allow picking parents.
        /// </summary>
        private bool CheckSelectFather(IHashObject data)
        {
            return data.GetValue<int>("sonnum", 0) > 0 && !PageParams.GetValue<bool>("isselectfather", false);
        }

        /// <summary>
        /// Drops the picks under the row (typeids that start with its typeid).
        /// </summary>
        private void ReMoveSon(IHashObject row)
        {
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            string typeid = row.GetValue<string>("typeid");
            List<string> removeList = new List<string>();
            foreach (string key in dic.Keys)
            {
                if (key.Length > typeid.Length && key.StartsWith(typeid)) removeList.Add(key);
            }
            foreach (string key in removeList)
            {
                dic.Remove(key);
            }
        }

        private void _SetBtnIsVisible(bool flag)
        {
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }
    }
}
