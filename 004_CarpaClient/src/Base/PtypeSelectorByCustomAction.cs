/*
 * Drives a layered picker: a search filter refreshes the grid's pager, and the chosen row is
 * either opened as a sub-layer or returned. A non-empty filter hides the previous and next layer
 * buttons, while an empty filter clears the current layer. Rows whose sonnum is above zero have
 * children and are opened through btnNext. Other rows are kept in ReturnRowData before the form
 * closes with OK.
 */
using System;
using System.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class PtypeSelectorByCustomAction : PageAction<PtypeSelectorByCustomForm, PtypeSelectorByCustomServiceProxy>
    {

        /// <summary>
        /// Holds the row picked by doRowDbl_Click; stays an empty HashObject until a leaf row is
        /// chosen.
        /// </summary>
        public IHashObject ReturnRowData = new HashObject();
        public PtypeSelectorByCustomAction(PtypeSelectorByCustomForm form)
            : base(form)
        {
        }

        public PtypeSelectorByCustomAction()
        {
        }
        public override void Initialize()
        {
            base.Initialize();

        }
        protected override PtypeSelectorByCustomForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeSelectorByCustomForm>("Base/PtypeSelectorByCustom.gaml");
        }

        internal void doSearchData(object sender, EventArgs e)
        {
            doSearch(null, null);
        }
        internal void doSearch(object sender, EnterPressEventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);
            // Layer navigation is offered only for an empty filter; when filter text is present,
            // both buttons are hidden.
            Form.btnPre.IsVisible = Form.btnNext.IsVisible = string.IsNullOrEmpty(filter);
            XWNextLayerButton nexts = Form.btnNext;
            XWPrevLayerButton pres = Form.btnPre;
            if (string.IsNullOrEmpty(filter))
                Form.grid.ClearLayer();
            IHashObject owner = new HashObject();
            owner["parid"] = string.Empty;
            owner["filter"] = filter;
            // The same filter text is sent as usercode and fullname, so a filter of "01" puts "01"
            // under all three keys.
            owner["usercode"] = owner["filter"];
            owner["fullname"] = owner["filter"];
            Form.grid.Pager.Refresh(owner);
        }


        internal void doBtnSelectClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            if (row.GetValue<int>("sonnum") > 0)
                Form.btnNext.DoClick();
            else
            {
                doRowDbl_Click(sender, e);
            }
        }
        internal void doRowDbl_Click(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // A sonnum of zero or less counts as a leaf, matching the > 0 test in
            // doBtnSelectClick.
            if (row.GetValue<int>("sonnum") <= 0)
            {
                ReturnRowData = row;
                Form.DoOk();
            }
            else
                Form.btnNext.DoClick();

        }
    }
}
