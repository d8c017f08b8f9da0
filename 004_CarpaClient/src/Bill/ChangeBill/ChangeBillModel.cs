/*
 * Declares ChangeBillModel as an empty subclass of BillModel, so it adds no members, overrides
 * nothing and behaves exactly as BillModel does.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Common;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.AC;
using GraspControls;


namespace CarpaClient.Bill.ChangeBill
{
    public class ChangeBillModel : BillModel
    {
    }
}
