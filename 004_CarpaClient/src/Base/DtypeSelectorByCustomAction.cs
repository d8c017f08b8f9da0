/*
 * Drives a selector over hierarchical rows shown in a grid. Double-clicking a row, or pressing the
 * select button, returns a leaf row and closes the form with OK; any other row triggers the
 * next-level button so the user moves down a level. A search sends the filter text to the grid
 * pager with an empty parent id. A non-empty filter hides the level navigation buttons, and an
 * empty filter shows them again after the grid's layer is cleared.
 */
using System;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Base;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class DtypeSelectorByCustomAction : PageAction<DtypeSelectorByCustomForm, CarpaServer.Base.Proxy.DtypeSelectorByCustomServiceProxy>
    {
        /// <summary>
        /// Starts as an empty hash, so a caller reading it before any selection gets an empty row
        /// rather than null.
        /// </summary>
        public IHashObject ReturnRowData = new HashObject();

        public override void  Initialize()
        {
 	         base.Initialize();
        }

        internal void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDbl_Click(sender, e);
        }

        /// <summary>
        /// 树形结构：末级节点返回选中行，非末级节点进入下一层
        /// </summary>
        internal void doRowDbl_Click(object sender, EventArgs e)
        {
            IHashObject _rowData = Form.grid.SelectedRowData;
            if (_rowData == null) { return; }
            // A row whose sonnum is zero or less has no children and is returned.
            if (_rowData.GetValue<int>("sonnum") <= 0)
            {
                ReturnRowData = _rowData;
                Form.DoOk();
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }

        internal void doSearch(object sender, EnterPressEventArgs e)
        {
            string _filter = Convert.ToString(Form.filter.Value);
            // The previous and next buttons are shown only when the filter is empty.
            bool _visible = string.IsNullOrEmpty(_filter) ? true : false;

            Form.btnNext.IsVisible = _visible;
            Form.btnPre.IsVisible = _visible; 

            // Clearing the layer with no filter sends the grid back to its starting level before
            // the refresh.
            if (string.IsNullOrEmpty(_filter)) { Form.grid.ClearLayer(); }

            IHashObject parm = new HashObject();
            parm["parid"] = string.Empty;
            parm["filter"] = _filter;
            Form.grid.Pager.Refresh(parm);
        }


        /// <summary>
        /// 点击查找
        /// </summary>
        internal void doSearchData(object sender, EventArgs e)
        {
            doSearch(null, null);
        }

        public DtypeSelectorByCustomAction(DtypeSelectorByCustomForm form)
            : base(form)
        {
        }
        public DtypeSelectorByCustomAction()
            : base() 
        {
        }
        protected override DtypeSelectorByCustomForm CreateForm()
        {
            return GamlReader.LoadForm<DtypeSelectorByCustomForm>("Base/DtypeSelectorByCustom.gaml");
        }
    }
}
