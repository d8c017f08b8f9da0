/*
 * Lets the user pick a row from a layered grid, moving down into rows that have children and
 * returning the other rows. The select button and a row double-click share doRowDbl_Click.
 * doSearch refreshes the pager with the filter text and an empty parid. It shows the previous and
 * next buttons only when the filter is empty.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using SelneFen.Base;

namespace CarpaClient.Base {
    public class EtypeSelectorByCustomAction:PageAction<EtypeSelectorByCustomForm,EtypeSelectorByCustomServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        /// <summary>
        /// Starts as an empty hash rather than null, and is replaced by the chosen row just before
        /// DoOk.
        /// </summary>
        public IHashObject ReturnRowData = new HashObject();

        internal void doBtnSelectClick(object sender, EventArgs e) {
            doRowDbl_Click( sender, e);
        }

        internal void doRowDbl_Click(object sender, EventArgs e) {
            var selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;
            // A row whose sonnum is 0 or less is returned and ends the dialog. A higher sonnum
            // clicks btnNext instead, to go a layer deeper.
            if (selectData.GetValue<int>("sonnum") <= 0) {
                ReturnRowData = selectData;
                Form.DoOk();
            } else {
                Form.btnNext.DoClick();
            }
        }

        internal void doSearch(object sender, EnterPressEventArgs e) {
            string value = Convert.ToString(Form.filter.Value);
            var btnPre = Form.btnPre;
            var btnNext = Form.btnNext;
            // Both buttons are visible exactly when the filter text is null or empty, and isvalued
            // holds the same flag.
            bool isvalued = btnNext.IsVisible = btnPre.IsVisible = string.IsNullOrEmpty(value) ? true : false;
            if (string.IsNullOrEmpty(value))
                Form.grid.ClearLayer();
            IHashObject filter = new HashObject();
            // parid is sent empty on every search, whether or not a filter is given.
            filter["parid"] = string.Empty;
            filter["filter"] = value;
            Form.grid.Pager.Refresh(filter);
        }

        internal void doSearchData(object sender, EventArgs e) {
            // Passing null sender and args is harmless because doSearch reads neither.
            doSearch(null, null);
        }

        public EtypeSelectorByCustomAction(EtypeSelectorByCustomForm form)
            : base(form) {

        }
        public EtypeSelectorByCustomAction() { }

        protected override EtypeSelectorByCustomForm CreateForm() {
            return GamlReader.LoadForm<EtypeSelectorByCustomForm>("Base/EtypeSelectorByCustom.gaml");
        }

    }
}
