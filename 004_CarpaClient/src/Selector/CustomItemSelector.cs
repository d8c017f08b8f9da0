/*
 * Selector that opens the search page for contact units and individuals and copies the picked row
 * onto the owning form. A button click only sets the page path from RequirePageName. On selection,
 * the row is read from the page's SearchCustomItemAction. Its name becomes the display text and
 * its id the edit value. The id, source and reference id list go into three hidden fields that the
 * owning form must contain.
 */
using System;
using Carpa.Collections;
using System.Windows;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 按类型查询往来单位和往来个人的选择器
    /// </summary>
    public abstract class CustomItemSelector : XWSelector
    {
        protected PageAction action = null;

        public abstract IHashObject RequireData();

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            IHashObject ht = XWSelectorEdit.ParseParams(edit.Params);
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// 需要加载的选择器的url
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Base/SearchCustomItem.gaml";
        }


        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The row comes from the action's selectRow, not from the saved form data. The page's
            // action must be a SearchCustomItemAction, or the cast yields null and the lookup
            // throws.
            base.DoSelectorSelected(e);
            IHashObject form_data = e.Form.SaveData();

            IHashObject dic = ((e.Form.Action as SearchCustomItemAction).selectRow);
            XWSelectorEdit edit = OwningEdit;
            e.Form.DataController.SetValue(edit.DisplayField, dic["name"].ToString());
            edit.Value = dic.GetValue<String>("id", "");
            //隐藏域赋值 
            HiddenField itemid = edit.Form.FindControl<HiddenField>("hidCustomItemId");
            itemid.Value = dic["id"].ToString();

            HiddenField datafrom = edit.Form.FindControl<HiddenField>("hidCustomItemFrom");
            datafrom.Value = dic["datafrom"].ToString();

            HiddenField referenceidlist = edit.Form.FindControl<HiddenField>("hidCustomItemReferenceIdList");
            // A missing reference list clears the hidden field, so a list left from an earlier
            // pick does not carry over.
            if (dic["referenceidlist"] != null)
            {
                referenceidlist.Value = dic["referenceidlist"].ToString();
            }
            else
            {
                referenceidlist.Value = string.Empty;
            }

            edit.Text = dic["name"].ToString();
            return form_data;
        }

    }


    /// <summary>
    /// Concrete selector that only forwards to the base behaviour and returns null from
    /// RequireData.
    /// </summary>
    public class CustomItemTypeSelector : CustomItemSelector
    {
        protected override void DoButtonClick()
        {
            base.DoButtonClick();


        }


        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {

            return base.DoSelectorSelected(e);


        }

        #region implemented abstract members of CustomItemSelector

        public override IHashObject RequireData()
        {
            return null;
        }

        #endregion
    }

}
