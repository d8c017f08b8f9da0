/*
 * Connects one selector edit and a confirm button to VipCzCxInputAction: the selector's button
 * click runs doBillDataSelectorInitV, choosing an entry runs doBillDataSelectorSelectedV, and
 * __button1 runs doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip
{
    /// <summary>
    /// VIP储值余额查询
    /// </summary>
    public class VipCzCxInputForm : Form
    {
        internal Galbenia.Windows.Controls.SelectorEdit vktypeFullName;

        protected override void InitializeAction()
        {
            vktypeFullName = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("vktypeFullName");
            Galbenia.Windows.Controls.Button confirmButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            VipCzCxInputAction action = (VipCzCxInputAction)base.Action;
            // Both selector handlers are attached to the same edit, one for its button and one for
            // a selection.
            vktypeFullName.ButtonClick += action.doBillDataSelectorInitV;
            vktypeFullName.SelectorSelected += action.doBillDataSelectorSelectedV;
            confirmButton.Click += action.doConfirm;
        }
    }
}
