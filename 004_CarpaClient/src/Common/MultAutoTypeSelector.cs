/*
 * Picker that opens ~/QP/Base/MultAutoTypeSelector.gaml with base info type "1". A selection
 * returns null and writes nothing to the owning edit. Pressing Enter only cancels the event, so
 * the typed text is never looked up.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Controls;

using CarpaClient.Utils;
namespace CarpaClient.Common
{
    public class MultAutoTypeSelector : BaseTypeSelector
    {
        public delegate void Selected(MultAutoTypeSelector sender, IList data);

        public event Selected OnSelected;

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {

            return null;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            e.Cancel = true;
        }

        public override string RequirePageName()
        {
            return "~/QP/Base/MultAutoTypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "1";
        }
    }
}
