using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// 基本信息选择器选中后：选择页返回的 typeid 作选择器的值，fullname 作显示
    /// </summary>
    public class BillDataSelectorSelectedTraveler
    {
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject data = e.Form.SaveData();
            SelectorEdit selector = (SelectorEdit)sender;
            selector.Form.DataController.SetValue(selector.DisplayField, data["fullname"].ToString());
            selector.Text = data["fullname"].ToString();
            selector.Value = data["typeid"].ToString();
        }
    }
}
