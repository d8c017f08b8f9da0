/*
 * Defines the model for this bill type, adding nothing to BillModel.
 */
using CarpaClient;
using CarpaClient.Bill;

namespace CarpaClient.Bill.ProdDrawBill
{
    /// <summary>
    ///领料单模型
    /// </summary>
    public class ProdDrawBillModel : BillModel
    {
        public ProdDrawBillModel()
        {
            
        }
    }
}
