/*
 * Runs a selector dialog over a tree grid. Rows with sonnum > 0 are parent nodes that can never be
 * picked. Only leaf rows go into ReturnRowData, which the caller reads through GetReturnRowData
 * after Ok. Multi-select mode comes from ServerContext["isMult"]. In that mode, per-row checks go
 * through doCheckSelect. Select-all detaches that handler during the toggle and rebuilds the list
 * itself afterwards.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Base.Proxy;
using CarpaClient.QP.QPSelector;

#endregion

namespace CarpaClient.QP.Base
{
    public class ETypeSelectorColumnAction : PageAction<ETypeSelectorColumnForm, ETypeSelectorColumnServiceProxy>, IQP_Selector_Action
    {
        /// <summary>
        /// This holds the picked leaf rows. It is created in Initialize and can be set to null by
        /// DoRowDoubleClick when no row is selected.
        /// </summary>
        IList ReturnRowData;
        public IList GetReturnRowData()
        {
            return ReturnRowData;
        }

        public override void Initialize()
        {
            base.Initialize();
            ReturnRowData = new HashObjectList();
            // The value is unboxed straight to bool, so a missing or non-bool "isMult" entry
            // throws here.
            this.IsMult = (bool)this.ServerContext["isMult"];
            var msc = this.Form.grid.FindColumn("selected") as MultiSelectColumn;
            msc.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(msc_AfterToggleSelectAll);
            msc.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(msc_BeforeToggleSelectAll);
        }

        /// <summary>
        /// doCheckSelect is detached for the toggle, so the 50-row limit and the parent check do
        /// not run once per row during select-all.
        /// </summary>
        void msc_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(doCheckSelect);
        }

        void msc_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            // If rows remain selected after the toggle, parent rows are unticked again and each
            // leaf row is added once. Otherwise every row in the current data source is removed,
            // and rows outside it stay selected.
            if (this.Form.grid.SelectedItems.Count > 0)
            {
                var datas = this.Form.grid.DataSource;
                for (int i = 0; i < datas.Count; i++)
                {
                    var hobj = (IHashObject)datas[i];
                    if (hobj.GetValue<int>("sonnum") > 0)
                    {
                        hobj["selected"] = false;
                        this.Form.grid.ModifyRowData(i, hobj, true);
                    }
                    else
                    {
                        if (!this.ReturnRowData.Contains(hobj))
                        {
                            if (hobj.GetValue<int>("sonnum") == 0)
                                this.ReturnRowData.Add(hobj);
                        }
                    }
                }
            }
            else
            {
                var datas = this.Form.grid.DataSource;
                for (int i = 0; i < datas.Count; i++)
                    this.ReturnRowData.Remove(datas[i]);
            }

            (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(doCheckSelect);
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            DoRowDoubleClick(sender, e);
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            //全部选中时，全部选中后面的数量做限制
            if ((bool)e.Value && this.IsMult)
            {
                var dg = this.Form.grid;
                var seleRowVals = dg.SequenceSelectedItems;
                // The limit is checked only when ticking in multi mode. A 51st row cancels that
                // tick.
                if (seleRowVals.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                    return;
                }
            }
            //如果为选中父节点，不允许勾选
            if (this.Form.grid.SelectedRowSelected)
            {
                if (this.Form.grid.SelectedRowData.GetValue<int>("sonnum") > 0)
                {
                    MessageBox.Show("不能勾选父节点");
                    e.Cancel = true;
                }
            }
            //如果为选中子节点，则对选中的返回数据进行操作
            if (!this.ReturnRowData.Contains(this.Form.grid.SelectedRowData))
            {
                // Only leaf rows are added, which keeps parents out even if the tick above was
                // cancelled.
                if (this.Form.grid.SelectedRowData.GetValue<int>("sonnum") == 0)
                    this.ReturnRowData.Add(this.Form.grid.SelectedRowData);
            }
            else if (!this.Form.grid.SelectedRowSelected)
            {
                // On untick, the first stored row with the same typeid is removed. The loop stops
                // right after, because removing an item would break the foreach enumerator.
                foreach (HashObject item in this.ReturnRowData)
                {
                    if (item["typeid"].ToString() != ((HashObject)e.RowData)["typeid"].ToString())
                        continue;
                    ReturnRowData.Remove(item);
                    break;
                }
            }
        }

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DoRowDoubleClick(sender, e);
        }

        public void doFilter(object sender, System.EventArgs e)
        {
            string strFilter = Convert.ToString(this.Form.filter.Value);
            // While a filter is entered, the prev and next buttons are hidden. An empty filter
            // shows them again.
            this.Form.btnPre.IsVisible = this.Form.btnNext.IsVisible = String.IsNullOrEmpty(strFilter) ? true : false;
            IHashObject hoParams = new HashObject();
            // An empty parid with the filter text reloads the grid from the pager rather than from
            // one parent's children.
            hoParams["parid"] = string.Empty;
            hoParams["filter"] = strFilter;
            this.Form.grid.Pager.Refresh(hoParams);
            this.Form.grid.ClearLayer();
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (IsMult)
            {
                // In multi mode, double-click or Enter confirms only when at least one leaf is
                // already collected.
                if (ReturnRowData.Count != 0)
                {
                    Form.DoOk();
                }
            }
            else
            {
                var rowdata = this.Form.grid.SelectedRowData;
                // Having no selected row leaves ReturnRowData null for the caller.
                if (null == rowdata) { ReturnRowData = null; }
                else if (rowdata.GetValue<int>("sonnum") <= 0)
                {
                    // The list is recreated because an earlier call with no selection may have set
                    // it to null.
                    if (ReturnRowData == null)
                    {
                        ReturnRowData = new HashObjectList();
                    }
                    ReturnRowData.Add(rowdata);
                    Form.DoOk();
                }
                else
                {
                    // A parent row cannot be returned, so the dialog presses its btnNext button
                    // instead.
                    Form.btnNext.DoClick();
                }
            }
        }

        /// <summary>
        /// This stays false until Initialize reads the server flag.
        /// </summary>
        private bool IsMult = false;

        public ETypeSelectorColumnAction(ETypeSelectorColumnForm form)
            : base(form)
        {
        }

        public ETypeSelectorColumnAction() { }

        #region Base Members

        protected override ETypeSelectorColumnForm CreateForm()
        {
            return GamlReader.LoadForm<ETypeSelectorColumnForm>("QP/Base/ETypeSelectorColumn.gaml");
        }

        #endregion
    }
}
