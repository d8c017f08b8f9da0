/*
 * Data holder for one entry of vipCard's Servicelimit list. It carries string ids and names, the
 * decimals manhour, discount and vipprice, the int allowusedtimes and a comment. Each property
 * reads and writes its own private field with no checks.
 */
namespace CarpaServer.QP.Nvip.Proxy
{
    public class ServiceLimit : CarpaServer.Common.Proxy.ObjectHashMapper
    {
        private string _typeid;
        public string typeid { get { return _typeid; } set { _typeid = value; } }

        private string _usercode;

        public string usercode { get { return _usercode; } set { _usercode = value; } }

        private string _fullname;

        public string fullname { get { return _fullname; } set { _fullname = value; } }

        private decimal _manhour;

        public decimal manhour { get { return _manhour; } set { _manhour = value; } }

        private decimal _discount;

        public decimal discount { get { return _discount; } set { _discount = value; } }

        private decimal _vipprice;

        public decimal vipprice { get { return _vipprice; } set { _vipprice = value; } }

        /// <summary>
        /// A plain int with no range check, so a negative value is stored as given, and an unset
        /// value reads 0.
        /// </summary>
        private int _allowusedtimes;

        public int allowusedtimes { get { return _allowusedtimes; } set { _allowusedtimes = value; } }

        private string _comment;

        public string comment { get { return _comment; } set { _comment = value; } }

    }
}
