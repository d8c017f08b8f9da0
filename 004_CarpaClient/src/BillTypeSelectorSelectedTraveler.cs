using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// The bill-type picker's choice (Common/BillConfig.gaml): the page leaves the chosen bill
    /// types in its PageParams, "billType" their codes and "billName" their names, each a comma
    /// list; the selector edit takes the codes as its value and shows the names.
    /// </summary>
    public class BillTypeSelectorSelectedTraveler
    {
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            SelectorEdit edit = e.Edit;
            IHashObject picked = e.Form.PageParams;
            edit.Text = Convert.ToString(picked["billName"]);
            edit.Value = picked["billType"];
        }
    }
}
