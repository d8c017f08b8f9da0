using System;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// 基本信息选择器（树形单选页 SearchOneTreeSingle.gaml）的初始化：按选择器的显示字段定资料类型，
    /// 回车时的输入作过滤条件，hclear 定选择页的清除按钮
    /// </summary>
    public class SearchOneTreeSingleBillDataSelectorInitHclearTraveler
    {
        private static readonly string[] flags = { "p", "b", "j", "g", "e", "k", "d", "fy", "fyb", "a", "gdzc", "sr", "srb", "area" };
        private string strflag = "B";
        private string btypelx = "3";
        private string durl = string.Empty;
        private string hclear = "1";
        private string filterstr = string.Empty;
        private string dbilltypeflag = "0";

        public SearchOneTreeSingleBillDataSelectorInitHclearTraveler(string btypelx, string durl, string hclear, string dbilltypeflag)
        {
            if (!string.IsNullOrEmpty(btypelx)) this.btypelx = btypelx;
            if (!string.IsNullOrEmpty(durl)) this.durl = durl;
            if (!string.IsNullOrEmpty(hclear)) this.hclear = hclear;
            if (!string.IsNullOrEmpty(dbilltypeflag)) this.dbilltypeflag = dbilltypeflag;
        }

        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            SelectorEdit selector = (SelectorEdit)sender;
            if (selector.IsEnterPressed && selector.IsTextChanged) filterstr = selector.Text;
            string field = selector.DisplayField ?? string.Empty;
            // pfullname -> P, fybfullname -> FYB ...; any other field keeps the last type
            if (field.EndsWith("fullname") && Array.IndexOf(flags, field.Substring(0, field.Length - 8)) >= 0)
                strflag = field.Substring(0, field.Length - 8).ToUpper();
            selector.SelectorPageParams["strflag"] = strflag;
            selector.SelectorPageParams["btypelx"] = btypelx;
            selector.SelectorPageParams["durl"] = durl;
            selector.SelectorPageParams["filterstr"] = filterstr;
            selector.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
            selector.SelectorPageParams["hclear"] = hclear;
            selector.SelectorPage = "~/Common/SearchOneTreeSingle.gaml";
        }
    }
}
