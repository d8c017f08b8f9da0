/*
 * Holds a bill's type number and bill number as two settable strings. They are filled through the
 * constructor or set later through the properties.
 */
using Galbenia.Windows.Common;

namespace CarpaClient.SysUtils
{
    public class BillKey
    {
        public string TypeNo { get; set; }
        public string BillNo { get; set; }

        public BillKey(string typeNo, string billNo)
        {
            TypeNo = typeNo;
            BillNo = billNo;
        }

        public BillKey()
        {
        }
    }
}
