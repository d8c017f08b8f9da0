/*
 * Looks up eight MemoEdit controls by layout name and keeps them in internal fields; no events are
 * subscribed.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class QueyConditionsForm : global::Galbenia.Windows.Controls.Form
    {
        internal MemoEdit stype;

        internal MemoEdit ptype;

        internal MemoEdit btype;

        internal MemoEdit dealbtype;

        internal MemoEdit etype;

        internal MemoEdit ktype;

        internal MemoEdit atype;

        internal MemoEdit dtype;

        protected override void InitializeAction()
        {
            this.stype = GetControl<MemoEdit>("stype");
            this.ptype = GetControl<MemoEdit>("ptype");
            this.btype = GetControl<MemoEdit>("btype");
            this.dealbtype = GetControl<MemoEdit>("dealbtype");
            this.etype = GetControl<MemoEdit>("etype");
            this.ktype = GetControl<MemoEdit>("ktype");
            this.atype = GetControl<MemoEdit>("atype");
            this.dtype = GetControl<MemoEdit>("dtype");
            // The cast throws here if the form's Action is not a QueyConditionsAction.
            QueyConditionsAction action =
                (QueyConditionsAction)Action;

        }
    }
} 
