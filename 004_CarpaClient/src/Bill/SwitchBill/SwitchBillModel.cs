using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Grid;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Bill.BuyBill;
using CarpaClient.Bill.SaleBill;
using CarpaClient.Page;
using CarpaClient.XiWa;
using CarpaClientScheme.Bill;
using CarpaServer.Bill.BuyBill;
using CarpaServer.Bill.STBill.Proxy;
using CarpaServer.Bill.SwitchBill;
using CarpaClient;
using CarpaClientCommon.Gallery;
using CarpaClientCommon.WebSocket;
using CarpaServer.Bill.SaleBill;
using CarpaClientScheme.Print;
using CarpaClientScheme;
using CarpaServerScheme.XiWa;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Print;
using CarpaClient.Common;
using System.Runtime.Serialization.Json;
using CarpaServerScheme.Bill.Proxy;

namespace CarpaClient.Bill.SwitchBill
{
	/// <summary>
	/// Declares no members of its own; all state and behaviour come from BillModel.
	/// </summary>
	public class SwitchBillModel : BillModel
	{
		public SwitchBillModel()
		{
		}
	}
}
