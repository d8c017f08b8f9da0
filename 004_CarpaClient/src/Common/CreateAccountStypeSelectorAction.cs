/*
 * Runs a layered stype picker over a grid whose rows carry "typeid" and "sonnum". The previous and
 * next layer buttons are shown only while no filter text is active. Confirming a leaf row copies
 * its fields into PageParams and closes the form. A row with children, or the typeid "00000",
 * opens its next layer instead. Filtering reloads from the top level and records that a search
 * happened.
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
    public class CreateAccountStypeSelectorAction : PageAction<CreateAccountStypeSelectorForm, CarpaServer.Common.Proxy.CreateAccountStypeSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string thisfilter = PageParams.GetValue<string>("FilterStr");
            // The layer buttons are hidden when a non-empty FilterStr is passed in.
            bool HideLayerButton = (thisfilter == null || thisfilter == string.Empty) ? true : false;
            Form.btnPre.IsVisible = HideLayerButton;
            Form.btnNext.IsVisible = HideLayerButton;
        }

        /// <summary>
        /// Set by doFilter, and by onLoading from an incoming FilterStr.
        /// </summary>
        private bool _hassearched = false;
        public bool HasSearched
        {
            get { return _hassearched; }
        }

        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        public string TypeName
        {
            get { return "stype"; }
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject selectrowdata = Form.grid.SelectedRowData;
            if (selectrowdata == null) return;
            // Only rows with no children (sonnum ≤ 0) other than "00000" can be returned; any
            // other row triggers the next-layer button.
            if (selectrowdata.GetValue<int>("sonnum") <= 0 && selectrowdata.GetValue<string>("typeid") != "00000")
            {
                ReturnRowData = selectrowdata;
                // The row is kept in ReturnRowData and also merged into PageParams, so the caller
                // can read either.
                ReturnRowData.CopyTo(this.PageParams);
                Form.DoOk();
            }
            else Form.btnNext.DoClick();
        }
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        public void doFilter(object sender, EventArgs e)
        {
            string thisfilter = Convert.ToString(Form.filter.Value);
            XWPrevLayerButton btnPre = this.Form.btnPre;
            XWNextLayerButton btnNext = this.Form.btnNext;
            bool HideLayerButton = (thisfilter == null || thisfilter == string.Empty) ? true : false;
            btnNext.IsVisible = (thisfilter == null || thisfilter == string.Empty);
            btnPre.IsVisible = HideLayerButton;
            // An empty filter also clears layer navigation, because the reload below starts from
            // an empty parid.
            if (thisfilter == null || thisfilter == string.Empty)
                this.Form.grid.ClearLayer();
            IHashObject localdata = new HashObject();
            localdata["parid"] = string.Empty;
            localdata["filter"] = thisfilter;
            this.Form.grid.Pager.Refresh(localdata);
            _hassearched = true;
        }

        public void onLoading(object sender, EventArgs e)
        {
            _hassearched = !string.IsNullOrEmpty(this.PageParams.GetValue<string>("FilterStr"));
        }

        public CreateAccountStypeSelectorAction(CreateAccountStypeSelectorForm form)
            : base(form)
        {

        }

        public CreateAccountStypeSelectorAction()
        {
        }

        protected override CreateAccountStypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<CreateAccountStypeSelectorForm>("Common/CreateAccountStypeSelector.gaml");
        }

        public IHashObject ReturnRowData { get; set; }
    }
}
