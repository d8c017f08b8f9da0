/*
 * A plain web-exposed data holder describing a bill type. It carries the bill's name, code prefix,
 * numeric type and two further text settings. Each value sits in a private field behind a get/set
 * property that performs no checks or conversions.
 */
using Galbenia.Web.Ajax;

namespace CarpaServer.Utils
{
    [WebType]
    public class BillTypePropert
    {
        private string billTypeName;
        private string billCodePrefix;
        private int billType;
        private string powerShift;
        private string baseString;

        public string BillTypeName
        {
            get { return billTypeName; }
            set { billTypeName = value; }
        }

        public string BillCodePrefix
        {
            get { return billCodePrefix; }
            set { billCodePrefix = value; }
        }

        public int BillType
        {
            get { return billType; }
            set { billType = value; }
        }

        public string PowerShift
        {
            get { return powerShift; }
            set { powerShift = value; }
        }

        public string BaseString
        {
            get { return baseString; }
            set { baseString = value; }
        }
    }
}
