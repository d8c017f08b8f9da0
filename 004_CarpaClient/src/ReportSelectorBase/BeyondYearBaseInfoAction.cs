/*
 * Lets the user tick base-information entries across grid pages and layers, then hands them back
 * as one id string and one name string. Ticked entries are held in dic (id to name) and RawData
 * (id to row) rather than in the grid. doBindHistoryData re-ticks them whenever the grid binds
 * data, and a filter search clears them. Ticking a parent drops its already-ticked descendants,
 * found by id prefix. Parents can be ticked only when the isselectfather page parameter is true.
 * Confirming writes the joined result into RowData, then calls Form.DoOk.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.ReportSelectorBase.Proxy;
using Galbenia.Windows.Gaml;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;

namespace CarpaClient.ReportSelectorBase
{
    public class BeyondYearBaseInfoAction : PageAction<BeyondYearBaseInfoForm, BeyondYearBaseInfoServiceProxy>
    {
        /// <summary>
        /// Set when a grid cell edit begins and cleared after the parent warning is shown, so
        /// refused ticks that did not follow a cell edit are undone silently.
        /// </summary>
        private bool isHeaderCheckBox = false;
        #region Field
        /// <summary>
        /// Ticked entries keyed by typeid with fullname values; RawData holds the matching rows
        /// under the same keys, and the two are changed together.
        /// </summary>
        private IDictionary<string, string> dic = new Dictionary<string, string>();

        private IHashObject rowData;
        /// <summary>
        /// 存储名称对照
        /// </summary>
        public IHashObject RowData
        {
            get
            {
                return rowData;
            }
            set
            {
                rowData = value;
            }
        }
        private IHashObject rawData;

        public IHashObject RawData
        {
            get
            {
                return rawData;
            }
            set
            {
                rawData = value;
            }
        }

        #endregion

        #region initialize
        public BeyondYearBaseInfoAction(BeyondYearBaseInfoForm form) : base(form) { }
        public BeyondYearBaseInfoAction() { }
        protected override BeyondYearBaseInfoForm CreateForm()
        {
            return GamlReader.LoadForm<BeyondYearBaseInfoForm>("ReportSelectorBase/BeyondYearBaseInfo.gaml");
        }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            RowData = new HashObject();
            RawData = new HashObject();
        }
        /// <summary>
        /// 初始化加载
        /// </summary>
        [Event]
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // The layer buttons are shown only when the page opens without a filter parameter.
            _SetBtnIsVisible(string.IsNullOrEmpty(PageParams["filter"].ToString()));
        }

        [Event]
        internal void doFilter(object sender, EventArgs e)
        {
            // A new filter drops all ticked entries, then reloads the grid through its pager with
            // the filter text; a non-empty filter also hides the layer buttons.
            dic.Clear();
            RawData.Clear();
            string filterValue = Convert.ToString(Form.filter.Value);
            _SetBtnIsVisible(string.IsNullOrEmpty(filterValue));
            IHashObject pars = new HashObject();
            pars["filter"] = filterValue;
            Form.grid.Pager.Refresh(pars);
        }

        [Event]
        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doConfirm(sender, e);
        }

        [Event]
        internal void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject row=Form.grid.SelectedRowData;
            if (row == null) return;
            // Double-clicking a row that has children (sonnum above zero) acts like the next-layer
            // button; leaf rows do nothing.
            if (row.GetValue<int>("sonnum", 0) > 0)
            {
                Form.btnNext.DoClick();
            }
        }

        [Event]
        internal void doConfirm(object sender, EventArgs e)
        {
            // CombineBaseInfo runs before Form.DoOk so that RowData already holds the selection
            // when the form completes.
            CombineBaseInfo();
            Form.DoOk();
        }
        private void CombineBaseInfo()
        {
            UIUtils.CheckError(dic.Keys.Count == 0,"请选择基本信息！");
            // Dictionary enumerates Keys and Values in the same order, so the nth id matches the
            // nth name: ids 01 and 02 named A and B give typeid "01,02" and fullname "A;B".
            RowData["typeid"] = string.Join(",", dic.Keys);
            RowData["fullname"] = string.Join(";", dic.Values);
        }

        [Event]
        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            if (e.IsNext)
            {
                IHashObject row = Form.grid.SelectedRowData;
                // Only moves into the layer of a row with children are checked; a selected parent
                // blocks the move, while an unselected one lets it go ahead.
                if (row == null || row.GetValue<int>("sonnum") == 0) return;
                if ((row.GetValue<bool>("selected") == false))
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

        private void _SetBtnIsVisible(bool flag)
        {
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }

        /// <summary>
        /// 绑定历史记录
        /// </summary>
        [Event]
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // Runs on each data bind; rows whose typeid is already ticked get their selected flag
            // set again.
            if (dic.Keys.Count == 0) return;
            IList iList = (sender as DataGrid).DataSource;
            foreach (IHashObject o in iList)
            {
                if (dic.ContainsKey(o.GetValue<string>("typeid")))
                {
                    o["selected"] = true;
                }
            }
        }

        [Event]
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            string typeid=row.GetValue<string>("typeid");
            // Ticking a row with children is undone in the grid when parents are not allowed;
            // otherwise the row is recorded and its ticked descendants are dropped. Unticking
            // removes the entry from both collections.
            if (row.GetValue<bool>("selected"))
            {
                bool isCheckFather = CheckSelectFather(row);
                int rowIndex = e.RowIndex;
                if (isCheckFather)
                {
                    //无法选择父节点
                    row["selected"] = false;
                    Form.grid.ModifyRowData(rowIndex, row, true);
                    if (isHeaderCheckBox)
                    {
                        MessageBox.Show("不能选择大类！");
                        isHeaderCheckBox = false;
                    }
                }
                else {
                    // A row that doBindHistoryData re-ticked may be ticked again, so the entries
                    // are set rather than added.
                    dic[typeid] = row.GetValue<string>("fullname");
                    RawData[typeid] = row;
                    ReMoveSon(row);
                }
            }
            else
            {
                dic.Remove(typeid);
                RawData.Remove(typeid);
            }
        }

        private bool CheckSelectFather(IHashObject data) {
            // True means the tick must be refused: the row has children and isselectfather is
            // absent or false.
            return  data.GetValue<int>("sonnum",0) > 0 && PageParams.GetValue<bool>("isselectfather",false) == false ;
        }

        private void ReMoveSon(IHashObject row)
        {
            // Leaf rows have no descendants to drop.
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            string typeid=row.GetValue<string>("typeid");
            int length=typeid.Length;
            ICollection keys = ((IDictionary<string, string>)dic).Keys as ICollection;
            // Matching keys are collected first and removed afterwards, because removing from a
            // Dictionary while enumerating its keys throws.
            ArrayList removeList = new ArrayList();
            foreach (Object o in keys)
            {
                string key=(string)o;
                // Descendant ids start with the parent id and are longer: parent 0001 matches
                // 00010002, but not 0001 itself or 0002.
                if (key.Length > length && typeid == key.Substring(0, length)) removeList.Add(key);
            }
            foreach (Object o in removeList)
            {
                string key=(string)o;
                dic.Remove(key);
                RawData.Remove(key);
            }
        }

        [Event]
        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Marks the next tick change as coming from a cell edit, which lets doCheckBox show
            // the refusal message.
            isHeaderCheckBox = true;
        }

        
    }
}
