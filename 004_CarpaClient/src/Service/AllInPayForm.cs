/*
 * Binds five hidden fields, a page control with two tab pages, text and selector edits, a memo,
 * the aligrid grid and an OK button. It then connects handlers on the AllInPayAction to the
 * Subsite selector's load and change events, the Atype selector's change event, both selector
 * columns of aligrid, and the OK click. Both grid columns share doPOSChange, so that handler
 * receives changes from either column.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    public class AllInPayForm : Form
    {
        /// <summary>
        /// These five HiddenField controls get no handlers here. They are stored in internal fields
        /// so other code can read or set them.
        /// </summary>
        internal HiddenField id;

        internal HiddenField operatetype;

        internal HiddenField allusercode;

        internal HiddenField allfullname;

        internal HiddenField PayConfigTag;

        internal PageControl pageControl;

        internal TabPage setAllInPayInfo;

        internal TextEdit AllInPayCode;

        internal TextEdit AllInPayName;

        internal XWSelectorEdit Subsite;

        internal TextEdit PID;

        internal TextEdit AppID;

        internal TextEdit KeyWord;

        internal XWSelectorEdit Atype;

        internal MemoEdit comment;

        internal TabPage setPOSInfo;

        internal FXGrid aligrid;

        internal Button btnOk;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.id = base.GetControl<HiddenField>("id");
            this.operatetype = base.GetControl<HiddenField>("operatetype");
            this.allusercode = base.GetControl<HiddenField>("allusercode");
            this.allfullname = base.GetControl<HiddenField>("allfullname");
            this.PayConfigTag = base.GetControl<HiddenField>("PayConfigTag");
            this.pageControl = base.GetControl<PageControl>("pageControl");
            this.setAllInPayInfo = base.GetControl<TabPage>("setAllInPayInfo");
            this.AllInPayCode = base.GetControl<TextEdit>("AllInPayCode");
            this.AllInPayName = base.GetControl<TextEdit>("AllInPayName");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.PID = base.GetControl<TextEdit>("PID");
            this.AppID = base.GetControl<TextEdit>("AppID");
            this.KeyWord = base.GetControl<TextEdit>("KeyWord");
            this.Atype = base.GetControl<XWSelectorEdit>("Atype");
            this.comment = base.GetControl<MemoEdit>("comment");
            this.setPOSInfo = base.GetControl<TabPage>("setPOSInfo");
            this.aligrid = base.GetControl<FXGrid>("aligrid");
            // The two selector columns of aligrid are taken by their own names, not through the
            // grid. They are kept only in locals, which are used just to attach doPOSChange.
            XWSelectorColumn xWSelectorColumn__卍aligrid卍xWSelectorColumn = base.GetControl<XWSelectorColumn>("__卍aligrid卍xWSelectorColumn1");
            XWSelectorColumn xWSelectorColumn__卍aligrid卍xWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍aligrid卍xWSelectorColumn2");
            this.btnOk = base.GetControl<Button>("btnOk");
            AllInPayAction action = (AllInPayAction)base.Action;
            // The Subsite selector has two handlers: SelectorLoaded goes to beforeStypeChange and
            // Change goes to doStypeChange. Which fires first depends on when the control raises
            // each event, not on the order of these lines.
            this.Subsite.SelectorLoaded += new EventHandler<SelectorLoadedEventArgs>(action.beforeStypeChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Atype.Change += new EventHandler(action.doAtypeChange);
            xWSelectorColumn__卍aligrid卍xWSelectorColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doPOSChange);
            xWSelectorColumn__卍aligrid卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doPOSChange);
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
