// Stands in for the stocktake import control: the ActiveX control of the browser page that read
// the counts of a stocktake (from a data collector or a file) into the program. It is a host
// component that no machine here has (no browser hosts the client): it reads no counts and tells
// the user that the control is absent.
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// The stocktake import tool.
    /// </summary>
    public class InventoryOcx
    {
        /// <summary>Starts the stocktake import; with no control, the user is told so.</summary>
        public void GetInventory()
        {
            UIUtils.CheckError(true, "没有盘点导入控件");
        }
    }
}
