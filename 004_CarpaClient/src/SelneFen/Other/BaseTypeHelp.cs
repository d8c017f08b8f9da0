/*
 * Lets users rename a field's caption by clicking its label: each TextEditBase directly in the
 * form's Controls that allows caption changes gets a label-click handler, which opens a modal edit
 * action and, on OK, writes the new label and hint back to that field.
 */
using CarpaClient.Other;
using System;
using Galbenia.Windows.Controls;

namespace SelneFen.Other
{
    public class BaseTypeHelp
    {

        public static void RegisterLableClick(Form form)
        {
            foreach (var item in form.Controls)
            {
                if (item is TextEditBase)
                {
                    TextEditBase field = (TextEditBase)item;
                    if (field.CanModifyCaption)
                    {
                        field.LabelClick += new EventHandler(ItembaseLabelClick);
                    }
                }
            }
        }
        public static void ItembaseLabelClick(object sender, EventArgs e)
        {
            TextEditBase itembase = (TextEditBase)sender;

            BaseTypeModifyAction action = new BaseTypeModifyAction();
            // A blank caption is allowed only for PropertyStandard fields.
            action.AAllowBlank = itembase.FieldsList == FieldsList.PropertyStandard ? true : false;
            // The existing hint, when set, is shown instead of the label.
            action.TextLable = string.IsNullOrEmpty(itembase.HHHint) ? itembase.Label.Trim() : itembase.HHHint.Trim();
            action.fieldsList = itembase.FieldsList;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                string fieldCaption;
                // GetCaption returns the new label and passes back the hint through its out
                // parameter.
                itembase.Label = BaseFieldCaptionHelper.GetCaption(action.TextLable, itembase, out fieldCaption);
                itembase.HHHint = fieldCaption;
            };
        }
    }
}
