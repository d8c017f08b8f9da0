/*
 * Picks several product items from a paged, layered tree grid and returns them as one combined
 * selection. Ticking a leaf adds its id and name to a shared dictionary. Ticking a parent removes
 * the parent's descendants already held, then adds every id the service returns under that parent,
 * and unticking removes them again. Reloaded grid pages re-tick rows found in the dictionary, and
 * confirm joins the dictionary into RowData before closing. Filtering clears the dictionary, and
 * the previous and next buttons show only while all filters are empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.ReportSelectorBase;

namespace CarpaClient.Base
{
    /// <summary>
    /// Selector page action for batch product deletion, built on the paged report base.
    /// </summary>
    public class BatchDeletePtypeQueryAction : ReportBasePager<BatchDeletePtypeQueryForm, CarpaServer.Base.Proxy.BatchDeletePtypeQueryServiceProxy>
    {
        /// <summary>
        /// Selected item ids mapped to full names. It is the single source of truth for the
        /// selection across pages and tree layers.
        /// </summary>
        private IDictionary<string, string> dic = new Dictionary<string, string>();

        IHashObject hml;
        /// <summary>
        /// Result object read after confirm. Initialize replaces it with an empty object, and
        /// CombineBaseInfo fills typeid and fullname.
        /// </summary>
        public IHashObject RowData
        {
            get { return hml; }
            set { hml = value; }
        }

        public BatchDeletePtypeQueryAction(BatchDeletePtypeQueryForm form)
            : base(form)
        {
        }

        public BatchDeletePtypeQueryAction()
        {
        }

        protected override BatchDeletePtypeQueryForm CreateForm()
        {
            return GamlReader.LoadForm<BatchDeletePtypeQueryForm>("Base/BatchDeletePtypeQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.btnPre.IsVisible = true;
            Form.btnNext.IsVisible = true;
            RowData = new HashObject();
        }

        #region 事件区
        internal void doFormLoading(object sender, EventArgs e)
        {
            XWBaseInfoColumn column = Form.grid.Columns["typeid"] as XWBaseInfoColumn;
            // The typeid column shows product base info, using the type name looked up for "vp".
            column.TypeName = RsUtilsClient.GetXwBaseTypeName("vp");
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // 数据加载完毕后，判断隐藏“返回点击键的按钮”
            if (string.IsNullOrEmpty(Form.edUserCode.Value.ToString()) && 
                string.IsNullOrEmpty(Form.edFullName.Value.ToString()) && 
                string.IsNullOrEmpty(Form.edStandard.Value.ToString()) && 
                string.IsNullOrEmpty(Form.edType.Value.ToString()) && 
                string.IsNullOrEmpty(Form.edEntryCode.Value.ToString()) && 
                Form.isStop.SelectedIndex == 0)
                _SetBtnIsVisible(true);  // 筛选条件全为空 并且不是停用状态
            else
                _SetBtnIsVisible(false);  // 筛选条件不全是空 或者是停用状态
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // Any new filter clears earlier picks, so selections do not survive a filter change.
            dic.Clear();
            IHashObject param = new HashObject();
            string usercode = Form.edUserCode.Value.ToString();
            string fullname = Form.edFullName.Value.ToString();
            string standard = Form.edStandard.Value.ToString();
            string entrycode = Form.edEntryCode.Value.ToString();
            string type = Form.edType.Value.ToString();
            int isstop = Form.isStop.SelectedIndex;
            // 判断隐藏“返回点击键的按钮”
            bool isHidden = false;
            if (string.IsNullOrEmpty(usercode) && 
                string.IsNullOrEmpty(fullname) && 
                string.IsNullOrEmpty(standard) && 
                string.IsNullOrEmpty(entrycode) && 
                string.IsNullOrEmpty(type) && 
                isstop == 0)
                isHidden = true;  // 筛选条件全为空 并且不是停用状态
            
            // Filter values go to the pager as-is, and isstop is passed as the selected index.
            param["usercode"] = usercode;
            param["fullname"] = fullname;
            param["standard"] = standard;
            param["entrycode"] = entrycode;
            param["type"] = type;
            param["isstop"] = isstop;
            _SetBtnIsVisible(isHidden);
            Form.grid.Pager.Refresh(param);
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            // Double-click drills down only on rows with children, by clicking Next. For leaf rows
            // it does nothing.
            if (row.GetValue<int>("sonnum", 0) > 0)
            {
                Form.btnNext.DoClick();
            }
        }

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.doConfirm(sender, e);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            CombineBaseInfo();

            Form.DoOk();
        }

        private void CombineBaseInfo()
        {
            // Guards against confirming with an empty selection.
            UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
            // Ids are joined with "," and names with ";", in the dictionary's key order. For
            // example, picks A and B give "A,B" and "nameA;nameB".
            RowData["typeid"] = string.Join(",", dic.Keys);
            RowData["fullname"] = string.Join(";", dic.Values);
        }

        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only moving down a layer is checked, and moving up is never blocked here.
            if (e.IsNext)
            {
                IHashObject row = this.Form.grid.SelectedRowData;
                // With no row, or a leaf row, the handler leaves e.Cancel unchanged.
                if (row == null || row.GetValue<int>("sonnum") == 0) return;

                // Entering an unselected parent is allowed. Entering a selected one is refused,
                // because its children are already in the dictionary as a group.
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
        #region 回显操作

        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // After each data load, rows whose typeid is in the dictionary are ticked again, so
            // picks survive paging and layer changes.
            if (dic.Keys.Count == 0) return;
            IList dataSource = (sender as DataGrid).DataSource;
            foreach (IHashObject row in dataSource)
            {
                if (this.dic.ContainsKey(row.GetValue<string>("typeid")))
                {
                    row["selected"] = true;
                }
            }

        }

        #endregion

        // 操作
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject eventDataSource = e.RowData as IHashObject;
            string typeid = eventDataSource.GetValue<string>("typeid");
            if (eventDataSource.GetValue<bool>("selected"))
            {
                // A leaf adds or removes only itself. Dictionary.Add throws if the same id is
                // already present.
                if (eventDataSource["sonnum"].ToString() == "0")
                {
                    dic.Add(typeid, eventDataSource.GetValue<string>("fullname"));
                }
                else
                {
                    // Clears descendants already held before adding the full list from the
                    // service, so Add does not meet duplicate ids.
                    ReMoveSon(eventDataSource);
                    // The service callback fills the dictionary asynchronously, so a confirm made
                    // before it returns sees fewer items. An empty or null result adds nothing.
                    this.Service.GetTypeidAll(typeid, delegate(IList result)
                    {
                        if (result == null || result.Count == 0) return;
                        foreach (IHashObject row in result)
                        {
                            dic.Add(row["typeid"].ToString(), row["fullname"].ToString());
                        }
                    });
                }
            }
            else
            {
                if (eventDataSource["sonnum"].ToString() == "0")
                {
                    dic.Remove(typeid);
                }
                else
                {
                    // Unticking a parent removes every id the service returns under it, and ids
                    // not present are ignored by Remove.
                    this.Service.GetTypeidAll(typeid, delegate(IList result)
                    {
                        if (result == null || result.Count == 0) return;
                        foreach (IHashObject row in result)
                        {
                            dic.Remove(row["typeid"].ToString());
                        }
                    });
                }
            }
        }
        //父级帐类删除
        private void ReMoveSon(IHashObject row)
        {
            // A row with no children has no descendants to clear.
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            string typeid = row.GetValue<string>("typeid");
            int len = typeid.Length;
            ICollection keys = dic.Keys as ICollection;
            var removeKeys = new System.Collections.ArrayList();
            foreach (string key in keys)
            {
                // A key is a descendant when it is longer than the parent id and starts with it.
                // For example, parent "00001" (length 5) matches "0000100002", but not "00001"
                // itself or "00002".
                if (key.Length > len && typeid == key.Substring(0, len))
                    removeKeys.Add(key);
            }
            // Keys are gathered first and removed afterwards, because changing a Dictionary while
            // enumerating its keys throws.
            foreach (string key in removeKeys)
            {
                dic.Remove(key);
            }
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Deleted rows (deleted equal to 1) get a fixed text colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.TextColor = "#0850f5";// 蓝色
        }
        #endregion

        #region 功能区
        /// <summary>
        /// 返回，点击键隐藏
        /// </summary>
        /// <param name="flag">是/否显示按钮</param>
        private void _SetBtnIsVisible(bool flag)
        {
            // Toggles the hp and the previous and next buttons together. doFilter and doFormLoaded
            // pass true only when no filter is set.
            Form.hpNext.IsVisible = flag;
            Form.hpNext.IsVisible = flag;
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }
        #endregion
    }
}
