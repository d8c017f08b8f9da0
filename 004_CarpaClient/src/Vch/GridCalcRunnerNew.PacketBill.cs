// Written after SetAssistantUnit (GridCalcRunnerNew.cs) for PosStoreSaleDetailsBaseAction.
using Carpa.Collections;

namespace CarpaClient.Vch
{
    public partial class GridCalcRunnerNew
    {
        /// <summary>
        /// The row's assistant-unit display (assistantunit, assistantunit1) from its qty, unitone,
        /// unittwo and unitrate, as SetAssistantUnit works it out for the bill rows.
        /// </summary>
        public void assistantunitByPacketBill(IHashObject row)
        {
            SetAssistantUnit(row);
        }
    }
}
