using System;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// 基本信息选择器（树形单选页 SearchOneTreeSingle.gaml）的初始化，参数同
    /// SearchOneTreeSingleBillDataSelectorInitHclearTraveler，只是不给选择页 hclear
    /// </summary>
    public class SearchOneTreeSingleBillDataSelectorInitTraveler : SearchOneTreeSingleBillDataSelectorInitHclearTraveler
    {
        public SearchOneTreeSingleBillDataSelectorInitTraveler(string btypelx, string durl, string dbilltypeflag)
            : base(btypelx, durl, string.Empty, dbilltypeflag)
        {
        }

        public new void doBillDataSelectorInit(object sender, EventArgs e)
        {
            base.doBillDataSelectorInit(sender, e);
            ((SelectorEdit)sender).SelectorPageParams.Remove("hclear");
        }
    }
}
