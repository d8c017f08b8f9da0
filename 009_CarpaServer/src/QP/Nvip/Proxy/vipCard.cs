/*
 * Data holder that groups many scalar properties with two child lists, one of ServiceLimit entries
 * and one of RemindEvent entries. The lists are created along with the object and are exposed only
 * through getters. Callers therefore fill them by adding items to the returned IList, not by
 * assigning a new list. Every scalar property reads and writes its own private field with no
 * validation or conversion.
 */
using System.Collections.Generic;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class vipCard : CarpaServer.Common.Proxy.ObjectHashMapper
    {

        /// <summary>
        /// Created when the object is built, so Servicelimit is not null for a new instance. This
        /// class never reassigns the field.
        /// </summary>
        private List<CarpaServer.QP.Nvip.Proxy.ServiceLimit> servicelimit = new List<CarpaServer.QP.Nvip.Proxy.ServiceLimit>();

        /// <summary>
        /// The property has only a getter, so it returns the same List every time. Items added
        /// through it are kept on this object.
        /// </summary>
        public System.Collections.Generic.IList<CarpaServer.QP.Nvip.Proxy.ServiceLimit> Servicelimit { get { return servicelimit; } }

        private List<CarpaServer.QP.Nvip.Proxy.RemindEvent> remindevent = new List<CarpaServer.QP.Nvip.Proxy.RemindEvent>();

        public System.Collections.Generic.IList<CarpaServer.QP.Nvip.Proxy.RemindEvent> Remindevent { get { return remindevent; } }

        private string _keyword;

        public string keyword { get { return _keyword; } set { _keyword = value; } }

        /// <summary>
        /// vipcardid is an int, unlike string ids such as ratypeid and btypeid, so an unset card
        /// reads 0 rather than null.
        /// </summary>
        private int _vipcardid;

        public int vipcardid { get { return _vipcardid; } set { _vipcardid = value; } }

        private string _platenumber;

        public string platenumber { get { return _platenumber; } set { _platenumber = value; } }

        private string _ratypeid;

        public string ratypeid { get { return _ratypeid; } set { _ratypeid = value; } }

        private string _btypeid;

        public string btypeid { get { return _btypeid; } set { _btypeid = value; } }

        private int _cartype;

        public int cartype { get { return _cartype; } set { _cartype = value; } }

        private string _vipcardcode;

        public string vipcardcode { get { return _vipcardcode; } set { _vipcardcode = value; } }

        private string _vipcardtypeid;

        public string vipcardtypeid { get { return _vipcardtypeid; } set { _vipcardtypeid = value; } }

        /// <summary>
        /// discounttype is declared decimal, like the amount properties that follow, so it accepts
        /// fractional values.
        /// </summary>
        private decimal _discounttype;

        public decimal discounttype { get { return _discounttype; } set { _discounttype = value; } }

        private decimal _repairitemsdiscount;

        public decimal repairitemsdiscount { get { return _repairitemsdiscount; } set { _repairitemsdiscount = value; } }

        private decimal _carwashprice;

        public decimal carwashprice { get { return _carwashprice; } set { _carwashprice = value; } }

        private string _bname;

        public string bname { get { return _bname; } set { _bname = value; } }

        private string _pycode;

        public string pycode { get { return _pycode; } set { _pycode = value; } }

        /// <summary>
        /// bsex is an int whose values are not defined here; it defaults to 0.
        /// </summary>
        private int _bsex;

        public int bsex { get { return _bsex; } set { _bsex = value; } }

        /// <summary>
        /// bbirthday, createdate and enddate are all held as strings. Their format is whatever the
        /// caller supplies, and no parsing happens in this class.
        /// </summary>
        private string _bbirthday;

        public string bbirthday { get { return _bbirthday; } set { _bbirthday = value; } }

        private string _btel;

        public string btel { get { return _btel; } set { _btel = value; } }

        private string _baddr;

        public string baddr { get { return _baddr; } set { _baddr = value; } }

        private string _bpostcode;

        public string bpostcode { get { return _bpostcode; } set { _bpostcode = value; } }

        private string _btrade;

        public string btrade { get { return _btrade; } set { _btrade = value; } }

        private string _bidcard;

        public string bidcard { get { return _bidcard; } set { _bidcard = value; } }

        private string _etypeid;

        public string etypeid { get { return _etypeid; } set { _etypeid = value; } }

        private string _createdate;

        public string createdate { get { return _createdate; } set { _createdate = value; } }

        private string _enddate;

        public string enddate { get { return _enddate; } set { _enddate = value; } }

        /// <summary>
        /// deleted is an int rather than a bool, so any integer can be stored, not only 0 or 1.
        /// </summary>
        private int _deleted;

        public int deleted { get { return _deleted; } set { _deleted = value; } }

        private string _comment;

        public string comment { get { return _comment; } set { _comment = value; } }

        private decimal _beginmoney;

        public decimal beginmoney { get { return _beginmoney; } set { _beginmoney = value; } }

        private decimal _begincent;

        public decimal begincent { get { return _begincent; } set { _begincent = value; } }

        /// <summary>
        /// iscz, like iswashtimes below, is a plain bool that defaults to false and is not tied to
        /// any other property.
        /// </summary>
        private bool _iscz;

        public bool iscz { get { return _iscz; } set { _iscz = value; } }

        /// <summary>
        /// qcczmoney, ljczmoney and czyemoney are separate decimals. Setting one does not recompute
        /// or check the others.
        /// </summary>
        private decimal _qcczmoney;

        public decimal qcczmoney { get { return _qcczmoney; } set { _qcczmoney = value; } }

        private decimal _ljczmoney;

        public decimal ljczmoney { get { return _ljczmoney; } set { _ljczmoney = value; } }

        private decimal _czyemoney;

        public decimal czyemoney { get { return _czyemoney; } set { _czyemoney = value; } }

        private bool _iswashtimes;

        public bool iswashtimes { get { return _iswashtimes; } set { _iswashtimes = value; } }

        /// <summary>
        /// canwashtimes00 and canwashtimes are separate fields, and nothing in this class links or
        /// syncs them.
        /// </summary>
        private int _canwashtimes00;

        public int canwashtimes00 { get { return _canwashtimes00; } set { _canwashtimes00 = value; } }

        private int _canwashtimes;

        public int canwashtimes { get { return _canwashtimes; } set { _canwashtimes = value; } }

        private string _efullname;

        public string efullname { get { return _efullname; } set { _efullname = value; } }

        /// <summary>
        /// action is a free string, and no set of allowed values is enforced here.
        /// </summary>
        private string _action;

        public string action { get { return _action; } set { _action = value; } }

    }
}
