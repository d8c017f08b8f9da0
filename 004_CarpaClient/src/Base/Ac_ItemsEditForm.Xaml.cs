/*
 * Reads hidden fields for nid, edittype, typename, version and parid, along with the code and name
 * editors, a grid with a selector column, a comment memo and an OK button. It then hooks the load,
 * cell-edit, selector-change and OK events to the Ac_ItemsEditAction. The hidden fields, text
 * editors, panel and memo get no handlers and are only stored as internal fields.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class Ac_ItemsEditForm : Form
    {
        protected override void InitializeAction()
        {
            this.nid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("nid");
            this.edittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("edittype");
            this.typename = base.GetControl<Galbenia.Windows.Controls.HiddenField>("typename");
            this.version = base.GetControl<Galbenia.Windows.Controls.HiddenField>("version");
            this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.usercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            this.fullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            this.hpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpanel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The selector column inside the grid is fetched by its composite name and kept as a
            // local, so its Change subscription is the only link to it after this method.
            Galbenia.Windows.Controls.XWSelectorColumn gridSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            this.comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            Ac_ItemsEditAction _action_local = (Ac_ItemsEditAction)this.Action;
            this.Loaded += _action_local.doLoaded;
            // CellBeginEdit is routed to doCellEdit, so that handler runs each time the grid
            // raises the event for a cell starting an edit.
            this.grid.CellBeginEdit += _action_local.doCellEdit;
            gridSelectorColumn1.Change += _action_local.StypeChange;
            // btnOk is both stored and wired, unlike the hidden fields and editors, which are only
            // stored.
            this.btnOk.Click += _action_local.doOk;
        }
        
        internal Galbenia.Windows.Controls.HiddenField nid;
        
        internal Galbenia.Windows.Controls.HiddenField edittype;
        
        internal Galbenia.Windows.Controls.HiddenField typename;
        
        internal Galbenia.Windows.Controls.HiddenField version;
        
        internal Galbenia.Windows.Controls.HiddenField parid;
        
        internal Galbenia.Windows.Controls.TextEdit usercode;
        
        internal Galbenia.Windows.Controls.TextEdit fullname;
        
        internal Galbenia.Windows.Controls.HPanel hpanel;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.MemoEdit comment;
        
        internal Galbenia.Windows.Controls.Button btnOk;
    }
}
