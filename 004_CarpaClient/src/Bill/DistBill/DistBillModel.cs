using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.XiWa;
using CarpaClient.Client.Pt;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Bill;
using CarpaClientScheme.Bill.Model;
using CarpaClientScheme.Bill.Model.HeaderModel;
using CarpaClientScheme.Class.Service;
using CarpaClientScheme.Class.UIController;
using CarpaServer.Common.Proxy;
using CarpaServerScheme.Bill.Proxy;
using Galbenia.Windows.Templates;

namespace CarpaClient.Bill.DistBill
{
    /// <summary>
    /// Bill model for distribution bills that also holds summary rows for the grid.
    /// </summary>
    public class DistBillModel
    : BillModel
    {
        List<distEntity> GridSumData;

        /// <summary>
        /// The list is stored as passed, not copied, so changes by the caller also show through
        /// GridSum.
        /// </summary>
        public DistBillModel(List<distEntity> data)
        {
            this.GridSumData = data;
        }
        public List<distEntity> GridSum
        {
            get
            {
                return this.GridSumData;
            }
            set
            {
                GridSumData = value;
            }
        }
    }

}
