// Stands in for the bill import/export control: the ActiveX control of the browser page that
// imported bills from and exported them to files. It is a host component that no machine here has
// (no browser hosts the client): it moves no bill and tells the user that the control is absent.
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// The bill import/export tool.
    /// </summary>
    public static class ExpBillOcx
    {
        /// <summary>Starts the tool: "Imp" imports bills, "Exp" exports them; with no control, the user is told so.</summary>
        public static void RunImpExpBill(string mode)
        {
            UIUtils.CheckError(true, mode == "Imp" ? "没有单据导入控件" : "没有单据导出控件");
        }
    }
}
