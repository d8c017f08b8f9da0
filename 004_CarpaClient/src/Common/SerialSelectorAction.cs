/*
 * Drives a serial-number selection dialog. Initialize sets whether the cost-price column is
 * visible and stops the grid layout from being reset. A click on OK, or Enter on a row, copies the
 * grid's selected rows into multSelectedData and closes the form through DoOk. doCheckSelect caps
 * ticking at 50 selected rows, so callers that read multSelectedData after Ok never get more than
 * that through ticking.
 */
namespace CarpaClient.Common {
    
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Serialization;
    using Galbenia.Web;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Print;
    using CarpaClient.Plug;
    using CarpaServer.Common.Proxy;

    
    /// <summary>
    /// SerialSelector繼承的Action
    /// </summary>
    public class SerialSelectorAction : PageAction<SerialSelectorForm, SerialSelectorServiceProxy> {
        
        /// <summary>
        /// Holds the rows taken when OK last succeeded. It stays null until the first successful
        /// confirmation.
        /// </summary>
        private IList _multSelectedData;
        
        public IList multSelectedData {
            get {
                return this._multSelectedData;
            }
            set {
                this._multSelectedData = value;
            }
        }
        
        public override void Initialize() {
            base.Initialize();
            // All three conditions must hold for the column to show: costing mode 3,
            // serialRelation switched on, and the converted bill-type constant not equal to 421.
            // Any other case hides it explicitly.
            if ((SysData.Costing == 3) && UserConfig.serialRelation && Convert.ToInt32(BillType.BILLTYPE_ZZDB) != 421) {
                base.Form.grid.FindColumn("costprice").IsVisible = true;
            }
            else {
                base.Form.grid.FindColumn("costprice").IsVisible = false;
            }
            base.Form.grid.AllowResetConfig = false;
        }
        
        public void doBtnOkClick(object sender, System.EventArgs e) {
            // If the selection is null or empty, a message is shown and the method returns early.
            // multSelectedData keeps its previous value and the form stays open.
            IList multSelectedData = base.Form.grid.SequenceSelectedItems;
            if (((multSelectedData == null) 
                        || (multSelectedData.Count == 0))) {
                MessageBox.Show("没有选择信息！");
                return;
            }
            this.multSelectedData = multSelectedData;
            base.Form.DoOk();
        }
        
        public void doRowEnterPress(object sender, CancelEventArgs e) {
            doBtnOkClick(sender, e);
        }
        
        /// <summary>
        /// The limit is checked only when a box is being ticked (e.Value true). Unticking is never
        /// blocked.
        /// </summary>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e) {
            if (((bool)(e.Value))) {
                Galbenia.Windows.Controls.DataGrid grid = base.Form.grid;
                IList list = grid.SequenceSelectedItems;
                // The check cancels when the grid's selected list already holds more than 50
                // entries, for example 51, so the new tick is rejected.
                if (list.Count > 50) {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }
        
        public SerialSelectorAction(SerialSelectorForm form) 
                : base(form) {
        }
        
        public SerialSelectorAction() {
        }
        
        /// <summary>
        /// The form is built from the layout file at this path, not in code.
        /// </summary>
        protected override SerialSelectorForm CreateForm() {
            return GamlReader.LoadForm<SerialSelectorForm>("Common/SerialSelector.gaml");
        }
    }
}
