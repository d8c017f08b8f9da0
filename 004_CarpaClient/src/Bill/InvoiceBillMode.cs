/*
 * Declares a bill model type that inherits everything from BillModel and adds only an empty
 * constructor.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using System.Windows;


namespace CarpaClient.Bill
{
    public class InvoiceBillMode : BillModel
    {
        #region         public InvoiceBillMode()

        public InvoiceBillMode()
        {
        }
        #endregion
    }
}
