/*
 * Wires a batch price edit form to a PriceTrackBatchEditAction. onloaded runs on Loaded, a change
 * in the PriceType drop-down calls onChangePriceType, and the confirm button calls doConfirm.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.PriceInfo
{
    public class PriceTrackBatchEditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit PriceType;
        internal Galbenia.Windows.Controls.DropDownEdit r1;
        internal Galbenia.Windows.Controls.DropDownEdit l1;
        /// <summary>
        /// r1, l1, y1 and Rule get no handler, so PriceType is the only input that reports changes
        /// to the action.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit y1;
        internal Galbenia.Windows.Controls.DropDownEdit Rule;
        internal Galbenia.Windows.Controls.Label labpricetrack;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.r1 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("r1");
            this.l1 = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("l1");
            this.y1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("y1");
            this.Rule = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Rule");
            this.labpricetrack = base.GetControl<Galbenia.Windows.Controls.Label>("labpricetrack");
            Galbenia.Windows.Controls.Button btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            PriceTrackBatchEditAction _action = ((PriceTrackBatchEditAction)(this.Action));

            // The handler names here start with "on" rather than "do", but they are ordinary
            // methods of the action, subscribed the same way as elsewhere.
            this.Loaded += _action.onloaded;
            this.PriceType.Change += _action.onChangePriceType;
            btnConfirm.Click += _action.doConfirm;
        }
    }
}
