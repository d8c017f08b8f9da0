/*
 * Declares a bill model that adds no members of its own, so all its behavior comes from BillModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GraspControls;
using System.Windows.Browser;
using CarpaServer;
using CarpaServer.Common;
using CarpaClient;

namespace CarpaClient.Bill
{
    public class CommissionOthBillModel : BillModel
    {
        /// <summary>
        /// Only calls the parameterless base constructor and does no setup of its own.
        /// </summary>
        public CommissionOthBillModel()
            : base()
        {
        }
    }
}
