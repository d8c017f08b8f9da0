/*
 * Binds a settings form for a custom field and sends three dropdown changes, one focus loss and
 * the save click to a DoCustomBaseTypeAction. Each dropdown has its own handler. The editXs box is
 * handled when it loses focus rather than on each change. The HPanel fields wrap the inputs and
 * get no handler here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using GraspControls;

namespace CarpaClient.Custom
{
    public class DoCustomBaseTypeForm  : Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit DrpSetCustom;
        internal Galbenia.Windows.Controls.HPanel numberDrp;
        /// <summary>
        /// DrpNumerType and DrpNumberType differ by one letter but are separate controls with
        /// separate handlers, DoDrpChange and DoDrpNumberTypeChange, so a change must go to the
        /// right one.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit DrpNumerType;
        internal Galbenia.Windows.Controls.HPanel NumerType;
        internal Galbenia.Windows.Controls.DropDownEdit DrpNumberType;
        internal Galbenia.Windows.Controls.HPanel LengthPanel;
        /// <summary>
        /// editLength gets no handler in this method, and neither does CkMust.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit editLength;
        internal Galbenia.Windows.Controls.HPanel XsPanel;
        internal Galbenia.Windows.Controls.NumberEdit editXs;
        internal Galbenia.Windows.Controls.HPanel mustP;
        internal Galbenia.Windows.Controls.CheckBox CkMust;
        internal GraspControls.GraspButton btnSave;

        #region InitializeAction
        protected override void InitializeAction()
        {
            DrpSetCustom = GetControl<Galbenia.Windows.Controls.DropDownEdit>("DrpSetCustom");
            numberDrp = GetControl<Galbenia.Windows.Controls.HPanel>("numberDrp");
            DrpNumerType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("DrpNumerType");
            NumerType = GetControl<Galbenia.Windows.Controls.HPanel>("NumerType");
            DrpNumberType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("DrpNumberType");
            LengthPanel = GetControl<Galbenia.Windows.Controls.HPanel>("LengthPanel");
            editLength = GetControl<Galbenia.Windows.Controls.NumberEdit>("editLength");
            XsPanel = GetControl<Galbenia.Windows.Controls.HPanel>("XsPanel");
            editXs = GetControl<Galbenia.Windows.Controls.NumberEdit>("editXs");
            mustP = GetControl<Galbenia.Windows.Controls.HPanel>("mustP");
            CkMust = GetControl<Galbenia.Windows.Controls.CheckBox>("CkMust");
            btnSave = GetControl<GraspControls.GraspButton>("btnSave");

            var action = (DoCustomBaseTypeAction)(this.Action);
            this.DrpSetCustom.Change += action.DoCkChange;
            this.DrpNumerType.Change += action.DoDrpChange;
            this.DrpNumberType.Change += action.DoDrpNumberTypeChange;
            // editXs is handled on LostFocus, so its handler runs when focus leaves the box, not
            // while a value is being typed.
            this.editXs.LostFocus += action.DoEditXsLostFocus;
            this.btnSave.Click += action.DoSave;
        }
        #endregion
    }
}
