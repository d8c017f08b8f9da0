using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks the two assistant accounting categories of a combination on Base/AssistantMSelector.gaml
    /// (App's maacategory; AssistantAccountingCategorySelector picks one): the page returns them as
    /// typeid =&gt; fullname, the edit takes the typeids and shows the names, "," between.
    /// </summary>
    public class AssistantMSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/AssistantMSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AssistantMSelectorAction)action).returnRowData;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, object> item in data)
            {
                ids.Add(item.Key);
                names.Add(System.Convert.ToString(item.Value));
            }
            SetSelectorEdit(OwningEdit, string.Join(",", ids.ToArray()), string.Join(",", names.ToArray()));
            return data;
        }
    }
}
