/*
 * Selector for material BOM types. It opens the BmTypeSelector page, takes the tree node returned
 * by that page's action, and writes the node's bmtypeid and text into the owning edit and the
 * form's data controller.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using System;
using CarpaClient.Selector;

namespace CarpaClient.Tc
{
    /// <summary>
    /// 物料BOM单，选择器。
    /// </summary>
    [Browsable(false)]
    public class BomSelector : XWSelector
    {
        #region Initialize

        protected override void Initialize()
        {
            base.Initialize();
            DefaultSelectorPage = "_hh/Tc/BmTypeSelector.gaml";
        }

        #endregion

        #region DoSelectorSelected

        /// <summary>
        /// 响应选择事件。
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            // The page's action is cast to BmTypeSelectorAction. A null node means nothing was
            // chosen, and the edit is left alone.
            var node = (action as BmTypeSelectorAction).ReturnNodeData;
            //基础资料类型树没有返回值
            if (node == null)
            {
                return null;
            }
            var dataString = (node.Data as IHashObject).GetValue<string>("bmtypeid");
            var textString = node.Text;

            SetSelectorEdit(OwningEdit, dataString , textString);

            // Null is returned in every case, because the edit is updated directly.
            return null;
        }
        #endregion

        public void SetSelectorEdit(SelectorEdit edit, object value, string text)
        {
            if (edit == null)
                return;

            // Values are compared as strings through Convert.ToString, so null and an empty value
            // count as equal, and an unchanged choice writes nothing.
            if (Convert.ToString(edit.Value) == Convert.ToString(value))
                return;

            edit.Value = value;

            edit.Text = text;
            // The bound data fields are updated only when the edit names them.
            if (edit.DisplayField != null)
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            if (edit.DataField != null)
                edit.Form.DataController.SetValue(edit.DataField, value);
        }
    }
}
