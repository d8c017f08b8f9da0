/*
 * Backs a dialog for choosing one or more entries from a layered grid, collecting ticked entries
 * in dic with typeid as key and fullname as value. Ticking a row with children is refused unless
 * PageParams allows parents, and ticking a parent drops its ticked descendants. Confirming by
 * button or Enter writes the joined ids and names into RowData and closes with DoOk. Filtering
 * clears the choices and reloads the grid, and doBindHistoryData re-ticks kept choices after each
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
	/// RSCtypeSelectorAction 功能代理实例。
	/// </summary>
	public class RSCtypeSelectorAction : PageAction<RSCtypeSelectorForm, CarpaServer.ReportSelectorBase.Proxy.RSCtypeSelectorServiceProxy>
    {
        /// <summary>
        /// 构造RSCtypeSelectorAction功能代理实例。
        /// </summary>
        public RSCtypeSelectorAction(RSCtypeSelectorForm form) : base(form) { }

        /// <summary>
        /// 构造RSCtypeSelectorAction功能代理实例。
        /// </summary>
        public RSCtypeSelectorAction() { }

        /// <summary>
        /// 利用表单模板技术创建表单。
        /// </summary>
        /// <returns>表单实例。</returns>
        protected override RSCtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<RSCtypeSelectorForm>("ReportSelectorBase/RSCtypeSelector.gaml");
        }

        private Carpa.Collections.IHashObject htw;
        public Carpa.Collections.IHashObject RowData
        {
            get { return htw; }
            set { htw = value; }
        }

        #region 实例化代理方法
        /// <summary>
        /// 创建一个新对象时调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RowData = new Carpa.Collections.HashObject();
        }
        #endregion

        /// <summary>
        /// isHeaderCheckBox is raised by any cell edit start and cleared only when a refused parent
        /// tick resets the header check box; dic outlives layer changes and is cleared only by a
        /// filter.
        /// </summary>
        bool isHeaderCheckBox = false;
        IDictionary<string, string> dic = new Dictionary<string, string>();
        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            isHeaderCheckBox = true;
        }

        /// <summary>
        /// 弹出框确定后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
             CombineBaseInfo();
             Form.DoOk();
        }
        /// <summary>
        /// 定位并返回id、name集合
        /// </summary>
        private void CombineBaseInfo()
        {
            // Keys and values of one Dictionary enumerate in the same order, so ids and names line
            // up: entries 001 to A and 00101 to B give typeid "001,00101" and fullname "A;B".
            UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
            RowData["typeid"] = string.Join(",", dic.Keys);
            RowData["fullname"] = string.Join(";", dic.Values);
        }

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doConfirm(sender, e);
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectRowData = ((DataGrid)Form.grid).SelectedRowData;
            if (selectRowData == null) return;
            // A double click on a row with children acts like pressing Next.
            int layer = selectRowData.GetValue<int>("sonnum", 0) ;
            if (layer > 0)
            { ((ButtonBase)Form.btnNext).DoClick(); }
        }

        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            if(e.IsNext)
            {
                Carpa.Collections.IHashObject selectRowData = ((DataGrid)Form.grid).SelectedRowData;
                // Only moving into a row with children is checked; a ticked parent cannot be
                // opened, so its children cannot be ticked alongside it.
                if (selectRowData == null || selectRowData.GetValue<int>("sonnum") == 0) return;
                if (!selectRowData.GetValue<bool>("selected"))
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
            // Rows of a freshly loaded layer are re-ticked when their typeid is still in dic.
            if(dic.Keys.Count == 0) return;
            System.Collections.IList list = (sender as DataGrid).DataSource;
            foreach (Carpa.Collections.IHashObject item in list)
            {
                if (dic.ContainsKey(item.GetValue<string>("typeid")))
                {
                    item["selected"] = true;
                }
            }
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            if((e.RowData as Carpa.Collections.IHashObject).GetValue<int>("deleted") == 1) 
                e.TextColor = "#0850f5";
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // Any filter change discards every choice; Prev and Next are hidden while filter text
            // is present.
            dic.Clear();
            string filter = Convert.ToString(Form.filter.Value);
            _SetBtnIsVisible(string.IsNullOrEmpty(filter));
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param["filter"] = filter;
            Form.grid.Pager.Refresh(param);
        }

        private void _SetBtnIsVisible(bool flag)
        {
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }

        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
			var rowData = (Carpa.Collections.IHashObject)e.RowData;
			var typeId = rowData.GetValue<string>("typeid");

			if (rowData.GetValue<bool>("selected"))
			{
				// When the tick must be refused the row is unticked again, and if a cell edit had
				// raised the flag the header check box is cleared and hidden.
				var isSelected = CheckSelectFather(rowData);
				var rowIndex = e.RowIndex;

				if(isSelected)
				{
					rowData["selected"] = false;
					Form.grid.ModifyRowData(rowIndex, rowData, true);
					if (isHeaderCheckBox)
					{
						UIUtils.DataGridColIsCheckedClear(Form.grid);
						Form.grid.SetHeaderVisible(false);
						isHeaderCheckBox = false;

					}
				}
				else
				{
					// A row that doBindHistoryData re-ticked may be ticked again, so the entry
					// is set rather than added.
					dic[typeId] = rowData.GetValue<string>("fullname");
					ReMoveSon(rowData);
				}
			}
			else
			{
				// Removing a typeid that is not in dic does nothing.
				dic.Remove(typeId);
			}
        }

		/// <summary>
		/// 返回是否已选中父节点
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
        private bool CheckSelectFather(Carpa.Collections.IHashObject data)
        {
			// True only for a row with children when PageParams does not set isselectfather.
			return data.GetValue<int>("sonnum", 0) > 0 && !PageParams.GetValue<bool>("isselectfather", false);
        }

        private void ReMoveSon(Carpa.Collections.IHashObject row)
        {
            // Descendants are found by typeid prefix: for parent 001, keys 00101 and 0010102 are
            // removed while 002 stays. Matches are gathered first because removing from a
            // Dictionary while enumerating its keys throws.
            if (row.GetValue<int>("sonnum", 0) == 0) return;
            string str = row.GetValue<string>("typeid");
            int len = str.Length;
            var collection = dic.Keys as System.Collections.ICollection;
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            string spc;
            foreach (var item in collection)
            {
                spc = (string)item;
                if (spc.Length > len && str == spc.Substring(0, len))
                     list.Add(spc);
            }
            foreach (var item in list)
            {
                spc = (string)item;
                dic.Remove(spc);
            }
        }
    }
}
