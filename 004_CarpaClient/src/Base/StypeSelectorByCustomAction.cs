/*
 * Lets the user pick a leaf stype record from a tree shown in a paged grid. Choosing a row either
 * returns it through ReturnRowData and closes with OK, or, when the row still has children, moves
 * down a level through the Next button. A non-empty filter switches the grid to a search without
 * level navigation.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Web;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Carpa.Net;
using System.Windows;

namespace CarpaClient.Base
{
    public class StypeSelectorByCustomAction
        : PageAction<StypeSelectorByCustomForm, StypeSelectorByCustomServiceProxy>
    {
        /// <summary>
        /// 子窗口传值
        /// </summary>
        public IHashObject ReturnRowData = new HashObject();
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDbl_Click(sender, e);
        }

        internal void doRowDbl_Click(object sender, EventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            //如果为空
            if (rowdata == null)
            {
                // With no selected row, both the Select button and a double click do nothing.
                return;
            }
            else if (rowdata.GetValue<int>("sonnum") <= 0)
            {
                // Only rows with sonnum zero or less are returned, and ReturnRowData is replaced
                // before DoOk closes the dialog.
                ReturnRowData = rowdata;
                Form.DoOk();
            }
            //进入下一级
            else
            {
                Form.btnNext.DoClick();
            }
        }

        internal void doSearch(object sender, EnterPressEventArgs e)
        {
            //查询
            var filter = Convert.ToString(Form.filter.Value);
            // Pre and Next are shown only when the filter is empty, and an empty filter also
            // clears the grid's layers before the refresh.
            Form.btnPre.IsVisible =
            Form.btnNext.IsVisible =
                    string.IsNullOrEmpty(filter);
            if (string.IsNullOrEmpty(filter))
                Form.grid.ClearLayer();

            var pageparams = new HashObject();
            pageparams["parid"] = string.Empty;
            pageparams["filter"] = filter;

            Form.grid.Pager.Refresh(pageparams);
        }

        internal void doSearchData(object sender, System.EventArgs e)
        {
            // Passes nulls, which is harmless because doSearch doesn't read its arguments.
            doSearch(null, null);
        }

        public StypeSelectorByCustomAction(StypeSelectorByCustomForm form)
            : base(form)
        {
        }

        public StypeSelectorByCustomAction()
        {
        }

        protected override StypeSelectorByCustomForm CreateForm()
        {
            return GamlReader.LoadForm<StypeSelectorByCustomForm>("Base/StypeSelectorByCustom.gaml");
        }
    }
}
