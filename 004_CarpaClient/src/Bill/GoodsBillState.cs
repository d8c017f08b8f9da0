using System;
using CarpaServer.Common.Proxy;
using GraspControls.Tc;

namespace CarpaClient.Bill
{
    /// <summary>
    /// The state of an open goods bill page: how it was opened, what the user is doing with it,
    /// how it is being saved, whether it is read-only or changed, which grid has the focus, and
    /// the product selector mode its grids use.
    /// </summary>
    public class GoodsBillState
    {
        public GoodsBillState()
        {
            Guid = Guid.NewGuid();
            SelectGridName = "Grid";
        }

        /// <summary>How the page was opened (new, from a list, as a draft, ...).</summary>
        public BillOpenState BillOpenState { get; set; }

        /// <summary>What the user is doing with the bill (opening a new one, auditing, viewing, ...).</summary>
        public BillCurrentState BillCurrentState { get; set; }

        /// <summary>How the bill is being saved while its checks run (posted, held as a draft, ...).</summary>
        public BillSaveState BillSaveState { get; set; }

        /// <summary>The bill may only be viewed: editing controls are hidden or disabled.</summary>
        public bool BillReadOnlyFlag { get; set; }

        /// <summary>The user has changed the bill since it was loaded or saved.</summary>
        public bool BillChangeTag { get; set; }

        /// <summary>The name of the grid that had the focus last (the one product entry goes to).</summary>
        public string SelectGridName { get; set; }

        /// <summary>The product selector mode of the bill's grids (its units, store, parameters).</summary>
        public SelectorMode PtypeMode { get; set; }

        /// <summary>Which product code the bar-code entry matches: 0 or 1, toggled by the user.</summary>
        public int BPuserCodeState { get; set; }

        /// <summary>Whether a scanned product adds to its row already in the grid.</summary>
        public bool BarCodePtypeCombine { get; set; }

        /// <summary>The bill's save identity, renewed for each new bill so the server can tell a repeated save.</summary>
        public Guid Guid { get; set; }
    }
}
