/*
 * Stores the qty number editor in a field and sends clicks on the button named "__button1" to
 * WxPtypeStartEditAction.doOk. The explicit cast requires the form's Action to be exactly that
 * action type.
 */
using CarpaClient.Repair;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;

namespace SelneFen.Repair
{
    /// <summary>
    ///    WxPtypeStartEditForm View类 <br />
    /// </summary>
    public class WxPtypeStartEditForm : Form
    {
        internal NumberEdit qty;

        protected override void InitializeAction()
        {
            qty = GetControl<NumberEdit>("qty");
            Button okButton = GetControl<Button>("__button1");
            WxPtypeStartEditAction action = (WxPtypeStartEditAction)Action;
            okButton.Click += action.doOk;
        }
    }
}
