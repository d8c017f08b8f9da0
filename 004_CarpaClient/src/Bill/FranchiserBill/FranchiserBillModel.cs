/*
 * Declares a BillModel subclass whose only member is an empty constructor, adding nothing to its
 * base.
 */
using System.Json;
using Galbenia.Windows.Controls;
using CarpaClient.Bill;

namespace CarpaClient.Bill.FranchiserBill
{
    public class FranchiserBillModel : BillModel
    {
        public FranchiserBillModel()
        {

        }
    }
}
