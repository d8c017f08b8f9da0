/*
 * Selector for entries of a self-defined data type, identified by the owning edit's Tag as the
 * type id. Pressing Enter searches through the page action's service and fills the edit from the
 * first match without opening a page. A button click opens the search page with an empty filter
 * and a multi-select flag. On selection, fullname and _id from the page action's ReturnValue fill
 * both forms and the edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using System.Windows;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Selector
{
    public class SelectSelfDataTypeData : XWSelector
    {
        private void InitData()
        {
            XWSelectorEdit edit = OwningEdit;
            edit.SelectorPageParams["datatypeid"] = edit.Tag;
            edit.SelectorPageParams["filter"] = edit.Text;
            edit.SelectorPageParams["isMultiple"] = OwningEdit.Params;
            edit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Base/SearchSelfDataTypeData.gaml";
        }


        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // The action is created only to reach its Service. Tag and Text must be non-null
            // because ToString is called on both.
            CarpaClient.Base.SearchSelfDataTypeDataAction action = ObjectFactory.Create<CarpaClient.Base.SearchSelfDataTypeDataAction>(typeof(CarpaClient.Base.SearchSelfDataTypeDataAction));
            IList result = action.Service.SearchData(OwningEdit.Tag.ToString(), OwningEdit.Text.ToString());
            // With no matches the event is left uncancelled, so the default Enter handling
            // continues. With one or more matches only the first row's fullname and _id are used.
            if (result.Count != 0)
            {
                e.Cancel = true;
                string fullname = (result[0] as System.Collections.Generic.IDictionary<string, object>)["fullname"].ToString();
                OwningEdit.Value = (result[0] as System.Collections.Generic.IDictionary<string, object>)["_id"].ToString();
                OwningEdit.Text = fullname;
            }
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            edit.SelectorPageParams["datatypeid"] = edit.Tag;
            edit.SelectorPageParams["filter"] = "";
            // Multi-select is true only when the whole Params string equals this literal exactly,
            // spacing included; any other value sends false.
            edit.SelectorPageParams["ismultiple"] = "isMultiple =1".Equals(OwningEdit.Params);
            edit.SelectorPage = RequirePageName();
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject form_data = e.Form.SaveData();
            // The picked record comes from the action's ReturnValue, and a null fullname or _id
            // would throw at ToString.
            IHashObject rtn = (e.Form.Action as SearchSelfDataTypeDataAction).ReturnValue;
            XWSelectorEdit edit = OwningEdit;
            // Display and data fields are written to the search page's form, while the edit itself
            // receives the same value and text.
            e.Form.DataController.SetValue(edit.DisplayField, rtn["fullname"].ToString());
            e.Form.DataController.SetValue(edit.DataField, rtn["_id"].ToString());
            edit.Value = rtn.GetValue<String>("_id", "");
            edit.Text = rtn["fullname"].ToString();
            return form_data;
        }
    }
}
