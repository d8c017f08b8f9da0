/*
 * Inventory type picker. Confirming by button, Enter or double-click all goes through doConfirm.
 * doConfirm takes the selected grid row as RowData, adds itypefullname and itypeid copied from
 * fullname and typeid, and closes with Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Serialization;
using CarpaServer.ReportSelectorBase.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.ReportSelectorBase {
    public class SInventoryTypeSelectorAction : PageAction<SInventoryTypeSelectorForm, SInventoryTypeSelectorServiceProxy> {
        IHashObject _RowData;

        public IHashObject RowData {
            set { _RowData = value; }
            get { return _RowData; }
        }

        public override void Initialize() {
            base.Initialize();
            // RowData starts as an empty object, so it is not null even if nothing is ever
            // confirmed.
            RowData = new HashObject();
        }

        internal void doConfirm(object sender, EventArgs e) {
            // Cleared first, so a confirm with no selected row leaves RowData empty and keeps the
            // dialog open.
            RowData.Clear();

            IHashObject hashobj = Form.grid.SelectedRowData;
            if (hashobj == null)
                return;

            // RowData becomes the selected row object itself, so the two added keys are written
            // into that row's data.
            RowData = hashobj;
            RowData["itypefullname"] = hashobj["fullname"];
            RowData["itypeid"] = hashobj["typeid"];
            Form.DoOk();
        }

        /// <summary>
        /// Enter goes through the double-click handler, which calls doConfirm.
        /// </summary>
        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            doRowDbClick(sender, e);
        }

        internal void doRowDbClick(object sender, EventArgs e) {
            doConfirm(sender, e);
        }

        public SInventoryTypeSelectorAction() : base() { }

        public SInventoryTypeSelectorAction(SInventoryTypeSelectorForm form) : base(form) { }

        protected override SInventoryTypeSelectorForm CreateForm() {
            return GamlReader.LoadForm<SInventoryTypeSelectorForm>("ReportSelectorBase/SInventoryTypeSelector.gaml");
        }
    }
}
