using System.Json;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Attr;
using Galbenia.Windows.DAL;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Bill;
using CarpaClientScheme.Consts;
using CarpaClientScheme.Query;
using CarpaServer.Common.Proxy;
using CarpaServerScheme.Bill.Proxy;
using CarpaServerScheme.Query.Proxy;
using Galbenia.Windows.Controls.XiWa.Grid;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill.LendBill
{
    /// <summary>
    /// 借方单模型
    /// </summary>
    public class LendBillModel : BillModel
    {
        /// <summary>
        /// The constructor adds nothing, so all state and defaults come from BillModel.
        /// </summary>
        public LendBillModel()
            : base()
        {
           
        }
    }
}
