/*
 * Lets a grid cell pick an SMS template in two ways. Clicking the button opens a search page that
 * gets a copy of the grid form's page parameters. Pressing Enter with text in the editor looks the
 * template up directly through the owning form's SearchSmsTemplateAction service, using the typed
 * text and the "smsbilltype" page parameter. When the user picks a template from the opened page,
 * the data held by that page's SearchSmsTemplateInfoAction is written into the grid's selected
 * row.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
namespace CarpaClient.Selector
{
    public class SMSSearchTemplateSelector : XWSelector
    {
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = this.OwningEdit;
            IHashObject pageParams = this.OwningGrid.Form.PageParams;
            // The selector page gets a newly created HashObject filled from the form's PageParams,
            // rather than the form's own PageParams instance.
            edit.SelectorPageParams = new HashObject();
            pageParams.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }

        /// <summary>
        /// Virtual so that a subclass can open a different search page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Service/SearchSmsTemplateInfo.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            SelectorEdit edit = this.OwningEdit;
            var pa = this.OwningGrid.Form.PageParams;
            // Empty text skips the lookup and leaves e.Cancel as it was.
            if (edit.Text != "")
            {
                string txt = edit.Text;
                // The cast assumes the form's Action is a SearchSmsTemplateAction; any other
                // action makes the `as` yield null, and the call then throws.
                var obj = (this.OwningEdit.Form.Action as CarpaClient.Service.SearchSmsTemplateAction).Service.GetSMSTemplateByUsercodeORFullname(txt, pa.GetValue<string>("smsbilltype"));
                if (obj != null)
                {
                    this.OwningGrid.ModifySelectedRowData(obj);
                    // Cancel is set true when a template matched, and false when the lookup
                    // returns null.
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            var map = e.Form.SaveData();
            var obj = (e.Form.Action as CarpaClient.Service.SearchSmsTemplateInfoAction).data;
            XWSelectorEdit edit = this.OwningEdit;
            var row = this.OwningGrid.SelectedRowData;
            if (row != null)
            {
                // With a row selected, the template's fields are copied onto the existing row
                // object, and that object is then pushed back to the grid.
                obj.CopyTo(row);
                this.OwningGrid.ModifySelectedRowData(row);
            }
            else
                this.OwningGrid.ModifySelectedRowData(obj);
            // The caller receives the selector form's SaveData map, not the template data copied
            // into the row.
            return map;
        }
    }
}
