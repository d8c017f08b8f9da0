/*
 * Handles a pick from the all-branch selector page: when a row is chosen, it reads the type id and
 * full name from the page's AllStypeSelectorAction and hands both, with the owning edit, to the
 * bill page in Pack.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Vch;
namespace CarpaClient.Common
{
    public class AllSTypeSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            XWSelectorEdit sender = this.OwningEdit;
            this.action = ((SelectorEventArgs)e).Form.Action;
            String typeid = (this.action as AllStypeSelectorAction).ReturnTypeid;
            String fullname = (this.action as AllStypeSelectorAction).ReturnFullname;
            // Pack must be set before any pick, because the result goes out through
            // Pack.SetSelectorEdit and the method itself returns null.
            Pack.SetSelectorEdit(sender, typeid, fullname);

            return null;
        }

        public override string RequirePageName()
        {
            return "~/Common/AllStypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "0";
        }
    }
}
