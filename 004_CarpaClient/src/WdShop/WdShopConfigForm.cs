/*
 * Loads a WdShop configuration form built from a page control with three tab pages and connects it
 * to WdShopConfigAction. InitializeAction fetches the tab pages, a grid, a set of check boxes,
 * three radio buttons, a number edit, three drop-downs and a text edit into fields. It then
 * subscribes four handlers: the form's own Loaded event, changes on two check boxes, and the OK
 * click. Every other control raises nothing to the action here, so its value reaches the action
 * only if the action reads these fields.
 */
namespace CarpaClient.WdShop
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class WdShopConfigForm : Form
    {
        internal PageControl pageControl;
        internal Galbenia.Windows.Controls.TabPage BillConfig;
        internal FXGrid grid;
        internal Galbenia.Windows.Controls.TabPage BillSyncConfig;
        internal Galbenia.Windows.Controls.CheckBox WdOrderbillAbstract;
        internal Galbenia.Windows.Controls.CheckBox buyermessage;
        internal Galbenia.Windows.Controls.CheckBox detailaddress;
        internal Galbenia.Windows.Controls.CheckBox mobile;
        internal Galbenia.Windows.Controls.CheckBox buyername;
        internal Galbenia.Windows.Controls.CheckBox billcode;
        internal Galbenia.Windows.Controls.CheckBox directPosting;
        internal Galbenia.Windows.Controls.CheckBox baseinforefresh;
        internal Galbenia.Windows.Controls.CheckBox addSync;
        internal Galbenia.Windows.Controls.CheckBox collectBill;
        internal Galbenia.Windows.Controls.CheckBox stockrefresh;
        /// <summary>
        /// autoReadBatchNumber, RadioButton2 and noWriteBatchNumber have no handlers attached, so a
        /// choice among them is seen only by reading their state.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton autoReadBatchNumber;
        internal Galbenia.Windows.Controls.RadioButton RadioButton2;
        internal Galbenia.Windows.Controls.RadioButton noWriteBatchNumber;
        internal Galbenia.Windows.Controls.CheckBox autoSync;
        /// <summary>
        /// refreshTime has no handler here, and this class neither bounds nor validates its value.
        /// </summary>
        internal NumberEdit refreshTime;
        internal Galbenia.Windows.Controls.TabPage cxt;
        internal Galbenia.Windows.Controls.CheckBox yddsc;
        internal DropDownEdit dydp;
        internal DropDownEdit dpdw;
        internal DropDownEdit dmf;
        internal TextEdit markername;
        internal Galbenia.Windows.Controls.Button btnOk;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            pageControl = GetControl<PageControl>("pageControl");
            BillConfig = GetControl<Galbenia.Windows.Controls.TabPage>("BillConfig");
            grid = GetControl<FXGrid>("grid");
            BillSyncConfig = GetControl<Galbenia.Windows.Controls.TabPage>("BillSyncConfig");
            WdOrderbillAbstract = GetControl<Galbenia.Windows.Controls.CheckBox>("WdOrderbillAbstract");
            buyermessage = GetControl<Galbenia.Windows.Controls.CheckBox>("buyermessage");
            detailaddress = GetControl<Galbenia.Windows.Controls.CheckBox>("detailaddress");
            mobile = GetControl<Galbenia.Windows.Controls.CheckBox>("mobile");
            buyername = GetControl<Galbenia.Windows.Controls.CheckBox>("buyername");
            billcode = GetControl<Galbenia.Windows.Controls.CheckBox>("billcode");
            directPosting = GetControl<Galbenia.Windows.Controls.CheckBox>("directPosting");
            baseinforefresh = GetControl<Galbenia.Windows.Controls.CheckBox>("baseinforefresh");
            addSync = GetControl<Galbenia.Windows.Controls.CheckBox>("addSync");
            collectBill = GetControl<Galbenia.Windows.Controls.CheckBox>("collectBill");
            stockrefresh = GetControl<Galbenia.Windows.Controls.CheckBox>("stockrefresh");
            autoReadBatchNumber = GetControl<Galbenia.Windows.Controls.RadioButton>("autoReadBatchNumber");
            RadioButton2 = GetControl<Galbenia.Windows.Controls.RadioButton>("RadioButton2");
            noWriteBatchNumber = GetControl<Galbenia.Windows.Controls.RadioButton>("noWriteBatchNumber");
            autoSync = GetControl<Galbenia.Windows.Controls.CheckBox>("autoSync");
            refreshTime = GetControl<NumberEdit>("refreshTime");
            cxt = GetControl<Galbenia.Windows.Controls.TabPage>("cxt");
            yddsc = GetControl<Galbenia.Windows.Controls.CheckBox>("yddsc");
            dydp = GetControl<DropDownEdit>("dydp");
            dpdw = GetControl<DropDownEdit>("dpdw");
            dmf = GetControl<DropDownEdit>("dmf");
            markername = GetControl<TextEdit>("markername");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException if Action is not a WdShopConfigAction.
            WdShopConfigAction action = (WdShopConfigAction)base.Action;
            // Loaded is the form's own event (base.Loaded), not a control's. doFormLoaded is
            // subscribed only after every field above is assigned, so if Loaded fires later the
            // action finds them set.
            base.Loaded += action.doFormLoaded;
            // Only stockrefresh and yddsc report changes. Toggling any other check box on the form
            // does not call the action.
            stockrefresh.Change += action.DoInventoryRefreshIntime;
            yddsc.Change += action.doyddscChanged;
            // The OK click is the only button event on this form and goes to doOk.
            btnOk.Click += action.doOk;
        }

        public WdShopConfigForm()
        {
        }
    }
}
