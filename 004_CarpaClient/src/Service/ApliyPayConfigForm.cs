/*
 * Binds a configuration form with two tab pages to ApliyPayConfigAction. InitializeAction resolves
 * six hidden fields, the page control, the tab pages, and the editors, buttons and grid by name,
 * and keeps two grid selector columns as locals. It then casts Action and subscribes handlers.
 * Several handlers are shared: PID and AppID both go to doIDChange, PublicKey and PrivateKey to
 * doKeyChange, rad1024 and rad2048 to doRadChange, and both grid columns to doPOSChange. The
 * form's own Loaded event is subscribed last among the lookups, so whenever doFormLoaded runs, the
 * fields are already filled.
 */
using SelneFen.Service;
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Service
{
    public class ApliyPayConfigForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// None of the six hidden fields gets a handler in this method; because they are internal,
        /// other types in this assembly can read or set them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField PayConfigTag;
        internal Galbenia.Windows.Controls.HiddenField operatetype;
        internal Galbenia.Windows.Controls.HiddenField allusercode;
        internal Galbenia.Windows.Controls.HiddenField allfullname;
        internal Galbenia.Windows.Controls.HiddenField alipaysigntype;
        internal Galbenia.Windows.Controls.HiddenField id;
        internal Galbenia.Windows.Controls.PageControl pageControl;
        internal Galbenia.Windows.Controls.TabPage setAlipayInfo;
        internal Galbenia.Windows.Controls.TextEdit AlipayCode;
        internal Galbenia.Windows.Controls.TextEdit AlipayName;
        /// <summary>
        /// isA8 is a VSpacer, a layout control, yet it is kept as a field like the editors; this
        /// method only fetches it.
        /// </summary>
        internal Galbenia.Windows.Controls.VSpacer isA8;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.TextEdit PID;
        internal Galbenia.Windows.Controls.CheckBox IfDefaultAlipay;
        internal Galbenia.Windows.Controls.TextEdit AppID;
        internal Galbenia.Windows.Controls.TextEdit PublicKey;
        /// <summary>
        /// BuildKeyButton's click goes to DoBuildKey. The radio buttons rad1024 and rad2048 both
        /// have their Change event bound to doRadChange, so a change in either one invokes the same
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.Button BuildKeyButton;
        internal Galbenia.Windows.Controls.RadioButton rad1024;
        internal Galbenia.Windows.Controls.RadioButton rad2048;
        /// <summary>
        /// PrivateKey and PublicKey share doKeyChange, so an edit in either key box runs the same
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit PrivateKey;
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        internal Galbenia.Windows.Controls.MemoEdit comment;
        internal Galbenia.Windows.Controls.TabPage setAlipayPOSInfo;
        /// <summary>
        /// aligrid is a CarpaClient.Controls.FXGrid rather than a Galbenia control; its NewRecord
        /// event goes to doNewRecord with DataGridNewRecordEventArgs.
        /// </summary>
        internal CarpaClient.Controls.FXGrid aligrid;
        internal Galbenia.Windows.Controls.Button btnOk;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.PayConfigTag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PayConfigTag");
            this.operatetype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("operatetype");
            this.allusercode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("allusercode");
            this.allfullname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("allfullname");
            this.alipaysigntype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("alipaysigntype");
            this.id = base.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.pageControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
            this.setAlipayInfo = base.GetControl<Galbenia.Windows.Controls.TabPage>("setAlipayInfo");
            this.AlipayCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("AlipayCode");
            this.AlipayName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("AlipayName");
            this.isA8 = base.GetControl<Galbenia.Windows.Controls.VSpacer>("isA8");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.PID = base.GetControl<Galbenia.Windows.Controls.TextEdit>("PID");
            this.IfDefaultAlipay = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IfDefaultAlipay");
            this.AppID = base.GetControl<Galbenia.Windows.Controls.TextEdit>("AppID");
            this.PublicKey = base.GetControl<Galbenia.Windows.Controls.TextEdit>("PublicKey");
            this.BuildKeyButton = base.GetControl<Galbenia.Windows.Controls.Button>("BuildKeyButton");
            this.rad1024 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1024");
            this.rad2048 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad2048");
            this.PrivateKey = base.GetControl<Galbenia.Windows.Controls.TextEdit>("PrivateKey");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            this.setAlipayPOSInfo = base.GetControl<Galbenia.Windows.Controls.TabPage>("setAlipayPOSInfo");
            this.aligrid = base.GetControl<CarpaClient.Controls.FXGrid>("aligrid");
            // The two columns are held in locals named fullname and fullName, which differ only in
            // case. They come from lookup strings that contain aligrid and end in 1 and 2, and
            // both columns' Change events go to doPOSChange with ColumnChangeEventArgs.
            Galbenia.Windows.Controls.XWSelectorColumn fullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍aligrid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn fullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍aligrid卍xWSelectorColumn2");
            // Here btnOk is a field, not a local as in the other forms, and its click goes to doOk
            // rather than doConfirm.
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast comes after all lookups because every subscription below dereferences a
            // field or local filled above; a mismatched Action type throws InvalidCastException at
            // this point, before any handler is attached.
            ApliyPayConfigAction action = ((ApliyPayConfigAction)(this.Action));
            // 
            // ApliyPayConfigForm
            // 
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // 
            // Subsite
            // 
            this.Subsite.SelectorLoaded += new System.EventHandler<Galbenia.Windows.Controls.SelectorLoadedEventArgs>(action.beforeStypeChange);
            // Subsite has two handlers: SelectorLoaded (above) reaches beforeStypeChange with
            // SelectorLoadedEventArgs, while Change reaches doStypeChange with plain EventArgs;
            // when each one fires is decided by the selector control.
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            // 
            // PID
            // 
            this.PID.Change += new System.EventHandler(action.doIDChange);
            // 
            // IfDefaultAlipay
            // 
            this.IfDefaultAlipay.Change += new System.EventHandler(action.doDefaultChange);
            // 
            // AppID
            // 
            this.AppID.Change += new System.EventHandler(action.doIDChange);
            // 
            // PublicKey
            // 
            this.PublicKey.Change += new System.EventHandler(action.doKeyChange);
            // 
            // BuildKeyButton
            // 
            this.BuildKeyButton.Click += new System.EventHandler(action.DoBuildKey);
            // 
            // rad1024
            // 
            this.rad1024.Change += new System.EventHandler(action.doRadChange);
            // 
            // rad2048
            // 
            this.rad2048.Change += new System.EventHandler(action.doRadChange);
            // 
            // PrivateKey
            // 
            this.PrivateKey.Change += new System.EventHandler(action.doKeyChange);
            // 
            // Atype
            // 
            this.Atype.Change += new System.EventHandler(action.doAtypeChange);
            // 
            // aligrid
            // 
            this.aligrid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            // 
            // fullname
            // 
            fullname.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPOSChange);
            // 
            // fullName
            // 
            fullName.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPOSChange);
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
