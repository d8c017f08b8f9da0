/*
 * Holds the header values of one bill as a plain mutable object. It has scalar properties for
 * parties, warehouses, dates, money totals and flags, plus get-only list properties that carry
 * detail rows of several kinds. No accessor reads one property to compute another, so every total,
 * tax, rate or converted amount holds only what a caller last assigned. There is no constructor
 * body, so scalars start at their language defaults and each row list starts empty. A caller fills
 * a bill by setting properties and adding rows to the returned lists, in any order.
 */
using System;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;


namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// Inherits from ObjectHashMapper and adds only properties and their backing fields, with no
    /// methods of its own. Because no constructor is declared, the compiler supplies a public
    /// parameterless one. It runs every field initializer, which creates the empty row lists, and
    /// then calls the base class's parameterless constructor. How the base class uses these
    /// properties is decided there, not in this class.
    /// </summary>
    public class Bill: ObjectHashMapper
    {
	// fields
            BillType m_billType;
            /// <summary>
            /// Typed as BillType from CarpaServer.Common.Proxy and backed by m_billType, which has
            /// no initializer, so it starts at that type's default. It is a different member from
            /// the int property billtype further down. C# names are case-sensitive, so setting one
            /// leaves the other unchanged, and code that fills both must keep them consistent
            /// itself.
            /// </summary>
            public CarpaServer.Common.Proxy.BillType BillType
		{
			get { return m_billType; }
			set { m_billType = value; }
		}

            int m_payTag;
            /// <summary>
            /// PayTag is a bare int with no range check. Negative values and zero are accepted
            /// alike, and a fresh bill reads 0, so 0 cannot be told apart from "never set".
            /// </summary>
            public int PayTag
		{
			get { return m_payTag; }
			set { m_payTag = value; }
		}

            /// <summary>
            /// Ext holds an IHashObject reference supplied from outside. The field has no
            /// initializer and nothing in this class creates one, so Ext reads null on a fresh
            /// bill, and any reader must check for null before using it. Assigning stores the
            /// reference, so the bill and the caller point at the same object afterwards.
            /// </summary>
            Carpa.Collections.IHashObject m_ext;
            public Carpa.Collections.IHashObject Ext
		{
			get { return m_ext; }
			set { m_ext = value; }
		}

            /// <summary>
            /// Each detail-row property from here on returns the live List&lt;T&gt; field behind
            /// it, typed as IList&lt;T&gt;. There is no setter, so a caller cannot swap in another
            /// list. Add, Remove and Clear on the returned object still change the bill's own rows,
            /// and every holder of the reference sees those changes. The lists are never null,
            /// because each is created by its field initializer and none is reassigned in this
            /// class.
            /// </summary>
            public IList<DetailsKT> DetailsKT
            {
                get { return detailsKT; }
            }

            /// <summary>
            /// DetailsPRE follows the same pattern as DetailsKT. It is a separate list object, so
            /// rows placed in one of the two never show up in the other.
            /// </summary>
            public IList<DetailsPRE> DetailsPRE
            {
                get { return detailsPRE; }
            }

            /// <summary>
            /// DetailsVip is read-only at the property level only. The rows inside can be added,
            /// removed or replaced through the returned IList, and an empty list is a valid state
            /// for a bill with no such rows.
            /// </summary>
            public IList<DetailsVip> DetailsVip
            {
                get { return detailsVip; }
            }

            public IList<DetailsBT> DetailsBT
            {
                get { return detailsBT; }
            }

            /// <summary>
            /// The property is spelled Detailbtype with a lowercase b and is backed by detailbtype,
            /// while its element type is DetailBtype. Any code that refers to the member by its
            /// name as text must use this exact spelling, since DetailBtype and DetailsBT are other
            /// names.
            /// </summary>
            public IList<DetailBtype> Detailbtype
            {
                get { return detailbtype; }
            }

            public IList<DetailSk> DetailSk
            {
                get { return detailSk; }
            }

            public IList<DetailsEmployee> DetailsEmployee
            {
                get { return detailsEmployee; }
            }

            /// <summary>
            /// DetailsPtype holds DetailsPtype rows, while Details_PType further down holds plain
            /// Detail rows. The two lists are separate objects of different element types, so a row
            /// added to one never appears in the other.
            /// </summary>
            public IList<DetailsPtype> DetailsPtype
            {
                get { return detailsPtype; }
            }

            /// <summary>
            /// These eight lists are created when the object is constructed, before any constructor
            /// body runs, and none of them is reassigned anywhere in the class. That is what gives
            /// the matching get-only properties above a non-null, stable reference for the whole
            /// life of the bill. List&lt;T&gt; is not synchronized, so threads that add rows to the
            /// same bill at once must coordinate among themselves.
            /// </summary>
            List<DetailsKT> detailsKT = new List<DetailsKT>();			// 行实体集
            List<DetailsPRE> detailsPRE = new List<DetailsPRE>();			// 行实体集
            List<DetailsVip> detailsVip = new List<DetailsVip>();			// 行实体集
            List<DetailsBT> detailsBT = new List<DetailsBT>();			// 行实体集
            List<DetailBtype> detailbtype = new List<DetailBtype>();			// 行实体集
            List<DetailSk> detailSk = new List<DetailSk>();			// 行实体集
            List<DetailsEmployee> detailsEmployee = new List<DetailsEmployee>();			// 行实体集
            List<DetailsPtype> detailsPtype = new List<DetailsPtype>();			// 行实体集
            
			
			 /// <summary>
			 /// IfStopMoney is declared above its backing field m_ifStopMoney. Member order inside
			 /// a class has no effect in C#, so this works like every other property. It is an int
			 /// rather than a bool, so it accepts any value, such as 2 or -1, and reads 0 until
			 /// set.
			 /// </summary>
			 public int IfStopMoney
		{
			get { return m_ifStopMoney; }
			set { m_ifStopMoney = value; }
		}

            int m_ifStopMoney;

            /// <summary>
            /// Draft is a plain bool with no logic attached. Nothing in this class ties it to
            /// billstate, state, Status or IsHaveAuditing, so a bill can carry any combination of
            /// these values, and the code that reads the bill decides which one governs.
            /// </summary>
            public bool Draft
            {
                get { return m_Draft; }
                set { m_Draft = value; }
            }

            bool m_Draft;

            /// <summary>
            /// JSState and JSSTyle below are independent int slots. Neither setter checks the value
            /// or updates the other, and both read 0 on a fresh bill.
            /// </summary>
            public int JSState
            {
                get { return m_JSState; }
                set { m_JSState = value; }
            }

            int m_JSState;

            public int JSSTyle
            {
                get { return m_JSSTyle; }
                set { m_JSSTyle = value; }
            }

            int m_JSSTyle;

            /// <summary>
            /// Assessor is a free string with no length or null check, and it stays null until set.
            /// It is independent of checker, checke and checkerID further down: assigning one
            /// leaves the others as they were.
            /// </summary>
            public string Assessor
            {
                get { return m_Assessor; }
                set { m_Assessor = value; }
            }

            string m_Assessor;

            /// <summary>
            /// PromotConfig has only a getter over a list created empty at construction, like the
            /// detail lists. Promotion settings are therefore added to the returned list rather
            /// than assigned as a whole. The element type shares the property's name, but the two
            /// are different things: one is the type, the other is this bill's member.
            /// </summary>
            public IList<PromotConfig> PromotConfig
            {
                get { return promotConfig; }
               
            }

            /// <summary>
            /// Created empty at construction and never reassigned, so PromotConfig always returns
            /// this same list object for the life of the bill.
            /// </summary>
            List<PromotConfig> promotConfig = new List<PromotConfig>();			// 行实体集

            //采购订单导单时,调用新增的商检接口时直接使用,避免从DataTable转换.
            public IList<Detail> Details
            {
                // Returns the private details list itself rather than a copy, so callers work
                // directly on the bill's rows. Details, DetailsCombination, Details2,
                // Details_HelpItem, Details_PType and Details_RepairItem all hold Detail rows, but
                // each is a separate list. A row added to one is not visible in the others unless
                // the caller adds the same object to both, and in that case edits to that row show
                // in both.
                get { return details; }
               
            }

            /// <summary>详情</summary>
           private List<Detail> details = new List<Detail>();			// 行实体集
        
		
           /// <summary>
           /// DetailsCombination has a bare getter over its own list. Its field is marked private
           /// explicitly, which changes nothing, because class fields without a modifier are
           /// private anyway.
           /// </summary>
           public IList<Detail> DetailsCombination
           {
               get { return detailsCombination; }

           }

           /// <summary>详情</summary>
           private List<Detail> detailsCombination = new List<Detail>();			// 行实体集
        
		
            /// <summary>
            /// 详情
            /// </summary>
            public IList<Detail> Details2
            {
                // Details2 is yet another separate List<Detail>. Clearing it leaves Details and
                // the other Detail lists untouched.
                get { return details2; }
               
            }
            /// <summary>详情</summary>
            List<Detail> details2 = new List<Detail>();			// 行实体集
        

            
		/// <summary>
		/// The fields behind Details_HelpItem, Details_PType and Details_RepairItem carry identical
		/// summaries, so the three lists are told apart only by property name. Choose the list by
		/// its name, not by the summary text.
		/// </summary>
		public IList<Detail> Details_HelpItem
            {
                get { return details_HelpItem; }
               
            }

            /// <summary>辅助项目</summary>
            List<Detail> details_HelpItem = new List<Detail>();			// 行实体集

            /// <summary>
            /// Details_PType is a List&lt;Detail&gt; and is separate from DetailsPtype above. The
            /// two names differ only by an underscore and letter case, so it is easy to reach for
            /// the wrong one.
            /// </summary>
            public IList<Detail> Details_PType
            {
                get { return details_PType; }

            }

            /// <summary>辅助项目</summary>
            List<Detail> details_PType = new List<Detail>();			// 行实体集


            /// <summary>
            /// Details_RepairItem is returned by reference like the others, and it is empty on a
            /// new bill until rows are added.
            /// </summary>
            public IList<Detail> Details_RepairItem
	        {
		        get { return details_RepairItem; }
               
	        }

            /// <summary>辅助项目</summary>
            List<Detail> details_RepairItem = new List<Detail>();			// 行实体集


            /// <summary>
            /// Details_Attemp holds RepairAttempDetail rows, a different element type from the
            /// Detail lists above. The spelling Attemp is part of the public name and must be used
            /// as written.
            /// </summary>
            public IList<RepairAttempDetail> Details_Attemp
            {
                get { return details_Attemp; }
            }

            List<RepairAttempDetail> details_Attemp = new List<RepairAttempDetail>();			// 行实体集

            /// <summary>
            /// MultAtype holds AtypeDetail rows and is kept apart from the single atypeid and
            /// afullname pair on the header. Nothing in the class keeps the header pair and this
            /// list in agreement.
            /// </summary>
            public IList<AtypeDetail> MultAtype
            {
                get { return multAtype; }
            }

            List<AtypeDetail> multAtype = new List<AtypeDetail>();			// 行实体集

            /// <summary>
            /// Details_Etype holds EtypeDetail rows. It and DetailsEmployee are separate lists with
            /// different element types, and nothing here copies rows between them.
            /// </summary>
            public IList<EtypeDetail> Details_Etype
            {
                get { return details_Etype; }
            }

            List<EtypeDetail> details_Etype = new List<EtypeDetail>();		// 行实体集

            
            /// <summary>
            /// Balances starts empty. Zero rows is a valid state, and nothing here sums the rows
            /// into any header total.
            /// </summary>
            public IList<Balance> Balances
            {
                get { return balances; }
            }
            List<Balance> balances = new List<Balance>();		// 行实体集

            /// <summary>
            /// flag and billtype use lowercase public names, unlike most properties near the top.
            /// Both are unchecked ints that read 0 until assigned.
            /// </summary>
            public int flag
            {
                get { return m_flag; }
                set { m_flag = value; }
            }
            int m_flag;
            /// <summary>
            /// billtype is an int stored in m_billtype, while BillType at the top of the class is
            /// stored in m_billType. These are different fields, so changing one does not change
            /// the other. For example, setting billtype to 11 leaves BillType at whatever it held
            /// before.
            /// </summary>
            public int billtype
            {
                get { return m_billtype; }
                set { m_billtype = value; }
            }
            int m_billtype;
            /// <summary>
            /// 是否强制审核
            /// </summary>
            public int CommissionConfirm
            {
                // CommissionConfirm is an int, while IfCheck near the end is a bool with a similar
                // summary. They are separate fields, so a reader that checks one will not see a
                // value set only on the other.
                get { return m_CommissionConfirm; }
                set { m_CommissionConfirm = value; }
            }
            int m_CommissionConfirm;
            /// <summary>
            /// billnumberid, frombillnumberid, relateBuySaleBillId, jieJianBillNumberID,
            /// baoXiuBillNumberID, QuickRepairBillID and billid are plain ints with no link between
            /// them. Each reads 0 on a new bill. Any code that treats 0 as "no bill" will get that
            /// reading from all of them until they are set.
            /// </summary>
            public int billnumberid
            {
                get { return m_billnumberid; }
                set { m_billnumberid = value; }
            }
            int m_billnumberid;
            public int checkindex
            {
                get { return m_checkindex; }
                set { m_checkindex = value; }
            }
            int m_checkindex;
            public int gridtype
            {
                get { return m_gridtype; }
                set { m_gridtype = value; }
            }
            int m_gridtype;
            /// <summary>
            /// discount is a decimal with no range check, and the class never applies it to any
            /// amount. For example, setting discount to 0.9 on a bill whose totalmoney is 100
            /// leaves totalmoney at 100, and the detail rows are not changed either.
            /// </summary>
            public decimal discount
            {
                get { return m_discount; }
                set { m_discount = value; }
            }
            decimal m_discount;
            /// <summary>
            /// tax is stored only. TaxTotalMoney, ntaxtotalmoney, ManHourTax and PTypeTax are
            /// separate fields, and none of them is recomputed when tax changes.
            /// </summary>
            public decimal tax
            {
                get { return m_tax; }
                set { m_tax = value; }
            }
            decimal m_tax;
            public string vipcardno
            {
                get { return m_vipcardno; }
                set { m_vipcardno = value; }
            }
            string m_vipcardno;
            /// <summary>
            /// vipcardkl is a decimal kept apart from vipcardno. The card number is not validated,
            /// and this value is not applied to any total.
            /// </summary>
            public decimal vipcardkl
            {
                get { return m_vipcardkl; }
                set { m_vipcardkl = value; }
            }
            decimal m_vipcardkl;
            /// <summary>
            /// billdate is a DateTime, which is a value type, so it can never be null. An unset
            /// date reads DateTime.MinValue, and code that needs to detect "not set" must compare
            /// against that value. The same holds for every DateTime property in this class,
            /// including ReachDate, bespokedate, headRequestDate and SysDiy32.
            /// </summary>
            public DateTime billdate
            {
                get { return m_billdate; }
                set { m_billdate = value; }
            }
            DateTime m_billdate;
            public string billcode
            {
                get { return m_billcode; }
                set { m_billcode = value; }
            }
            string m_billcode;
            /// <summary>
            /// checke, checker and checkerID are three independent strings. Nothing here fills one
            /// from another, so a caller that sets only checkerID leaves checker null.
            /// </summary>
            public string checke
            {
                get { return m_checke; }
                set { m_checke = value; }
            }
            string m_checke;
            public string checker
            {
                get { return m_checker; }
                set { m_checker = value; }
            }
            string m_checker;
            public string etypeid
            {
                get { return m_etypeid; }
                set { m_etypeid = value; }
            }
            string m_etypeid;
            /// <summary>
            /// IsHaveAuditing is a bool that reads false on a new bill. It has no link to Draft,
            /// billstate or IfCheck.
            /// </summary>
            public bool IsHaveAuditing
            {
                get { return m_IsHaveAuditing; }
                set { m_IsHaveAuditing = value; }
            }
            bool m_IsHaveAuditing;
            public string efullname
            {
                get { return m_efullname; }
                set { m_efullname = value; }
            }
            string m_efullname;
            public string smsaraptotal
            {
                get { return m_smsaraptotal; }
                set { m_smsaraptotal = value; }
            }
            string m_smsaraptotal;
            public string billguid
            {
                get { return m_billguid; }
                set { m_billguid = value; }
            }
            string m_billguid;
            public string btypeid
            {
                get { return m_btypeid; }
                set { m_btypeid = value; }
            }
            string m_btypeid;
            public string bfullname
            {
                get { return m_bfullname; }
                set { m_bfullname = value; }
            }
            string m_bfullname;
            public string dealbname
            {
                get { return m_dealbname; }
                set { m_dealbname = value; }
            }
            string m_dealbname;
            /// <summary>
            /// chargeoffbtypeid is a string and chargeofftype is an int. Both are independent of
            /// ChargeOffTotal and NChargeOffTotal near the end, which hold amounts assigned by
            /// callers.
            /// </summary>
            public string chargeoffbtypeid
            {
                get { return m_chargeoffbtypeid; }
                set { m_chargeoffbtypeid = value; }
            }
            string m_chargeoffbtypeid;
            public int chargeofftype
            {
                get { return m_chargeofftype; }
                set { m_chargeofftype = value; }
            }
            int m_chargeofftype;
            /// <summary>
            /// stypeid and stypeid2 are two id strings, but there is only one name field,
            /// sfullname. Nothing pairs sfullname with either id, so the caller decides which id
            /// the name describes.
            /// </summary>
            public string stypeid
            {
                get { return m_stypeid; }
                set { m_stypeid = value; }
            }
            string m_stypeid;
            public string stypeid2
            {
                get { return m_stypeid2; }
                set { m_stypeid2 = value; }
            }
            string m_stypeid2;
            public string sfullname
            {
                get { return m_sfullname; }
                set { m_sfullname = value; }
            }
            string m_sfullname;
            public int costsale
            {
                get { return m_costsale; }
                set { m_costsale = value; }
            }
            int m_costsale;
            public int isdiybill
            {
                get { return m_isdiybill; }
                set { m_isdiybill = value; }
            }
            int m_isdiybill;
            public int diybilltypeid
            {
                get { return m_diybilltypeid; }
                set { m_diybilltypeid = value; }
            }
            int m_diybilltypeid;
            public int frombillnumberid
            {
                get { return m_frombillnumberid; }
                set { m_frombillnumberid = value; }
            }
            int m_frombillnumberid;
            public string kfullname
            {
                get { return m_kfullname; }
                set { m_kfullname = value; }
            }
            string m_kfullname;
            /// <summary>
            /// ktypeid and kfullname, like the other id and name pairs in this class, are stored
            /// separately. Setting an id does not look up or clear its name, so a caller that
            /// changes an id must also set the matching name, or the two will disagree.
            /// </summary>
            public string ktypeid
            {
                get { return m_ktypeid; }
                set { m_ktypeid = value; }
            }
            string m_ktypeid;
            public string entryCode
            {
                get { return m_entryCode; }
                set { m_entryCode = value; }
            }
            string m_entryCode;
            /// <summary>
            /// ktypeidout with kfullnameout, and ktypeidin with kfullnamein below, form two more
            /// independent pairs. They are not derived from ktypeid, and ktypeid is not derived
            /// from them.
            /// </summary>
            public string ktypeidout
            {
                get { return m_ktypeidout; }
                set { m_ktypeidout = value; }
            }
            string m_ktypeidout;
            public string kfullnameout
            {
                get { return m_kfullnameout; }
                set { m_kfullnameout = value; }
            }
            string m_kfullnameout;
            /// <summary>
            /// The in pair has no link to the out pair. Setting ktypeidin equal to ktypeidout is
            /// not rejected here.
            /// </summary>
            public string ktypeidin
            {
                get { return m_ktypeidin; }
                set { m_ktypeidin = value; }
            }
            string m_ktypeidin;
            public string kfullnamein
            {
                get { return m_kfullnamein; }
                set { m_kfullnamein = value; }
            }
            string m_kfullnamein;
            public string dtypeid
            {
                get { return m_dtypeid; }
                set { m_dtypeid = value; }
            }
            string m_dtypeid;
            public string dfullname
            {
                get { return m_dfullname; }
                set { m_dfullname = value; }
            }
            string m_dfullname;
            public string atypeid
            {
                get { return m_atypeid; }
                set { m_atypeid = value; }
            }
            string m_atypeid;
            public int nid
            {
                get { return m_nid; }
                set { m_nid = value; }
            }
            int m_nid;
            public string afullname
            {
                get { return m_afullname; }
                set { m_afullname = value; }
            }
            string m_afullname;
            /// <summary>
            /// alertday is an int backed by m_alertday, while alertDay below is a string backed by
            /// m_alertday1. They differ only in letter case but have different types and fields.
            /// For example, setting alertday to 3 leaves alertDay null.
            /// </summary>
            public int alertday
            {
                get { return m_alertday; }
                set { m_alertday = value; }
            }
            int m_alertday;
            /// <summary>
            /// alertDay stores text, so it can hold values that are not numbers, and it is never
            /// converted to or from alertday.
            /// </summary>
            public string alertDay
            {
                get { return m_alertday1; }
                set { m_alertday1 = value; }
            }
            string m_alertday1;
            public string explain
            {
                get { return m_explain; }
                set { m_explain = value; }
            }
            string m_explain;
            public string comment
            {
                get { return m_comment; }
                set { m_comment = value; }
            }
            string m_comment;
            public string waybillcode
            {
                get { return m_waybillcode; }
                set { m_waybillcode = value; }
            }
            string m_waybillcode;
            public string goodsnumber
            {
                get { return m_goodsnumber; }
                set { m_goodsnumber = value; }
            }
            string m_goodsnumber;
            public string packway
            {
                get { return m_packway; }
                set { m_packway = value; }
            }
            string m_packway;
            public string tel
            {
                get { return m_tel; }
                set { m_tel = value; }
            }
            string m_tel;
            /// <summary>
            /// totalInMoney and ntotalinmoney are separate decimals, and the class never converts
            /// between them using rate. For example, setting totalInMoney to 70 with rate 7 leaves
            /// ntotalinmoney at 0.
            /// </summary>
            public decimal totalInMoney
            {
                get { return m_totalInMoney; }
                set { m_totalInMoney = value; }
            }
            decimal m_totalInMoney;
            /// <summary>
            /// preference, npreferencemoney and preferencereason are stored separately. Setting
            /// preference does not change any total and does not require a reason.
            /// </summary>
            public decimal preference
            {
                get { return m_preference; }
                set { m_preference = value; }
            }
            decimal m_preference;
            public string btrantypeid
            {
                get { return m_btrantypeid; }
                set { m_btrantypeid = value; }
            }
            string m_btrantypeid;
            /// <summary>
            /// customertotal and ncustomertotal are two independent decimals. Both read 0 until
            /// set, and neither is derived from the detail rows.
            /// </summary>
            public decimal customertotal
            {
                get { return m_customertotal; }
                set { m_customertotal = value; }
            }
            decimal m_customertotal;
            public decimal ncustomertotal
            {
                get { return m_ncustomertotal; }
                set { m_ncustomertotal = value; }
            }
            decimal m_ncustomertotal;
            /// <summary>
            /// ReachDate, backed by m_ReachDate, and reachdate further down, backed by m_reachdate,
            /// are distinct DateTime properties that differ only in letter case. Assigning one
            /// leaves the other at DateTime.MinValue.
            /// </summary>
            public DateTime ReachDate
            {
                get { return m_ReachDate; }
                set { m_ReachDate = value; }
            }
            DateTime m_ReachDate;
            public int relateBuySaleBillId
            {
                get { return m_relateBuySaleBillId; }
                set { m_relateBuySaleBillId = value; }
            }
            int m_relateBuySaleBillId;

			/// <summary>
			/// ChangeAllStock is a bool that reads false on a new bill. Nothing in this class acts
			/// on it.
			/// </summary>
			public bool ChangeAllStock
            {
                get { return m_ChangeAllStock; }
                set { m_ChangeAllStock = value; }
            }
            bool m_ChangeAllStock;
            /// <summary>
            /// 发票类型,0表示不返发票，1只返增值税发票，2只返普通发票，3返增值税加普通发票
            /// </summary>
            public string FaPiaoType
            {
                // FaPiaoType is a string, so its codes arrive as text: "1" and 1 do not compare
                // equal, and null is possible. InvoiceMode further down is a separate int whose
                // summary lists a different numbering. A value cannot be copied between them
                // unchanged, because 2 in one list does not match 2 in the other.
                get { return m_FaPiaoType; }
                set { m_FaPiaoType = value; }
            }
            string m_FaPiaoType;
            /// <summary>
            /// 票据代码
            /// </summary>
            public string FaPiaoCode
            {
                get { return m_FaPiaoCode; }
                set { m_FaPiaoCode = value; }
            }
            string m_FaPiaoCode;
            public string checkerID
            {
                get { return m_checkerID; }
                set { m_checkerID = value; }
            }
            string m_checkerID;
            public decimal retail
            {
                get { return m_retail; }
                set { m_retail = value; }
            }
            decimal m_retail;
            public string pTypeId
            {
                get { return m_pTypeId; }
                set { m_pTypeId = value; }
            }
            string m_pTypeId;
            public string pFullName
            {
                get { return m_pFullName; }
                set { m_pFullName = value; }
            }
            string m_pFullName;
            public string produceModelName
            {
                get { return m_produceModelName; }
                set { m_produceModelName = value; }
            }
            string m_produceModelName;
            /// <summary>
            /// StartDate (m_StartDate), startdate (m_startdate) and starttime (a string) are three
            /// separate slots. Setting StartDate does not fill startdate, even though the names
            /// differ only in letter case.
            /// </summary>
            public DateTime StartDate
            {
                get { return m_StartDate; }
                set { m_StartDate = value; }
            }
            DateTime m_StartDate;
            /// <summary>
            /// EndDate is a DateTime, while enddate further down is a string backed by m_enddate. A
            /// value set on one is not visible through the other.
            /// </summary>
            public DateTime EndDate
            {
                get { return m_EndDate; }
                set { m_EndDate = value; }
            }
            DateTime m_EndDate;
            public string ktypeid3
            {
                get { return m_ktypeid3; }
                set { m_ktypeid3 = value; }
            }
            string m_ktypeid3;
            public string kfullname3
            {
                get { return m_kfullname3; }
                set { m_kfullname3 = value; }
            }
            string m_kfullname3;
            public string linkMan
            {
                get { return m_linkMan; }
                set { m_linkMan = value; }
            }
            string m_linkMan;
            /// <summary>
            /// linkTel and the later linktel are different properties with different fields, as are
            /// linkMan and linkperson. A reader must use the same member the writer used.
            /// </summary>
            public string linkTel
            {
                get { return m_linkTel; }
                set { m_linkTel = value; }
            }
            string m_linkTel;
            public string linkAddr
            {
                get { return m_linkAddr; }
                set { m_linkAddr = value; }
            }
            string m_linkAddr;
            /// <summary>
            ///维修人员代码
            /// </summary>
            public string wxManID
            {
                get { return m_wxManID; }
                set { m_wxManID = value; }
            }
            string m_wxManID;
            /// <summary>
            ///维修人员名称
            /// </summary>
            public string wxManFullname
            {
                get { return m_wxManFullname; }
                set { m_wxManFullname = value; }
            }
            string m_wxManFullname;
            /// <summary>
            /// jieJianID and jieJianBillNumberID are two independent ints. Neither is derived from
            /// the other, and both read 0 until assigned.
            /// </summary>
            public int jieJianBillNumberID
            {
                get { return m_jieJianBillNumberID; }
                set { m_jieJianBillNumberID = value; }
            }
            int m_jieJianBillNumberID;
            public int jieJianID
            {
                get { return m_jieJianID; }
                set { m_jieJianID = value; }
            }
            int m_jieJianID;
            /// <summary>
            /// baoXiuBillNumberID and baoXiuID below follow the same pattern as the jieJian pair:
            /// two ints with no link between them.
            /// </summary>
            public int baoXiuBillNumberID
            {
                get { return m_baoXiuBillNumberID; }
                set { m_baoXiuBillNumberID = value; }
            }
            int m_baoXiuBillNumberID;
            public int baoXiuID
            {
                get { return m_baoXiuID; }
                set { m_baoXiuID = value; }
            }
            int m_baoXiuID;

            /// <summary>
            /// buyDate is a string, not a DateTime, so it holds whatever text the caller sets and
            /// can be null. Any date parsing is left to the reader.
            /// </summary>
            public string buyDate { get; set; }
            public string serial { get; set; }
            /// <summary>
            /// 维修金额
            /// </summary>
            public decimal wxTotal { get; set; }
            /// <summary>
            /// 发送车间
            /// </summary>
            public string errDes { get; set; }
            /// <summary>
            /// 是否接收变更单
            /// </summary>
            public int ReceiveVisible { get; set; }
            /// <summary>
            /// 是否微信单
            /// </summary>
            public int ifWX { get; set; }
            /// <summary>
            /// 是否验证序列号(0不验证，1验证已有序列号，2验证入库序列号)
            /// </summary>
            public int SerialCheck { get; set; }
            /// <summary>
            /// ifYearBill and the other auto-implemented properties behave the same as the explicit
            /// backing-field properties elsewhere. They simply use a compiler-generated field.
            /// </summary>
            public int ifYearBill { get; set; }
            /// <summary>
            /// 对方仓库代码
            /// </summary>
            public string BTypeID1 { get; set; }
            /// <summary>
            /// 定修单快修单号
            /// </summary>
            public int QuickRepairBillID { get; set; }
            /// <summary>
            /// A-工时保险金额
            /// </summary>
            public decimal ManHourInsuranceTotal { get; set; }
            /// <summary>
            /// A-材料保险金额
            /// </summary>
            public decimal PTypeInsuranceTotal { get; set; }
            /// <summary>
            /// 合计保险金额
            /// </summary>
            public decimal summoneytotal { get; set; }
            /// <summary>
            /// 发票类型 0-无发票 1-普通发票 2-增值发票（CarDocBillXianXing）
            /// </summary>
            public int InvoiceMode { get; set; }
            /// <summary>
            /// 发票编号（CarDocBillXianXing）
            /// </summary>
            public string InvoiceCode { get; set; }
            /// <summary>
            /// 保险理赔状态 0-未提交 1-提交 2-审核 3-作废（CarDocBillXianXing）
            /// </summary>
            public int InsuranceStatus { get; set; }

            /// <summary>
            /// ratypeid and rafullname form another id and name pair. They are separate from
            /// atypeid and afullname, and neither pair is filled from the other.
            /// </summary>
            public string ratypeid
            {
                get { return m_ratypeid; }
                set { m_ratypeid = value; }
            }
            string m_ratypeid;
            public string rafullname
            {
                get { return m_rafullname; }
                set { m_rafullname = value; }
            }
            string m_rafullname;

            /// <summary>
            /// IfBargainOn is an auto-implemented int with no range check. It reads 0 until
            /// assigned.
            /// </summary>
            public int IfBargainOn { get; set; }
            /// <summary>
            /// 维修类型（1-A-定修 2-B-快修 3-C-索赔 4-I-内部修理 5-M-保养 6-D-电调修 7-T-套餐）
            /// </summary>
            public int repairtype 
            {
                // The summary lists codes 1 to 7, but the setter accepts any int. A fresh bill
                // reads 0, which is not in that list, so readers need to handle 0 or other values
                // outside the list.
                get { return m_repairtype; }
                set { m_repairtype = value; }
            }
            int m_repairtype;
            /// <summary>
            /// 预约日期
            /// </summary>
            public DateTime bespokedate 
            {
                // bespokedate is a full DateTime. The date and time pairs that follow,
                // receptiondate with receptiontime and completedate with completetime, are each
                // full DateTime values as well, and nothing here merges a date field with its time
                // field.
                get { return m_bespokedate; }
                set { m_bespokedate = value; }
            }
            DateTime m_bespokedate;
            /// <summary>
            /// 接车日期
            /// </summary>
            public DateTime receptiondate
            {
                // Setting receptiondate leaves receptiontime at DateTime.MinValue unless the
                // caller sets it too. The reverse is also true.
                get { return m_receptiondate; }
                set { m_receptiondate = value; }
            }
            DateTime m_receptiondate;
            /// <summary>
            /// 接车时间
            /// </summary>
            public DateTime receptiontime
            {
                get { return m_receptiontime; }
                set { m_receptiontime = value; }
            }
            DateTime m_receptiontime;
            /// <summary>
            ///预计完工日期
            /// </summary>
            public DateTime completedate
            {
                get { return m_completedate; }
                set { m_completedate = value; }
            }
            DateTime m_completedate;
            /// <summary>
            /// 预计完工时间
            /// </summary>
            public DateTime completetime
            {
                get { return m_completetime; }
                set { m_completetime = value; }
            }
            DateTime m_completetime;
            /// <summary>
            /// 进厂日期
            /// </summary>
            public DateTime infactorydate
            {
                get { return m_infactorydate; }
                set { m_infactorydate = value; }
            }
            DateTime m_infactorydate;
            /// <summary>
            ///实际完工日期
            /// </summary>
            public DateTime factcompletedate
            {
                get { return m_factcompletedate; }
                set { m_factcompletedate = value; }
            }
            DateTime m_factcompletedate;
            /// <summary>
            /// 接车人代码
            /// </summary>
            public string receptionid
            {
                get { return m_receptionid; }
                set { m_receptionid = value; }
            }
            string m_receptionid;
            /// <summary>
            /// 接车人姓名
            /// </summary>
            public string receptionname
            {
                get { return m_receptionname; }
                set { m_receptionname = value; }
            }
            string m_receptionname;
            /// <summary>
            /// 服务顾问代码
            /// </summary>
            public string unitsatrap
            {
                get { return m_unitsatrap; }
                set { m_unitsatrap = value; }
            }
            string m_unitsatrap;
            /// <summary>
            /// 服务顾问姓名
            /// </summary>
            public string unitsatrapname
            {
                get { return m_unitsatrapname; }
                set { m_unitsatrapname = value; }
            }
            string m_unitsatrapname;
            /// <summary>
            /// 送车人
            /// </summary>
            public string sendperson
            {
                get { return m_sendperson; }
                set { m_sendperson = value; }
            }
            string m_sendperson;
            /// <summary>
            /// 故障描述
            /// </summary>
            public string errdescription
            {
                get { return m_errdescription; }
                set { m_errdescription = value; }
            }
            string m_errdescription;
            /// <summary>
            /// 卡令牌号
            /// </summary>
            public string servicecardno
            {
                get { return m_servicecardno; }
                set { m_servicecardno = value; }
            }
            string m_servicecardno;
            /// <summary>
            /// 联系人
            /// </summary>
            public string linkperson
            {
                get { return m_linkperson; }
                set { m_linkperson = value; }
            }
            string m_linkperson;
            /// <summary>
            /// 电话
            /// </summary>
            public string linktel
            {
                get { return m_linktel; }
                set { m_linktel = value; }
            }
            string m_linktel;
            /// <summary>
            /// 预计返修总成本
            /// </summary>
            public decimal epibolycosttotal
            {
                get { return m_epibolycosttotal; }
                set { m_epibolycosttotal = value; }
            }
            decimal m_epibolycosttotal;
            /// <summary>
            /// 优惠原因
            /// </summary>
            public string preferencereason
            {
                get { return m_preferencereason; }
                set { m_preferencereason = value; }
            }
            string m_preferencereason;
            /// <summary>
            ///结算日期
            /// </summary>
            public DateTime balancedate
            {
                get { return m_balancedate; }
                set { m_balancedate = value; }
            }
            DateTime m_balancedate;
            /// <summary>
            /// 施工负责人
            /// </summary>
            public string itemprincipal
            {
                get { return m_itemprincipal; }
                set { m_itemprincipal = value; }
            }
            string m_itemprincipal;
            /// <summary>
            /// 施工负责人
            /// </summary>
            public string itemprincipalfullname
            {
                get { return m_itemprincipalfullname; }
                set { m_itemprincipalfullname = value; }
            }
            string m_itemprincipalfullname;
            /// <summary>
            /// 质检员
            /// </summary>
            public string monitorprincipal
            {
                get { return m_monitorprincipal; }
                set { m_monitorprincipal = value; }
            }
            string m_monitorprincipal;
            /// <summary>
            /// 质检员姓名
            /// </summary>
            public string monitorprincipalfullname
            {
                get { return m_monitorprincipalfullname; }
                set { m_monitorprincipalfullname = value; }
            }
            string m_monitorprincipalfullname;
            /// <summary>
            /// 结算状态
            /// </summary>
            public int billstate
            {
                // billstate is an int, state further down is another int, and Status is a string.
                // All three are independent, so a caller that updates one must update the others
                // itself if they are meant to agree.
                get { return m_billstate; }
                set { m_billstate = value; }
            }
            int m_billstate;
            /// <summary>
            /// 预计返利
            /// </summary>
            public decimal intendingkickback
            {
                get { return m_intendingkickback; }
                set { m_intendingkickback = value; }
            }
            decimal m_intendingkickback;
            /// <summary>
            /// 结算返利
            /// </summary>
            public decimal settlementkickback
            {
                get { return m_settlementkickback; }
                set { m_settlementkickback = value; }
            }
            decimal m_settlementkickback;

            /// <summary>
            /// 时效性类型（当天/两天）
            /// </summary>
            public int backtypeid
            {
                get { return m_backtypeid; }
                set { m_backtypeid = value; }
            }
            int m_backtypeid;
            /// <summary>
            /// 是否救援
            /// </summary>
            public int succorid
            {
                // succorid is an int flag. The setter takes any value, including values other than
                // 0 and 1, and succoraddr is not cleared when it changes.
                get { return m_succorid; }
                set { m_succorid = value; }
                
            }
            int m_succorid;
            /// <summary>
            /// 救援地点
            /// </summary>
            public string succoraddr
            {
                get { return m_succoraddr; }
                set { m_succoraddr = value; }
            }
            string m_succoraddr;
            /// <summary>
            /// 出发时间
            /// </summary>
            public DateTime startdate
            {
                get { return m_startdate; }
                set { m_startdate = value; }
            }
            DateTime m_startdate;
            /// <summary>
            /// 到达时间
            /// </summary>
            public DateTime reachdate
            {
                get { return m_reachdate; }
                set { m_reachdate = value; }
            }
            DateTime m_reachdate;
           
            /// <summary>
            /// 返托时间
            /// </summary>
            public DateTime returndate
            {
                get { return m_returndate; }
                set { m_returndate = value; }
            }
            DateTime m_returndate;
            /// <summary>
            /// 预计返厂时间
            /// </summary>
            public DateTime intendingtalkbackdate
            {
                get { return m_intendingtalkbackdate; }
                set { m_intendingtalkbackdate = value; }
            }
            DateTime m_intendingtalkbackdate;
            /// <summary>
            /// 是否返厂完成
            /// </summary>
            public int istalkbackover
            {
                get { return m_istalkbackover; }
                set { m_istalkbackover = value; }
            }
            int m_istalkbackover;
            /// <summary>
            /// 返修类型
            /// </summary>
            public int inouttype
            {
                get { return m_inouttype; }
                set { m_inouttype = value; }
            }
            int m_inouttype;
            /// <summary>
            /// ///返修原因
            /// </summary>
            public string backingoutreason
            {
                get { return m_backingoutreason; }
                set { m_backingoutreason = value; }
            }
            string m_backingoutreason;
            /// <summary>
            /// 返修检查记录
            /// </summary>
            public string backingoutcheck
            {
                get { return m_backingoutcheck; }
                set { m_backingoutcheck = value; }
            }
            string m_backingoutcheck;
            /// <summary>
            /// 返修处理结果
            /// </summary>
            public string backingoutresult
            {
                get { return m_backingoutresult; }
                set { m_backingoutresult = value; }
            }
            string m_backingoutresult;
            /// <summary>
            /// 是否索赔返修
            /// </summary>
            public int backingoutstate
            {
                get { return m_backingoutstate; }
                set { m_backingoutstate = value; }
            }
            int m_backingoutstate;

            /// <summary>
            /// 随车物品
            /// </summary>
            public string items
            {
                get { return m_items; }
                set { m_items = value; }
            }
            string m_items;
            /// <summary>
            /// 贵重随车物品(车型配置)
            /// </summary>
            public string otheraccessory
            {
                get { return m_otheraccessory; }
                set { m_otheraccessory = value; }
            }
            string m_otheraccessory;
            /// <summary>
            /// 事故时间
            /// </summary>
            public DateTime accidentdate
            {
                get { return m_accidentdate; }
                set { m_accidentdate = value; }
            }
            DateTime m_accidentdate;
            /// <summary>
            /// 事故地点
            /// </summary>
            public string accidentaddr
            {
                get { return m_accidentaddr; }
                set { m_accidentaddr = value; }
            }
            string m_accidentaddr;
            /// <summary>
            /// 事故原因
            /// </summary>
            public string accidentreason
            {
                get { return m_accidentreason; }
                set { m_accidentreason = value; }
            }
            string m_accidentreason;
            /// <summary>
            /// 保险公司代码
            /// </summary>
            public string insurancebtypeid
            {
                get { return m_insurancebtypeid; }
                set { m_insurancebtypeid = value; }
            }
            string m_insurancebtypeid;
            /// <summary>
            /// 保险公司名称
            /// </summary>
            public string insurancebfullname
            {
                get { return m_insurancebfullname; }
                set { m_insurancebfullname = value; }
            }
            string m_insurancebfullname;
            /// <summary>
            /// 关联多个帐
            /// </summary>
            public int ifmulaccount
            {
                get { return m_ifmulaccount; }
                set { m_ifmulaccount = value; }
            }
            int m_ifmulaccount;
            /// <summary>
            /// 陪动态车辆损伤底图的坐标
            /// </summary>
            public string imgpoint
            {
                get { return m_imgpoint; }
                set { m_imgpoint = value; }
            }
            string m_imgpoint;
            /// <summary>
            /// VIP储值总额
            /// </summary>
            public decimal vipczmoney
            {
                get { return m_vipczmoney; }
                set { m_vipczmoney = value; }
            }
            decimal m_vipczmoney;
            /// <summary>
            /// 应收总计
            /// </summary>
            public decimal totalmoney
            {
                get { return m_totalmoney; }
                set { m_totalmoney = value; }
            }
            decimal m_totalmoney;
            /// <summary>
            /// 维修满意度
            /// </summary>
            public string repaircontentmentdegree
            {
                get { return m_repaircontentmentdegree; }
                set { m_repaircontentmentdegree = value; }
            }
            string m_repaircontentmentdegree;
            /// <summary>
            /// 服务满意度
            /// </summary>
            public string compcontentmentdegree
            {
                get { return m_compcontentmentdegree; }
                set { m_compcontentmentdegree = value; }
            }
            string m_compcontentmentdegree;
            /// <summary>
            /// 客户异议
            /// </summary>
            public string customerquestion
            {
                get { return m_customerquestion; }
                set { m_customerquestion = value; }
            }
            string m_customerquestion;
            /// <summary>
            /// 处理结果
            /// </summary>
            public string dealresult
            {
                get { return m_dealresult; }
                set { m_dealresult = value; }
            }
            string m_dealresult;
            /// <summary>
            /// 回访备注
            /// </summary>
            public string talkbackcomment
            {
                get { return m_talkbackcomment; }
                set { m_talkbackcomment = value; }
            }
            string m_talkbackcomment;
            /// <summary>
            /// 充值前余额
            /// </summary>
            public decimal czbeforetimes
            {
                get { return m_czbeforetimes; }
                set { m_czbeforetimes = value; }
            }
            decimal m_czbeforetimes;
            /// <summary>
            /// 维修类型代码
            /// </summary>
            public string wctypeid
            {
                get { return m_wctypeid; }
                set { m_wctypeid = value; }
            }
            string m_wctypeid;
            /// <summary>
            /// 其他出入库类型代码
            /// </summary>
            public int otherinouttype
            {
                get { return m_otherinouttype; }
                set { m_otherinouttype = value; }
            }
            int m_otherinouttype;
            /// <summary>
            /// 销售单据类型(0销售单,1退货单，2收银入库，3代用上传，4代用收银)
            /// 增加预定单类型
            /// 新增5-容器组装拆卸单
            /// 新增6-调拨单
            /// </summary>
            public int posbilltype
            {
                // The summary lists codes 0 to 6, and 0 is also the value of an unset int. A bill
                // that never had posbilltype assigned reads exactly like one set to code 0, so the
                // two cases cannot be told apart from this field.
                get { return m_posbilltype; }
                set { m_posbilltype = value; }
            }
            int m_posbilltype;
            /// <summary>
            /// 是否新的销售单（boolean型0/1）
            /// </summary>
            public int newposbill
            {
                // newposbill is meant to hold 0 or 1 according to its summary, but it is an int,
                // so values such as 2 are stored without complaint.
                get { return m_newposbill; }
                set { m_newposbill = value; }
            }
            int m_newposbill;
            /// <summary>
            /// 是否启用虚拟仓库库存检查
            /// </summary>
            public bool bVirtualStockCheck { get; set; }
            /// <summary>
            /// 是否已经通过警戒库存审核,false标识没有通过,true表示该张单据已经通过审核了
            /// </summary>
            public  bool isStockAlarmCheckPass { get; set; }
            /// <summary>
            /// 出入库存库存检查模式,false为进行负库存检查，true为进行累计库存数量的检查
            /// </summary>
            public int sharemode { get; set; }
            /// <summary>
            /// 保存时,是否修改审核单:0-不允许,1-允许;
            /// </summary>
            public int ModifyAuditBill { get; set; }
            /// <summary>
            /// 是否使用会员充值账户。
            /// </summary>
            public bool IsUseVipCz { get; set; }

            /// <summary>
            /// 物流商代码
            /// </summary>
            public string transportid
            {
                // transportid and transporterid further down carry the same summary but are
                // different properties backed by different fields. A value written to one cannot
                // be read back through the other.
                get
                {
                    return m_transportid;
                }
                set
                {
                    m_transportid = value;
                }
            }
            string m_transportid;
            /// <summary>
            /// 物流费用是否包含
            /// </summary>
            public int isfreightmoney
            {
                get
                {
                    return m_isfreightmoney;
                }
                set
                {
                    m_isfreightmoney = value;
                }
            }
            int m_isfreightmoney;
            /// <summary>
            /// 收货地址
            /// </summary>
            public string freightaddr
            {
                get
                {
                    return m_freightaddr;
                }
                set
                {
                    m_freightaddr = value;
                }
            }
            string m_freightaddr;
            /// <summary>
            /// 收货人
            /// </summary>
            public string freightperson
            {
                get
                {
                    return m_freightperson;
                }
                set
                {
                    m_freightperson = value;
                }
            }
            string m_freightperson;
            /// <summary>
            /// 收货人电话
            /// </summary>
            public string freighttel
            {
                get
                {
                    return m_freighttel;
                }
                set
                {
                    m_freighttel = value;
                }
            }
            string m_freighttel;
            
            /// <summary>
            /// 收货代码1
            /// </summary>
            public string UF1
            {
                // UF1 through UF5 are five auto-implemented strings. Only UF1 has a summary, and
                // all five read null until set.
                get; set;
            }
            public string UF2
            {
                get; set;
            }
            public string UF3
            {
                get; set;
            }
            public string UF4
            {
                get; set;
            }
            public string UF5
            {
                get; set;
            }


            /// <summary>
            /// 计价货币代码ID
            /// </summary>
            public string denominatedid
            {
                // denominatedid is stored as a string id. Together with rate it only records the
                // bill's currency, and no amount in the class is converted by them.
                get { 
                    return m_denominatedid;
                }
                set
                {
                  m_denominatedid=value;
                }
            }
            string m_denominatedid;
            /// <summary>
            /// 货位代码ID
            /// </summary>
            public int CargoId
            {
                // CargoId is an int id, while IfCargo further down is a separate bool. Setting
                // CargoId to a nonzero value does not set IfCargo.
                get { return m_CargoId; }
                set { m_CargoId = value; }
            }
            int m_CargoId;

            /// <summary>
            /// 往来单位代码ID
            /// </summary>
            public string dealbtypeid
            {
                get { return m_dealbtypeid; }
                set { m_dealbtypeid = value; }
            }
            string m_dealbtypeid;

            /// <summary>
            /// 往来单位ID
            /// </summary>
            public int cid
            {
                get { return m_cid; }
                set { m_cid = value; }
            }
            int m_cid;

            /// <summary>
            /// 往来单位名称
            /// </summary>
            public string fullname
            {
                get { return m_fullname; }
                set { m_fullname = value; }
            }
            string m_fullname;

            /// <summary>
            /// 汇率
            /// </summary>
            public decimal rate
            {
                // rate is not used by any member of this class. On an unset bill it is 0, so a
                // caller that multiplies a foreign amount by rate without checking will get 0.
                get { return m_rate; }
                set { m_rate = value; }
            }
            decimal m_rate;

            /// <summary>
            /// 外币应收总净金额
            /// </summary>
            public decimal ntotalmoney
            {
                // ntotalmoney is independent of totalmoney. For example, setting ntotalmoney to 10
                // with rate 7 does not make totalmoney 70.
                get { return m_ntotalmoney; }
                set { m_ntotalmoney = value; }
            }
            decimal m_ntotalmoney;

            /// <summary>
            /// 外币实收总计
            /// </summary>
            public decimal ntotalinmoney
            {
                get { return m_ntotalinmoney; }
                set { m_ntotalinmoney = value; }
            }
            decimal m_ntotalinmoney;

            /// <summary>
            /// 外币优惠总计
            /// </summary>
            public decimal npreferencemoney
            {
                get { return m_npreferencemoney; }
                set { m_npreferencemoney = value; }
            }
            decimal m_npreferencemoney;

            /// <summary>
            /// 外币会员储值总额
            /// </summary>
            public decimal nvipczmoney
            {
                get { return m_nvipczmoney; }
                set { m_nvipczmoney = value; }
            }
            decimal m_nvipczmoney;

            /// <summary>
            /// 外币含税总计
            /// </summary>
            public decimal ntaxtotalmoney
            {
                get { return m_ntaxtotalmoney; }
                set { m_ntaxtotalmoney = value; }
            }
            decimal m_ntaxtotalmoney;

            /// <summary>
            /// 是否已生单
            /// </summary>
            public int isini { get; set; }

            /// <summary>
            /// 发票标记
            /// </summary>
            public int ifinvoice
            {
                get { return m_ifinvoice; }
                set { m_ifinvoice = value; }
            }
            int m_ifinvoice;

            /// <summary>
            /// 发票Item标识
            /// </summary>
            public long ItemId
            {
                // ItemId is a long, wider than the int ids elsewhere. Copying it into an int needs
                // an explicit cast, which in an unchecked context drops the high bits of values
                // above int.MaxValue.
                get { return m_ItemId; }
                set { m_ItemId = value; }
            }
            long m_ItemId;

            /// <summary>
            /// 是否组合装
            /// </summary>
            public int IsCombined
            {
                get { return m_IsCombined; }
                set { m_IsCombined = value; }
            }
            int m_IsCombined;

            /// <summary>
            /// 关联业务类型ID1从订单转交货单时有用
            /// 采购单从请购单转交货单时有用
            /// </summary>
            public string AtypeId1
            {
                get { return m_AtypeId1; }
                set { m_AtypeId1 = value; }
            }
            string m_AtypeId1;

            /// <summary>
            /// 单据性质
            /// </summary>
            public int billproperty
            {
                get { return m_billproperty; }
                set { m_billproperty = value; }
            }
            int m_billproperty;

            /// <summary>
            /// 第二外币结算实收总金额
            /// </summary>
            public decimal ncompletetotal
            {
                // ncompletetotal and completetotal below are separate decimals. Neither is
                // computed from rate or from the other.
                get
                {
                    return m_ncompletetotal;
                }
                set
                {
                    m_ncompletetotal = value;
                }
            }
            decimal m_ncompletetotal;

            /// <summary>
            /// 结算实收总金额
            /// </summary>
            public decimal completetotal
            {
                get
                {
                    return m_completetotal;
                }
                set
                {
                    m_completetotal = value;
                }
            }
            decimal m_completetotal;

            /// <summary>
            /// 第二外币结算数量
            /// </summary>
            public decimal ncomleteQty
            {
                // ncomleteQty is spelled as written and is a decimal, so it can hold fractional
                // quantities, unlike TotalQty further down, which is an int.
                get
                {
                    return m_ncomleteQty;
                }
                set
                {
                    m_ncomleteQty = value;
                }
            }
            decimal m_ncomleteQty;

            /// <summary>
            /// 领用半结算
            /// </summary>
            public int Islend
            {
                get { return m_Islend; }
                set { m_Islend = value; }
            }
            int m_Islend;

            /// <summary>
            /// 是否货品入库
            /// </summary>
            public bool IfCargo
            {
                get { return m_IfCargo; }
                set { m_IfCargo = value; }
            }
            bool m_IfCargo;

            /// <summary>
            /// 代收款支付方式Id
            /// </summary>
            public int atid
            {
                get { return m_atid; }
                set { m_atid = value; }
            }
            int m_atid;

            /// <summary>
            /// 模版标记，用于区分模板--》通过数据字典取
            /// </summary>
            public int templatemessage
            {
                // The this. prefix here is only a style choice. The property reads and writes
                // m_Templatemessage like any other simple accessor.
                get { return this.m_Templatemessage; }
                set { this.m_Templatemessage = value; }
            }
            int m_Templatemessage;

            /// <summary>
            /// costom1 through costom32 are thirty-two string slots with identical bodies and no
            /// initializers. Each reads null until set, and none affects any other property.
            /// </summary>
            public string costom1
            {
                get
                {
                    return m_costom1;
                }
                set
                {
                    m_costom1 = value;
                }
            }
            string m_costom1;

            public string costom2
            {
                get
                {
                    return m_costom2;
                }
                set
                {
                    m_costom2 = value;
                }
            }
            string m_costom2;

            public string costom3
            {
                get
                {
                    return m_costom3;
                }
                set
                {
                    m_costom3 = value;
                }
            }
            string m_costom3;

            public string costom4
            {
                get
                {
                    return m_costom4;
                }
                set
                {
                    m_costom4 = value;
                }
            }
            string m_costom4;

            public string costom5
            {
                get
                {
                    return m_costom5;
                }
                set
                {
                    m_costom5 = value;
                }
            }
            string m_costom5;

            public string costom6
            {
                get
                {
                    return m_costom6;
                }
                set
                {
                    m_costom6 = value;
                }
            }
            string m_costom6;

            public string costom7
            {
                get
                {
                    return m_costom7;
                }
                set
                {
                    m_costom7 = value;
                }
            }
            string m_costom7;

            public string costom8
            {
                get
                {
                    return m_costom8;
                }
                set
                {
                    m_costom8 = value;
                }
            }
            string m_costom8;

            public string costom9
            {
                get
                {
                    return m_costom9;
                }
                set
                {
                    m_costom9 = value;
                }
            }
            string m_costom9;

            public string costom10
            {
                get
                {
                    return m_costom10;
                }
                set
                {
                    m_costom10 = value;
                }
            }
            string m_costom10;

            public string costom11
            {
                get
                {
                    return m_costom11;
                }
                set
                {
                    m_costom11 = value;
                }
            }
            string m_costom11;

            public string costom12
            {
                get
                {
                    return m_costom12;
                }
                set
                {
                    m_costom12 = value;
                }
            }
            string m_costom12;

            public string costom13
            {
                get
                {
                    return m_costom13;
                }
                set
                {
                    m_costom13 = value;
                }
            }
            string m_costom13;

            public string costom14
            {
                get
                {
                    return m_costom14;
                }
                set
                {
                    m_costom14 = value;
                }
            }
            string m_costom14;

            public string costom15
            {
                get
                {
                    return m_costom15;
                }
                set
                {
                    m_costom15 = value;
                }
            }
            string m_costom15;

            public string costom16
            {
                get
                {
                    return m_costom16;
                }
                set
                {
                    m_costom16 = value;
                }
            }
            string m_costom16;

            public string costom17
            {
                get
                {
                    return m_costom17;
                }
                set
                {
                    m_costom17 = value;
                }
            }
            string m_costom17;

            public string costom18
            {
                get
                {
                    return m_costom18;
                }
                set
                {
                    m_costom18 = value;
                }
            }
            string m_costom18;

            public string costom19
            {
                get
                {
                    return m_costom19;
                }
                set
                {
                    m_costom19 = value;
                }
            }
            string m_costom19;

            public string costom20
            {
                get
                {
                    return m_costom20;
                }
                set
                {
                    m_costom20 = value;
                }
            }
            string m_costom20;

            public string costom21
            {
                get
                {
                    return m_costom21;
                }
                set
                {
                    m_costom21 = value;
                }
            }
            string m_costom21;

            public string costom22
            {
                get
                {
                    return m_costom22;
                }
                set
                {
                    m_costom22 = value;
                }
            }
            string m_costom22;

            public string costom23
            {
                get
                {
                    return m_costom23;
                }
                set
                {
                    m_costom23 = value;
                }
            }
            string m_costom23;

            public string costom24
            {
                get
                {
                    return m_costom24;
                }
                set
                {
                    m_costom24 = value;
                }
            }
            string m_costom24;

            public string costom25
            {
                get
                {
                    return m_costom25;
                }
                set
                {
                    m_costom25 = value;
                }
            }
            string m_costom25;

            public string costom26
            {
                get
                {
                    return m_costom26;
                }
                set
                {
                    m_costom26 = value;
                }
            }
            string m_costom26;

            public string costom27
            {
                get
                {
                    return m_costom27;
                }
                set
                {
                    m_costom27 = value;
                }
            }
            string m_costom27;

            public string costom28
            {
                get
                {
                    return m_costom28;
                }
                set
                {
                    m_costom28 = value;
                }
            }
            string m_costom28;

            public string costom29
            {
                get
                {
                    return m_costom29;
                }
                set
                {
                    m_costom29 = value;
                }
            }
            string m_costom29;

            public string costom30
            {
                get
                {
                    return m_costom30;
                }
                set
                {
                    m_costom30 = value;
                }
            }
            string m_costom30;

            public string costom31
            {
                get
                {
                    return m_costom31;
                }
                set
                {
                    m_costom31 = value;
                }
            }
            string m_costom31;

            /// <summary>
            /// costom32 is the last of the costom string slots. No slot after it exists, so there
            /// is no costom33 to fall back on.
            /// </summary>
            public string costom32
            {
                get
                {
                    return m_costom32;
                }
                set
                {
                    m_costom32 = value;
                }
            }
            string m_costom32;

            /// <summary>
            /// The SysDiy series changes type by number: 1 to 5 are strings, 6 to 10 decimals, 11
            /// to 26 strings, 27 to 31 decimals, and 32 a DateTime. Code that handles them by index
            /// must switch on the type for each number.
            /// </summary>
            public string SysDiy1
            {
                get
                {
                    return m_sysDiy1;
                }
                set
                {
                    m_sysDiy1 = value;
                }
            }
            string m_sysDiy1;

            public string SysDiy2
            {
                get
                {
                    return m_sysDiy2;
                }
                set
                {
                    m_sysDiy2 = value;
                }
            }
            string m_sysDiy2;

            public string SysDiy3
            {
                get
                {
                    return m_sysDiy3;
                }
                set
                {
                    m_sysDiy3 = value;
                }
            }
            string m_sysDiy3;

            public string SysDiy4
            {
                get
                {
                    return m_sysDiy4;
                }
                set
                {
                    m_sysDiy4 = value;
                }
            }
            string m_sysDiy4;

            public string SysDiy5
            {
                get
                {
                    return m_sysDiy5;
                }
                set
                {
                    m_sysDiy5 = value;
                }
            }
            string m_sysDiy5;

            /// <summary>
            /// SysDiy6 to SysDiy10 are decimals, so they read 0 rather than null when unset.
            /// </summary>
            public decimal SysDiy6
            {
                get
                {
                    return m_sysDiy6;
                }
                set
                {
                    m_sysDiy6 = value;
                }
            }
            decimal m_sysDiy6;

            public decimal SysDiy7
            {
                get
                {
                    return m_sysDiy7;
                }
                set
                {
                    m_sysDiy7 = value;
                }
            }
            decimal m_sysDiy7;

            public decimal SysDiy8
            {
                get
                {
                    return m_sysDiy8;
                }
                set
                {
                    m_sysDiy8 = value;
                }
            }
            decimal m_sysDiy8;

            public decimal SysDiy9
            {
                get
                {
                    return m_sysDiy9;
                }
                set
                {
                    m_sysDiy9 = value;
                }
            }
            decimal m_sysDiy9;

            public decimal SysDiy10
            {
                get
                {
                    return m_sysDiy10;
                }
                set
                {
                    m_sysDiy10 = value;
                }
            }
            decimal m_sysDiy10;

            /// <summary>
            /// SysDiy11 to SysDiy26 go back to strings and read null until set.
            /// </summary>
            public string SysDiy11
            {
                get
                {
                    return m_sysDiy11;
                }
                set
                {
                    m_sysDiy11 = value;
                }
            }
            string m_sysDiy11;

            public string SysDiy12
            {
                get
                {
                    return m_sysDiy12;
                }
                set
                {
                    m_sysDiy12 = value;
                }
            }
            string m_sysDiy12;

            public string SysDiy13
            {
                get
                {
                    return m_sysDiy13;
                }
                set
                {
                    m_sysDiy13 = value;
                }
            }
            string m_sysDiy13;

            public string SysDiy14
            {
                get
                {
                    return m_sysDiy14;
                }
                set
                {
                    m_sysDiy14 = value;
                }
            }
            string m_sysDiy14;

            public string SysDiy15
            {
                get
                {
                    return m_sysDiy15;
                }
                set
                {
                    m_sysDiy15 = value;
                }
            }
            string m_sysDiy15;

            public string SysDiy16
            {
                get
                {
                    return m_sysDiy16;
                }
                set
                {
                    m_sysDiy16 = value;
                }
            }
            string m_sysDiy16;

            public string SysDiy17
            {
                get
                {
                    return m_sysDiy17;
                }
                set
                {
                    m_sysDiy17 = value;
                }
            }
            string m_sysDiy17;

            public string SysDiy18
            {
                get
                {
                    return m_sysDiy18;
                }
                set
                {
                    m_sysDiy18 = value;
                }
            }
            string m_sysDiy18;

            public string SysDiy19
            {
                get
                {
                    return m_sysDiy19;
                }
                set
                {
                    m_sysDiy19 = value;
                }
            }
            string m_sysDiy19;

            public string SysDiy20
            {
                get
                {
                    return m_sysDiy20;
                }
                set
                {
                    m_sysDiy20 = value;
                }
            }
            string m_sysDiy20;

            public string SysDiy21
            {
                get
                {
                    return m_sysDiy21;
                }
                set
                {
                    m_sysDiy21 = value;
                }
            }
            string m_sysDiy21;

            public string SysDiy22
            {
                get
                {
                    return m_sysDiy22;
                }
                set
                {
                    m_sysDiy22 = value;
                }
            }
            string m_sysDiy22;

            public string SysDiy23
            {
                get
                {
                    return m_sysDiy23;
                }
                set
                {
                    m_sysDiy23 = value;
                }
            }
            string m_sysDiy23;

            public string SysDiy24
            {
                get
                {
                    return m_sysDiy24;
                }
                set
                {
                    m_sysDiy24 = value;
                }
            }
            string m_sysDiy24;

            public string SysDiy25
            {
                get
                {
                    return m_sysDiy25;
                }
                set
                {
                    m_sysDiy25 = value;
                }
            }
            string m_sysDiy25;

            public string SysDiy26
            {
                get
                {
                    return m_sysDiy26;
                }
                set
                {
                    m_sysDiy26 = value;
                }
            }
            string m_sysDiy26;

            /// <summary>
            /// SysDiy27 to SysDiy31 are decimals again. An unset value reads 0 and cannot be told
            /// apart from an explicit 0.
            /// </summary>
            public decimal SysDiy27
            {
                get
                {
                    return m_sysDiy27;
                }
                set
                {
                    m_sysDiy27 = value;
                }
            }
            decimal m_sysDiy27;

            public decimal SysDiy28
            {
                get
                {
                    return m_sysDiy28;
                }
                set
                {
                    m_sysDiy28 = value;
                }
            }
            decimal m_sysDiy28;

            public decimal SysDiy29
            {
                get
                {
                    return m_sysDiy29;
                }
                set
                {
                    m_sysDiy29 = value;
                }
            }
            decimal m_sysDiy29;

            public decimal SysDiy30
            {
                get
                {
                    return m_sysDiy30;
                }
                set
                {
                    m_sysDiy30 = value;
                }
            }
            decimal m_sysDiy30;

            public decimal SysDiy31
            {
                get
                {
                    return m_sysDiy31;
                }
                set
                {
                    m_sysDiy31 = value;
                }
            }
            decimal m_sysDiy31;

            /// <summary>
            /// SysDiy32 is the only DateTime in the SysDiy series. It reads DateTime.MinValue until
            /// set and can never be null.
            /// </summary>
            public DateTime SysDiy32
            {
                get
                {
                    return m_sysDiy32;
                }
                set
                {
                    m_sysDiy32 = value;
                }
            }
            DateTime m_sysDiy32;

            /// <summary>
            ///记录选择的作业种类
            /// </summary>
            public string OperationSort
            {
                get { return m_OperationSort; }
                set { m_OperationSort = value; }
            }
            string m_OperationSort;

            /// <summary>
            ///记录选择的施工类型
            /// </summary>
            public string RepairMode
            {
                get { return m_RepairMode; }
                set { m_RepairMode = value; }
            }
            string m_RepairMode;

            /// <summary>
            ///油表
            /// </summary>
            public string Oil
            {
                get { return m_Oil; }
                set { m_Oil = value; }
            }
            string m_Oil;

            /// <summary>
            ///公里数
            /// </summary>
            public string Mileage
            {
                get { return m_Mileage; }
                set { m_Mileage = value; }
            }
            string m_Mileage;

            /// <summary>
            ///外加项目
            /// </summary>
            public string EpibolyItem
            {
                get { return m_EpibolyItem; }
                set { m_EpibolyItem = value; }
            }
            string m_EpibolyItem;

            /// <summary>
            /// 其他项目
            /// </summary>
            public string OtherItem
            {
                get { return m_OtherItem; }
                set { m_OtherItem = value; }
            }
            string m_OtherItem;

            /// <summary>
            /// Status is free text with no validation. It is unrelated to the int fields billstate
            /// and state.
            /// </summary>
            public string Status
            {
                get
                {
                    return m_Status;
                }
                set
                {
                    m_Status = value;
                }
            }
            string m_Status;

            /// <summary>
            /// ManHourTotal, ManHourTax and ManHourTaxTotal are three stored decimals, and nothing
            /// here adds them. For example, setting ManHourTotal to 100 and ManHourTax to 13 leaves
            /// ManHourTaxTotal at 0 until it is assigned.
            /// </summary>
            public decimal ManHourTotal
            {
                get
                {
                    return m_ManHourTotal;
                }
                set
                {
                    m_ManHourTotal = value;
                }
            }
            decimal m_ManHourTotal;

            public decimal ManHourTax
            {
                get
                {
                    return m_ManHourTax;
                }
                set
                {
                    m_ManHourTax = value;
                }
            }
            decimal m_ManHourTax;

            public decimal ManHourTaxTotal
            {
                get
                {
                    return m_ManHourTaxTotal;
                }
                set
                {
                    m_ManHourTaxTotal = value;
                }
            }
            decimal m_ManHourTaxTotal;

            /// <summary>
            /// PTypeTotal, PTypeTax and PTypeTaxTotal follow the same rule: each holds only what
            /// was assigned, and changing one does not update the others.
            /// </summary>
            public decimal PTypeTotal
            {
                get
                {
                    return m_PTypeTotal;
                }
                set
                {
                    m_PTypeTotal = value;
                }
            }
            decimal m_PTypeTotal;

            public decimal PTypeTax
            {
                get
                {
                    return m_PTypeTax;
                }
                set
                {
                    m_PTypeTax = value;
                }
            }
            decimal m_PTypeTax;

            public decimal PTypeTaxTotal
            {
                get
                {
                    return m_PTypeTaxTotal;
                }
                set
                {
                    m_PTypeTaxTotal = value;
                }
            }
            decimal m_PTypeTaxTotal;

            /// <summary>
            /// EpibolyTotal is separate from the earlier epibolycosttotal, and OtherTotal below is
            /// separate from everything else. None of them is summed into totalmoney.
            /// </summary>
            public decimal EpibolyTotal
            {
                get
                {
                    return m_EpibolyTotal;
                }
                set
                {
                    m_EpibolyTotal = value;
                }
            }
            decimal m_EpibolyTotal;

            public decimal OtherTotal
            {
                get
                {
                    return m_OtherTotal;
                }
                set
                {
                    m_OtherTotal = value;
                }
            }
            decimal m_OtherTotal;

            /// <summary>
            /// inpricetype is declared as a decimal, so it accepts fractional values. No rounding
            /// or range check is applied.
            /// </summary>
            public decimal inpricetype
            {
                get
                {
                    return m_inpricetype;
                }
                set
                {
                    m_inpricetype = value;
                }
            }
            decimal m_inpricetype;

            /// <summary>
            /// 保险总金额
            /// </summary>
            public decimal insurancealltotal
            {
                // insurancealltotal is not computed from ManHourInsuranceTotal,
                // PTypeInsuranceTotal or summoneytotal. For example, setting the first two to 300
                // and 200 leaves both insurancealltotal and summoneytotal at 0.
                get
                {
                    return m_insurancealltotal;
                }
                set
                {
                    m_insurancealltotal = value;
                }
            }
            decimal m_insurancealltotal;


            #region 其它属性

            /// <summary>
            /// 业务往来单位 '往来单位表BType[From:BTypeID-->btypeId]'
            /// </summary>
            public string bfullname1
            {
                // bfullname1 is a second name string alongside bfullname. Neither is filled from
                // btypeid or from the other.
                get { return m_bfullname1; }
                set { m_bfullname1 = value; }
            }
            string m_bfullname1;

            /// <summary>
            /// 是否返款
            /// </summary>
            public string isfeeback
            {
                // isfeeback is a string even though its summary describes a yes/no choice. null,
                // an empty string and "0" are three distinct values here.
                get { return m_isfeeback; }
                set { m_isfeeback = value; }
            }
            string m_isfeeback;

            /// <summary>
            /// 发票金额
            /// </summary>
            public decimal invoicemoney
            {
                // invoicemoney and ninvoicemoney share the same summary but use separate fields.
                // Neither is converted into the other by rate.
                get { return m_invoicemoney; }
                set { m_invoicemoney = value; }
            }
            decimal m_invoicemoney;
            /// <summary>
            /// 发票金额
            /// </summary>
            public decimal ninvoicemoney
            {
                get { return m_ninvoicemoney; }
                set { m_ninvoicemoney = value; }
            }
            decimal m_ninvoicemoney;

            /// <summary>
            /// 领用单收回是否已确认
            /// </summary>
            public int ifconfirm
            {
                // ifconfirm is an int that reads 0 on a new bill. Nothing here sets it when other
                // state changes.
                get { return m_ifconfirm; }
                set { m_ifconfirm = value; }
            }
            int m_ifconfirm;

            /// <summary>
            /// 收入配置方式 0--正常 1--跟随出入库设置
            /// </summary>
            public int feededucttype
            {
                // feededucttype lists codes 0 and 1, and 0 is also the unset default, so an
                // unassigned bill reads as the first code.
                get { return m_feededucttype; }
                set { m_feededucttype = value; }
            }
            int m_feededucttype;

            /// <summary>
            /// 短缺库存标记 0--不可生成 1--可生成
            /// </summary>
            public int transfertype
            {
                // transfertype has the same shape: codes 0 and 1, default 0, and any other int is
                // stored unchecked.
                get { return m_transfertype; }
                set { m_transfertype = value; }
            }
            int m_transfertype;

            /// <summary>
            /// pricedatacode and pricedataname form a code and name pair that the caller must keep
            /// in step, since neither is looked up from the other.
            /// </summary>
            public string pricedatacode
            {
                get
                {
                    return m_pricedatacode;
                }
                set
                {
                    m_pricedatacode = value;
                }
            }
            string m_pricedatacode;

            public string pricedataname
            {
                get
                {
                    return m_pricedataname;
                }
                set
                {
                    m_pricedataname = value;
                }
            }
            string m_pricedataname;

            /// <summary>
            /// freeprice, unitprice and taxprice are independent int fields, each read as 0 until
            /// set.
            /// </summary>
            public int freeprice
            {
                get
                {
                    return m_freeprice;
                }
                set
                {
                    m_freeprice = value;
                }
            }
            int m_freeprice;

            public int unitprice
            {
                get
                {
                    return m_unitprice;
                }
                set
                {
                    m_unitprice = value;
                }
            }
            int m_unitprice;

            /// <summary>
            ///折后定价反算:0-成本价;1-零售价;2-会员价
            /// </summary>
            public int discountprice
            {
                // discountprice lists codes 0 to 2, so the unset default 0 is the same as the
                // first listed option. Values outside the list are accepted.
                get
                {
                    return m_discountprice;
                }
                set
                {
                    m_discountprice = value;
                }
            }
            int m_discountprice;

            public int taxprice
            {
                get
                {
                    return m_taxprice;
                }
                set
                {
                    m_taxprice = value;
                }
            }
            int m_taxprice;

            /// <summary>
            /// 区分理赔维修后的预审状态(1-预审 2-审核 3-撤销)
            /// </summary>
            public int state
            {
                // state lists codes 1 to 3, so a fresh bill's value of 0 matches none of them.
                // Readers need a case for 0 and for any other unlisted value.
                get
                {
                    return m_state;
                }
                set
                {
                    m_state = value;
                }
            }
            int m_state;

            public int prepricenum
            {
                get
                {
                    return m_prepricenum;
                }
                set
                {
                    m_prepricenum = value;
                }
            }
            int m_prepricenum;

            public int billid
            {
                get
                {
                    return m_billid;
                }
                set
                {
                    m_billid = value;
                }
            }
            int m_billid;

            public int promostyleptype
            {
                get
                {
                    return m_promostyleptype;
                }
                set
                {
                    m_promostyleptype = value;
                }
            }
            int m_promostyleptype;

            public int promostylediscount
            {
                get
                {
                    return m_promostylediscount;
                }
                set
                {
                    m_promostylediscount = value;
                }
            }
            int m_promostylediscount;

            /// <summary>
            /// vipconfig, kconfig, econfig, pconfig and bconfig are five independent ints. Setting
            /// one changes only its own field.
            /// </summary>
            public int vipconfig
            {
                get
                {
                    return m_vipconfig;
                }
                set
                {
                    m_vipconfig = value;
                }
            }
            int m_vipconfig;

            public int kconfig
            {
                get
                {
                    return m_kconfig;
                }
                set
                {
                    m_kconfig = value;
                }
            }
            int m_kconfig;

            public int econfig
            {
                get
                {
                    return m_econfig;
                }
                set
                {
                    m_econfig = value;
                }
            }
            int m_econfig;

            public int pconfig
            {
                get
                {
                    return m_pconfig;
                }
                set
                {
                    m_pconfig = value;
                }
            }
            int m_pconfig;

            public int bconfig
            {
                get
                {
                    return m_bconfig;
                }
                set
                {
                    m_bconfig = value;
                }
            }
            int m_bconfig;

            /// <summary>
            /// accumulatedprofits, doublediscount, bindtype, reachcondition and giftstype are
            /// further unchecked ints. Each reads 0 until assigned.
            /// </summary>
            public int accumulatedprofits
            {
                get
                {
                    return m_accumulatedprofits;
                }
                set
                {
                    m_accumulatedprofits = value;
                }
            }
            int m_accumulatedprofits;

            public int doublediscount
            {
                get
                {
                    return m_doublediscount;
                }
                set
                {
                    m_doublediscount = value;
                }
            }
            int m_doublediscount;

            public int bindtype
            {
                get
                {
                    return m_bindtype;
                }
                set
                {
                    m_bindtype = value;
                }
            }
            int m_bindtype;

            public int reachcondition
            {
                get
                {
                    return m_reachcondition;
                }
                set
                {
                    m_reachcondition = value;
                }
            }
            int m_reachcondition;

            public int giftstype
            {
                get
                {
                    return m_giftstype;
                }
                set
                {
                    m_giftstype = value;
                }
            }
            int m_giftstype;

            /// <summary>
            /// enddate is a string backed by m_enddate, separate from EndDate, which is a DateTime.
            /// starttime and endtime below are strings as well, so any date or time format they
            /// hold is set by the caller.
            /// </summary>
            public string enddate
            {
                get
                {
                    return m_enddate;
                }
                set
                {
                    m_enddate = value;
                }
            }
            string m_enddate;

            public string starttime
            {
                get
                {
                    return m_starttime;
                }
                set
                {
                    m_starttime = value;
                }
            }
            string m_starttime;

            public string endtime
            {
                get
                {
                    return m_endtime;
                }
                set
                {
                    m_endtime = value;
                }
            }
            string m_endtime;

            public string priceday
            {
                get
                {
                    return m_priceday;
                }
                set
                {
                    m_priceday = value;
                }
            }
            string m_priceday;

            public string calculatestyle
            {
                get
                {
                    return m_calculatestyle;
                }
                set
                {
                    m_calculatestyle = value;
                }
            }
            string m_calculatestyle;

            /// <summary>
            /// vailddate is spelled as written and is backed by m_Vailddate. It is text, not a
            /// DateTime.
            /// </summary>
            public string vailddate
            {
                get
                {
                    return m_Vailddate;
                }
                set
                {
                    m_Vailddate = value;
                }
            }
            string m_Vailddate;

            /// <summary>
            /// createdate is a string as well, distinct from billdate and other DateTime fields.
            /// </summary>
            public string createdate
            {
                get
                {
                    return m_createdate;
                }
                set
                {
                    m_createdate = value;
                }
            }
            string m_createdate;

            /// <summary>
            /// deletedr and deleteddate are backed by m_deleteDr and m_deleteDate. Both are
            /// strings, and neither is set automatically.
            /// </summary>
            public string deletedr
            {
                get
                {
                    return m_deleteDr;
                }
                set
                {
                    m_deleteDr = value;
                }
            }
            string m_deleteDr;

            public string deleteddate
            {
                get
                {
                    return m_deleteDate;
                }
                set
                {
                    m_deleteDate = value;
                }
            }
            string m_deleteDate;

            /// <summary>
            /// vipenable, btypeenable and vbenable are ints rather than bools, so values other than
            /// 0 and 1 are stored as given.
            /// </summary>
            public int vipenable
            {
                get
                {
                    return m_vipEnable;
                }
                set
                {
                    m_vipEnable = value;
                }
            }
            int m_vipEnable;

            public int btypeenable
            {
                get
                {
                    return m_btypeEnable;
                }
                set
                {
                    m_btypeEnable = value;
                }
            }
            int m_btypeEnable;

            public int vbenable
            {
                get
                {
                    return m_vbEnable;
                }
                set
                {
                    m_vbEnable = value;
                }
            }
            int m_vbEnable;

            /// <summary>
            /// beforepromobillnumberid and promoruleid are independent ints. Neither is checked
            /// against the bill's own billnumberid.
            /// </summary>
            public int beforepromobillnumberid
            {
                get
                {
                    return m_beforePromoBillNumberID;
                }
                set
                {
                    m_beforePromoBillNumberID = value;
                }
            }
            int m_beforePromoBillNumberID;

            public int promoruleid
            {
                get
                {
                    return m_promoRuleID;
                }
                set
                {
                    m_promoRuleID = value;
                }
            }
            int m_promoRuleID;

            /// <summary>
            /// 折耗业务类型
            /// </summary>
            public int AssetBusinessTypeId
            {
                get { return m_AssetBusinessTypeId; }
                set { m_AssetBusinessTypeId = value; }
            }
            int m_AssetBusinessTypeId;

            /// <summary>
            ///促销信息
            /// </summary>
            public string PromotionMsg
            {
                get
                {
                    return m_PromotionMsg;
                }
                set
                {
                    m_PromotionMsg = value;
                }
            }
            string m_PromotionMsg;

            /// <summary>
            /// isyapi is an int, and yapiorderid below is a string. Setting the flag does not
            /// require the id, and the id does not require the flag.
            /// </summary>
            public int isyapi
            {
                get { return m_isyapi; }
                set { m_isyapi = value; }
            }
            int m_isyapi;

            public string yapiorderid
            {
                get { return m_yapiorderid; }
                set { m_yapiorderid = value; }
            }
            string m_yapiorderid;

            public string pricebillindexid
            {
                get
                {
                    return m_pricebillindexid;
                }
                set
                {
                    m_pricebillindexid = value;
                }
            }
            string m_pricebillindexid;

            public int ktypesconfig
            {
                get
                {
                    return m_ktypesconfig;
                }
                set
                {
                    m_ktypesconfig = value;
                }
            }
            int m_ktypesconfig;

            public string usercode
            {
                get
                {
                    return m_usercode;
                }
                set
                {
                    m_usercode = value;
                }
            }
            string m_usercode;

            public string pricetablefullname
            {
                get
                {
                    return m_pricetablefullname;
                }
                set
                {
                    m_pricetablefullname = value;
                }
            }
            string m_pricetablefullname;

            /// <summary>
            ///单据制单人代码
            /// </summary>
            public string createid
            {
                // createid is independent of usercode and of UpdateE further down. Nothing here
                // records who made a change.
                get
                {
                    return m_createid;
                }
                set
                {
                    m_createid = value;
                }
            }
            string m_createid;

            /// <summary>
            /// 该单据的最迟出库时间
            /// </summary>
            public string StockQtyEndDate
            {
                // StockQtyEndDate is stored as text, not as a DateTime, so any comparison with
                // dates needs parsing by the reader.
                get { return m_StockQtyEndDate; }
                set { m_StockQtyEndDate = value; }
            }
            string m_StockQtyEndDate;
            /// <summary>
            /// 送货地(单据表CarDocBillXianXing)
            /// </summary>
            public string DeliveryAddress
            {
                get { return m_DeliveryAddress; }
                set { m_DeliveryAddress = value; }
            }
            string m_DeliveryAddress;
            /// <summary>
            /// 计划要求到料日期
            /// </summary>
            public DateTime headRequestDate
            {
                get { return m_headRequestDate; }
                set { m_headRequestDate = value; }
            }
            DateTime m_headRequestDate;
            /// <summary>
            /// 总数量
            /// </summary>
            public int TotalQty
            {
                // TotalQty is an int, so it holds whole numbers only. A caller that fills it from
                // decimal row quantities must convert, and an explicit cast from decimal drops the
                // fractional part.
                get { return m_TotalQty; }
                set { m_TotalQty = value; }
            }
            int m_TotalQty;
            /// <summary>
            /// 价税合计
            /// </summary>
            public decimal TaxTotalMoney
            {
                // TaxTotalMoney is independent of tax, ntaxtotalmoney and the detail rows. It
                // holds only the value a caller assigned.
                get { return m_TaxTotalMoney; }
                set { m_TaxTotalMoney = value; }
            }
            decimal m_TaxTotalMoney;
            /// <summary>
            /// 单据类型
            /// </summary>
            public byte TaskType
            {
                // TaskType is a byte, so it holds 0 to 255. Assigning an int needs a cast, and in
                // an unchecked context (byte)256 becomes 0.
                get { return m_TaskType; }
                set { m_TaskType = value; }
            }
            byte m_TaskType;
            /// <summary>
            /// RedWord is an int with no range check, and it reads 0 until assigned.
            /// </summary>
            public int RedWord
            {
                get { return m_RedWord; }
                set { m_RedWord = value; }
            }
            int m_RedWord;
            /// <summary>
            /// 强制审核
            /// </summary>
            public bool IfCheck
            {
                // IfCheck is a bool and is not linked to CommissionConfirm. Setting IfCheck to
                // true leaves CommissionConfirm at 0.
                get { return m_IfCheck; }
                set { m_IfCheck = value; }
            }
            bool m_IfCheck;
            public string UpdateE
            {
                get { return m_UpdateE; }
                set { m_UpdateE = value; }
            }
            string m_UpdateE;

            /// <summary>
            /// 调价单生成要价配置 0:不生成 1:生成
            /// </summary>
            public int adpricetype
            {
                // adpricetype lists 0 and 1, and 0 is also the unset default. Values such as 2 are
                // stored unchecked.
                get
                {
                    return m_adpricetype;
                }
                set
                {
                    m_adpricetype = value;
                }
            }
            int m_adpricetype;

            /// <summary>
            /// Reconciliation is a free string that reads null until set.
            /// </summary>
            public string Reconciliation
            {
                get
                {
                    return m_Reconciliation;
                }
                set
                {
                    m_Reconciliation = value;
                }
            }
            string m_Reconciliation;

            /// <summary>
            /// AtypeId2 is a separate string from AtypeId1 and atypeid. None of the three is filled
            /// from another.
            /// </summary>
            public string AtypeId2
            {
                get
                {
                    return m_AtypeId2;
                }
                set
                {
                    m_AtypeId2 = value;
                }
            }
            string m_AtypeId2;

            /// <summary>
            /// 实收成本总计 根据快捷支付动态变化
            /// </summary>
            public decimal ChargeOffTotal
            {
                // The property itself only stores a value. Any change that follows from a payment
                // choice comes from callers assigning it, since nothing in this class recomputes
                // it.
                get { return m_ChargeOffTotal; }
                set { m_ChargeOffTotal = value; }
            }
            decimal m_ChargeOffTotal;

            /// <summary>
            /// 外币实收成本总计 根据快捷支付动态变化
            /// </summary>
            public decimal NChargeOffTotal
            {
                get { return m_NChargeOffTotal; }
                set { m_NChargeOffTotal = value; }
            }
            decimal m_NChargeOffTotal;
            /// <summary>
            /// 是否组合样式
            /// </summary>
            public int iscombinationstyle
            {
                get { return m_iscombinationstyle; }
                set { m_iscombinationstyle = value; }
            }
            int m_iscombinationstyle;

            /// <summary>
            /// 仓单实出库时长
            /// </summary>
            public int warehouseoutday
            {
                // warehouseoutday is an int backed by m_warehouseoutday, while warehouseOutDay
                // below is a string backed by m_warehouseOutDay. They differ in type and field, so
                // setting warehouseoutday to 5 leaves warehouseOutDay null.
                get
                {
                    return m_warehouseoutday;
                }
                set
                {
                    m_warehouseoutday = value;
                }
            }
            int m_warehouseoutday;
            /// <summary>
            /// 客户交货时长
            /// </summary>
            public string warehouseOutDay
            {
                // warehouseOutDay stores text and is never converted to or from the int
                // warehouseoutday.
                get
                {
                    return m_warehouseOutDay;
                }
                set
                {
                    m_warehouseOutDay = value;
                }
            }
            string m_warehouseOutDay;
            /// <summary>
            /// 入库期限
            /// </summary>
            public int stockindeadline
            {
                // stockindeadline is an int, while StockInDeadline below is a string with the same
                // summary. The two are stored separately and never synchronized.
                get
                {
                    return m_stockindeadline;
                }
                set
                {
                    m_stockindeadline = value;
                }
            }
            int m_stockindeadline;
            /// <summary>
            /// 入库期限
            /// </summary>
            public string StockInDeadline
            {
                // StockInDeadline reads null until set, even when stockindeadline holds a value.
                get
                {
                    return m_StockInDeadline;
                }
                set
                {
                    m_StockInDeadline = value;
                }
            }
            string m_StockInDeadline;
            /// <summary>
            ///是否需要物流 
            /// </summary>
            public int IsNeedTransport
            {
                // IsNeedTransport is an int flag. The transporter, shipper and freight fields are
                // not cleared or required based on its value.
                get { return m_IsNeedTransport; }
                set { m_IsNeedTransport = value; }
            }
            int m_IsNeedTransport;
            /// <summary>
            /// 物流商代码
            /// </summary>
            public string transporterid 
            { 
                // transporterid and transporterfullname form a pair the caller must keep in step.
                // transporterid is also separate from the earlier transportid.
                get{return m_transporterid;}
                set { m_transporterid = value; } 
            }
            string m_transporterid;
            /// <summary>
            /// 物流商名称
            /// </summary>
            public string transporterfullname 
            {
                get { return m_transporterfullname; }
                set { m_transporterfullname = value; }
            }
            string m_transporterfullname;
            /// <summary>
            /// 发货地名称
            /// </summary>
            public string shipperfullname
            {
                // shipperfullname, shipperperson and shippertel are independent strings. They have
                // no link to the freight recipient fields above.
                get
                {
                    return m_shipperfullname;
                }
                set
                {
                    m_shipperfullname = value;
                }
            }
            string m_shipperfullname;
            /// <summary>
            /// 发货人
            /// </summary>
            public string shipperperson
            {
                get
                {
                    return m_shipperperson;
                }
                set
                {
                    m_shipperperson = value;
                }
            }
            string m_shipperperson;
            /// <summary>
            /// 发货人电话
            /// </summary>
            public string shippertel
            {
                get
                {
                    return m_shippertel;
                }
                set
                {
                    m_shippertel = value;
                }
            }
            string m_shippertel;
            /// <summary>
            /// 物流单号
            /// </summary>
            public string transportno 
            {
                // transportno is separate from waybillcode near the top. Setting one does not fill
                // the other.
                get
                {
                    return m_transportno;
                }
                set
                {
                    m_transportno = value;
                }
            }
            string m_transportno;
            /// <summary>
            /// 物流费用合计
            /// </summary>
            public decimal totalfreight
            {
                // totalfreight is a stored decimal. isfreightmoney does not decide whether it is
                // added to any total, because no total is computed in this class.
                get
                {
                    return m_totalfreight;
                }
                set
                {
                    m_totalfreight = value;
                }
            }
            decimal m_totalfreight;
            #endregion

            /// <summary>
            /// 上游业务类型,原单类型
            /// </summary>
            public object frombilltype
            {
                // frombilltype is typed object, so it accepts any value: value types such as int
                // are boxed, and it reads null until set. Readers must check the runtime type
                // before casting. For example, storing the int 2 and then casting to string throws
                // InvalidCastException.
                get
                {
                    return m_frombilltype;
                }
                set
                {
                    m_frombilltype = value;
                }
            }
            object m_frombilltype;
    }
}
