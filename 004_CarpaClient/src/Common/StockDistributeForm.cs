/*
 * Links a stock distribution form to StockDistributeAction. The form's Loading and a query button
 * are wired, and both selector edits report changes to separate handlers. Controls are looked up
 * by name and kept in internal fields, except the query button, which is only needed for wiring.
 */
namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;
    
    public class StockDistributeForm : Form
    {
        internal Label pusercode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit ptypeFullName;
        internal XWGrid grid;
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.pusercode = base.GetControl<Label>("pusercode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.ptypeFullName = base.GetControl<XWSelectorEdit>("ptypeFullName");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            StockDistributeAction action = ((StockDistributeAction)(this.Action));
            base.Loading += action.DoFormLoading;
            // Subsite and ptypeFullName each get their own Change handler, doStypeChange and
            // doChangeValue.
            this.Subsite.Change += action.doStypeChange;
            this.ptypeFullName.Change += action.doChangeValue;
            __button1.Click += action.doQuery;
        }
    }
}
