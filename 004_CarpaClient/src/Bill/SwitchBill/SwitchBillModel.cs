/*
 * Declares SwitchBillModel, a BillModel subclass that adds no members and has only an empty
 * parameterless constructor.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Print;
using CarpaClient.Common;
using System.Runtime.Serialization.Json;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill.SwitchBill
{
	public class SwitchBillModel : BillModel
	{
		public SwitchBillModel()
		{
		}
	}
}
