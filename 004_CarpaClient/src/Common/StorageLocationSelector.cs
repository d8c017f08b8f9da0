using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks an asset's storage location on Common/AssetStorageLocationSelector.gaml; as the other
    /// asset pickers, the page gets the typed text as "search" and the edit's Tag as "type", and
    /// the edit takes the row's id and shows its name.
    /// </summary>
    public class StorageLocationSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/AssetStorageLocationSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AssetStorageLocationSelectorAction)action).ReturnData;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            XWSelectorEdit edit = OwningEdit;
            Params["type"] = edit.Tag != null && edit.Tag.ToString() != "" ? edit.Tag : "";
            Params["search"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : string.Empty;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["id"], Convert.ToString(data["fullname"]));
            return data;
        }
    }

    /// <summary>
    /// Picks an asset's working condition on Common/WorkingConditionSelector.gaml, as
    /// StorageLocationSelector does.
    /// </summary>
    public class WorkingConditionSelector : StorageLocationSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/WorkingConditionSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((WorkingConditionSelectorAction)action).ReturnData;
        }
    }
}
