/*
 * Hooks a form with many filter controls up to a UGoodsCountForDetailAction. InitializeAction
 * stores four hidden fields, two dates, fourteen selector edits, a radio-button list and a
 * DressGrid in internal fields, and keeps two buttons in locals. It then subscribes three
 * handlers: the first button to doStat, the second button to ShowPic, and the display-mode list's
 * Change event to DoChangeDisplayMode. None of the filter controls gets a handler here.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.SaleSystem
{
    public class UGoodsCountForDetailForm : Form
    {

        /// <summary>
        /// otypeParentId1 to otypeParentId4 are HiddenField controls. None of the four is
        /// subscribed to anything in this method, so other code can reach them only through these
        /// internal fields.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Dtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWSelectorEdit sCtype;
        internal XWSelectorEdit sWtype;
        /// <summary>
        /// sOtype1 to sOtype4 are stored like the other selectors, with no events wired to them.
        /// </summary>
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal RadioButtonList rblDisplayMode;
        internal DressGrid grid;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.otypeParentId1  = this.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2  = this.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3  = this.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4  = this.GetControl<HiddenField>("otypeParentId4");
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sPtype  = this.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype  = this.GetControl<XWSelectorEdit>("sBtype");
            this.Branch  = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype  = this.GetControl<XWSelectorEdit>("sKtype");
            this.Employee  = this.GetControl<XWSelectorEdit>("Employee");
            this.Dtype  = this.GetControl<XWSelectorEdit>("Dtype");
            this.sOParenttype  = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype  = this.GetControl<XWSelectorEdit>("sOChildtype");
            this.sCtype  = this.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype  = this.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1  = this.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2  = this.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3  = this.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4  = this.GetControl<XWSelectorEdit>("sOtype4");
            // Unlike the other controls, the two buttons are not stored in fields, so nothing
            // outside this method can reach them through the form.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.rblDisplayMode  = this.GetControl<RadioButtonList>("rblDisplayMode");
            this.grid  = this.GetControl<DressGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Button>("__button2");
            // An Action of any type other than UGoodsCountForDetailAction makes this cast throw
            // InvalidCastException before any handler is attached.
            UGoodsCountForDetailAction action = (UGoodsCountForDetailAction) this.Action;
button1.Click += new System.EventHandler(action.doStat);
// Changing the radio-button selection calls DoChangeDisplayMode directly on Change, with no click
// on button1 needed.
this.rblDisplayMode.Change += new System.EventHandler(action.DoChangeDisplayMode);
// The second button is fetched after the grid. The lookups only need to come before this wiring,
// since each subscription uses the object already fetched.
button2.Click += new System.EventHandler(action.ShowPic);
        }

    }
}
