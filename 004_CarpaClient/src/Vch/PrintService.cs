/*
 * A client form that forwards print record calls to the PrintHelperServiceProxy web service. Each
 * method passes its arguments through unchanged and returns whatever the service returns. The
 * attribute binds the form to that proxy type, and the Service property casts the base service to
 * it.
 */
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    [WebServiceProxyType(typeof(PrintHelperServiceProxy))]
    public class PrintService : Form
    {
        /// <summary>
        /// Hides the base Service with a typed view; the cast throws InvalidCastException if the
        /// base service is some other type.
        /// </summary>
        public new PrintHelperServiceProxy Service
        {
            get
            {
                return (PrintHelperServiceProxy)base.Service;
            }
        }

        /// <summary>
        /// When callers omit them, billcode is sent as an empty string and billstate as -1.
        /// </summary>
        public void InsertPrintRecord(string billType, string billNumberId, int printCount, string billcode="", int billstate = -1)
        {
            Service.InsertPrintRecord(billType, billNumberId, printCount, billcode, billstate);
        }

        public void InsertPrintRecords(string billType, string billNumberIds, int printCount)
        {
            Service.InsertPrintRecords(billType, billNumberIds, printCount);
        }

        /// <summary>
        /// Unlike InsertPrintRecord, the bill state is required here and is always sent.
        /// </summary>
        public void InsertQpBillPrintRecord(string billType, string billNumberId, int printCount,int billState)
        {
            Service.InsertQpBillPrintRecord(billType,billNumberId, printCount, billState);
        }

        public int GetBillPrintCount(string billNumberId, string BillType)
        {
            return Service.GetBillPrintCount(billNumberId, BillType);
        }

        public int GetQpBillPrintCount(string billNumberId, string BillType, int billState)
        {
            return Service.GetQpBillPrintCount(billNumberId, BillType,billState);
        }

        /// <summary>
        /// BillType is an int here, while the other lookups take it as a string.
        /// </summary>
        public int GetUserAllPrintCount(string billNumberId, int BillType)
        {
            return Service.GetUserAllPrintCount(billNumberId, BillType);
        }
    }
}
