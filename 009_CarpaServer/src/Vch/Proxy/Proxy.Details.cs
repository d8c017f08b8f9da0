/*
 * Defines plain data carriers whose public properties each read and write one private backing
 * field, with no validation, conversion or side effects in any accessor. Every class except
 * RepairAttempDetail derives from ObjectHashMapper, while RepairAttempDetail derives from Detail
 * and also owns a list of EtypeDetail rows. No class here runs its own logic, so the values it
 * holds are exactly what callers last assigned. Unassigned members keep their type defaults: null
 * for strings, zero for int and decimal, and default(DateTime) for the DateTime members.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common.Proxy;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Holds one set of scalar values plus a child collection of EtypeDetail entries. Its base
    /// class is Detail rather than ObjectHashMapper, so it is not interchangeable with the other
    /// classes in this namespace.
    /// </summary>
    public class RepairAttempDetail : Detail
    {
        private string _stopreason;
        private int _repairprocess;
        private decimal _checkhour;
        private int _id;
        /// <summary>
        /// Left unassigned, this holds default(DateTime), i.e. DateTime.MinValue, rather than null,
        /// because DateTime is a value type; code reading stoptime cannot tell "never set" from an
        /// explicit MinValue.
        /// </summary>
        private System.DateTime _stoptime;
        /// <summary>
        /// Returns the backing List itself, typed as IList, so callers add or remove EtypeDetail
        /// items directly on this object and every later read sees those changes. There is no
        /// setter, so the list can be changed but not replaced from outside.
        /// </summary>
        public IList<EtypeDetail> Details_Etype
        {
            get { return details_Etype; }
        }
        /// <summary>
        /// Created when the object is constructed, so Details_Etype never returns null; a new
        /// instance starts with Count equal to 0.
        /// </summary>
        private List<EtypeDetail> details_Etype = new List<EtypeDetail>();

        public string stopreason
        {
            get { return _stopreason; }
            set { _stopreason = value; }
        }
        public int repairprocess
        {
            get { return _repairprocess; }
            set { _repairprocess = value; }
        }
        public decimal checkhour
        {
            get { return _checkhour; }
            set { _checkhour = value; }
        }
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        public System.DateTime stoptime
        {
            get { return _stoptime; }
            set { _stoptime = value; }
        }
    }

    /// <summary>
    /// Groups identifiers, names, monetary amounts and integer codes in one record. The accessors
    /// do not relate total, ntotalmoney and viptotal to each other, so any consistency between them
    /// must come from the caller.
    /// </summary>
    public class AtypeDetail : ObjectHashMapper
    {
        private int _nid;
        private string _atypeid;
        private string _afullname;
        /// <summary>
        /// Amounts use decimal rather than double, so base-10 values add exactly: setting total to
        /// 0.1m and adding 0.2m gives exactly 0.3m, with no binary rounding residue.
        /// </summary>
        private decimal _total;
        private decimal _ntotalmoney;
        private string _vipcardid;
        private decimal _viptotal;
        private string _vipcardcode;
        private string _comment;
        private string _tradeno;
        /// <summary>
        /// paytype and billtype are bare ints; this class defines no named values for them, so any
        /// int, including negatives, is stored as given.
        /// </summary>
        private int _paytype;
        private int _billtype;

        public int nid
        {
            get { return _nid; }
            set { _nid = value; }
        }
        public string atypeid
        {
            get { return _atypeid; }
            set { _atypeid = value; }
        }
        public string afullname
        {
            get { return _afullname; }
            set { _afullname = value; }
        }
        public decimal total
        {
            get { return _total; }
            set { _total = value; }
        }
        public decimal ntotalmoney
        {
            get { return _ntotalmoney; }
            set { _ntotalmoney = value; }
        }
        public string vipcardid
        {
            get { return _vipcardid; }
            set { _vipcardid = value; }
        }
        public decimal viptotal
        {
            get { return _viptotal; }
            set { _viptotal = value; }
        }
        public string vipcardcode
        {
            get { return _vipcardcode; }
            set { _vipcardcode = value; }
        }
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        public string tradeno
        {
            get { return _tradeno; }
            set { _tradeno = value; }
        }
        public int paytype
        {
            get { return _paytype; }
            set { _paytype = value; }
        }
        public int billtype
        {
            get { return _billtype; }
            set { _billtype = value; }
        }
    }

    /// <summary>
    /// Each instance is one entry in RepairAttempDetail.Details_Etype, and nothing here points back
    /// to the owning object. Hour and money members are decimal, so a checkhour of 1.5m and an
    /// allocatehour of 1.5m compare equal exactly.
    /// </summary>
    public class EtypeDetail : ObjectHashMapper
    {
        private string _repairitemsid;
        private string _typeid;
        /// <summary>
        /// As with stoptime, an unassigned allocatedate reads as DateTime.MinValue, not null.
        /// </summary>
        private System.DateTime _allocatedate;
        private decimal _checkhour;
        private decimal _total;
        private decimal _allocatehour;
        private decimal _costtotal;
        private string _fullname;
        public string repairitemsid
        {
            get { return _repairitemsid; }
            set { _repairitemsid = value; }
        }
        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        public System.DateTime allocatedate
        {
            get { return _allocatedate; }
            set { _allocatedate = value; }
        }
        public decimal checkhour
        {
            get { return _checkhour; }
            set { _checkhour = value; }
        }
        public decimal total
        {
            get { return _total; }
            set { _total = value; }
        }
        public decimal allocatehour
        {
            get { return _allocatehour; }
            set { _allocatehour = value; }
        }
        public decimal costtotal
        {
            get { return _costtotal; }
            set { _costtotal = value; }
        }
        public string fullname
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
    }

    /// <summary>
    /// Start and end card numbers are stored as strings, so leading zeros are kept, for example
    /// "00120" stays five characters. Any pair is accepted as given, including null or a start that
    /// sorts after the end.
    /// </summary>
    public class DetailsVip : ObjectHashMapper
    {
        private int _viptypeid;
        private string _startcardnum;
        private string _endcardnum;

        public int viptypeid
        {
            get { return _viptypeid; }
            set { _viptypeid = value; }
        }
        public string startcardnum
        {
            get { return _startcardnum; }
            set { _startcardnum = value; }
        }
        public string endcardnum
        {
            get { return _endcardnum; }
            set { _endcardnum = value; }
        }
    }

    /// <summary>
    /// Pairs an identifier with a display name; the two strings are independent, so nothing keeps
    /// the name in step with the id.
    /// </summary>
    public class DetailsPRE : ObjectHashMapper
    {
        private string _douserid;
        private string _dousername;
        public string douserid
        {
            get { return _douserid; }
            set { _douserid = value; }
        }
        public string dousername
        {
            get { return _dousername; }
            set { _dousername = value; }
        }
    }

    /// <summary>
    /// Has the same two members as DetailSk, but they are separate types, so an instance of one
    /// cannot be assigned or cast to the other.
    /// </summary>
    public class DetailsKT : ObjectHashMapper
    {
        private string _ktypeid;
        private string _kfullname;
        public string ktypeid
        {
            get { return _ktypeid; }
            set { _ktypeid = value; }
        }
        public string kfullname
        {
            get { return _kfullname; }
            set { _kfullname = value; }
        }
    }

    /// <summary>
    /// Another id and name pair; as with the others, either string may be null or empty.
    /// </summary>
    public class DetailsBT : ObjectHashMapper
    {
        private string _dobtypeid;
        private string _dobtypename;
        public string dobtypeid
        {
            get { return _dobtypeid; }
            set { _dobtypeid = value; }
        }
        public string dobtypename
        {
            get { return _dobtypename; }
            set { _dobtypename = value; }
        }
    }

    /// <summary>
    /// Has the same three members as DetailsPtype, yet each is a distinct type, and code written
    /// for one will not accept the other.
    /// </summary>
    public class DetailBtype : ObjectHashMapper
    {
        private string _typeid;
        private string _usercode;
        private string _fullname;
        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        public string usercode
        {
            get { return _usercode; }
            set { _usercode = value; }
        }
        public string fullname
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

    }

    public class DetailSk : ObjectHashMapper
    {
        private string _ktypeid;
        private string _kfullname;
        public string ktypeid
        {
            get { return _ktypeid; }
            set { _ktypeid = value; }
        }
        public string kfullname
        {
            get { return _kfullname; }
            set { _kfullname = value; }
        }
    }

    /// <summary>
    /// Holds a code, a name and a typeid as three independent strings; a matching name is not
    /// checked against the code.
    /// </summary>
    public class DetailsEmployee : ObjectHashMapper
    {
        private string _dousercode;
        private string _dousername;
        private string _typeid;
        public string dousercode
        {
            get { return _dousercode; }
            set { _dousercode = value; }
        }
        public string dousername
        {
            get { return _dousername; }
            set { _dousername = value; }
        }
        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
    }

    /// <summary>
    /// Same member layout as DetailBtype; typeid, usercode and fullname are each stored unchanged.
    /// </summary>
    public class DetailsPtype : ObjectHashMapper
    {
        private string _typeid;
        private string _usercode;
        private string _fullname;
        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        public string usercode
        {
            get { return _usercode; }
            set { _usercode = value; }
        }
        public string fullname
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
    }
    /// <summary>
    /// Mixes decimal thresholds and quantities with int and string identifiers in one record. Each
    /// setter stores its value unchanged, so zero or negative quantities and amounts are kept as
    /// given.
    /// </summary>
    public class PromotConfig : ObjectHashMapper
    {
        private decimal _buytotal;
        private decimal _buyqty;
        /// <summary>
        /// indatesnum is an int, so it holds whole numbers only; a fractional value must be
        /// converted by the caller before assignment.
        /// </summary>
        private int _indatesnum;
        private string _typeid;
        private string _gifttypeid;
        private decimal _qty;
        private decimal _othertotal;
        private decimal _discount;
        /// <summary>
        /// cardtypeid is an int here, while the other identifiers in this class are strings, so
        /// comparing it with those needs an explicit conversion.
        /// </summary>
        private int _cardtypeid;
        private string _bindptypeid;
        public decimal buytotal
        {
            get { return _buytotal; }
            set { _buytotal = value; }
        }
        public decimal buyqty
        {
            get { return _buyqty; }
            set { _buyqty = value; }
        }
        public int indatesnum
        {
            get { return _indatesnum; }
            set { _indatesnum = value; }
        }
        public string typeid
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        public string gifttypeid
        {
            get { return _gifttypeid; }
            set { _gifttypeid = value; }
        }
        public decimal qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        public decimal othertotal
        {
            get { return _othertotal; }
            set { _othertotal = value; }
        }
        public decimal discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        public int cardtypeid
        {
            get { return _cardtypeid; }
            set { _cardtypeid = value; }
        }
        public string bindptypeid
        {
            get { return _bindptypeid; }
            set { _bindptypeid = value; }
        }
    }

    /// <summary>
    /// Has the same card number range shape as DetailsVip, except that the int member is named
    /// viptype instead of viptypeid. The two types are not related by inheritance, so values must
    /// be copied member by member between them.
    /// </summary>
    public class PriceRule_Detail_VipConfig : ObjectHashMapper
    {
        private int _viptype;
        private string _startcardnum;
        private string _endcardnum;
        public int viptype
        {
            get { return _viptype; }
            set { _viptype = value; }
        }
        public string startcardnum
        {
            get { return _startcardnum; }
            set { _startcardnum = value; }
        }
        public string endcardnum
        {
            get { return _endcardnum; }
            set { _endcardnum = value; }
        }
    }
}
