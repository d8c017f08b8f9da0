/*
 * Picker that opens DtypeSelector.gaml with base info type "11". After the base selection
 * handling, when the owning form's bill type is "78", it copies the header's dtypeid and dfullname
 * into every row of the grid named "Grid". The base result is returned unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    public class DTypeSelector : BaseTypeSelector
    {
        public override IHashObject RequireData()
        {
            return (action as DtypeSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Common/DtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "11";
        }

        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            var r = base.DoSelectorSelected(e);
            // Without a form there is no header to read, so the base result is returned as it is.
            if (OwningEdit.Form == null)
            {
                return r;
            }
            // The header is read only after the base handling has run.
            IHashObject mainRecord = OwningEdit.Form.SaveData(true);
            if (mainRecord.GetValue("billtype", string.Empty) == "78")
            {
                // 当修改表头的部门时，同步表体的部门
                XWGrid grd = OwningEdit.Form.FindControl<XWGrid>("Grid");
                IList data = grd.SaveData();
                foreach (IHashObject h in data)
                {
                    h["dtypeid"] = mainRecord.GetValue("dtypeid", string.Empty);
                    h["dfullname"] = mainRecord.GetValue("dfullname", string.Empty);
                    // Each row is written back at the index held in its own __rowIndex field.
                    grd.ModifyRowData(h.GetValue<int>("__rowIndex"), h, true);
                }
            }
            return r;
        }
    }
}
