using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks several accounts of the form's branch on Base/AcTypeSelector.gaml (App's rmactype; the
    /// page ticks them, isshowselect): the page returns them as typeid =&gt; fullname, the edit takes
    /// the typeids and shows the names, "," between, as the report's condition reads them.
    /// </summary>
    public class AcTypeMSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/AcTypeSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AcTypeSelectorAction)action).RetrunSelect;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            Params["stypeid"] = OwningEdit.Form.SaveData().GetValue<string>("stypeid", string.Empty);
            Params["isshowselect"] = true;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null || data.Count == 0) return null;
            List<string> ids = new List<string>();
            List<string> names = new List<string>();
            foreach (KeyValuePair<string, object> item in data)
            {
                ids.Add(item.Key);
                names.Add(Convert.ToString(item.Value));
            }
            SetSelectorEdit(OwningEdit, string.Join(",", ids.ToArray()), string.Join(",", names.ToArray()));
            return data;
        }
    }

    /// <summary>
    /// Picks one account from the list (App's rsactype), as AcTypeMSelector picks several; a class
    /// of accounts cannot be picked (isnodeselect).
    /// </summary>
    public class AcTypeSSelector : AcTypeMSelector
    {
        protected override void SetOtherRequestParams(IHashObject Params)
        {
            base.SetOtherRequestParams(Params);
            Params["isshowselect"] = false;
            Params["isnodeselect"] = true;
        }
    }

    /// <summary>
    /// Picks one account or class of accounts from the tree (App's rtactype), as AcTypeMSelector
    /// picks several.
    /// </summary>
    public class AcTypeTSelector : AcTypeMSelector
    {
        protected override void SetOtherRequestParams(IHashObject Params)
        {
            base.SetOtherRequestParams(Params);
            Params["isshowselect"] = false;
        }
    }
}
