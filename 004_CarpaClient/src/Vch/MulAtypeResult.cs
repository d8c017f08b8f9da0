/*
 * Bundles a goods bill UI, hidden fields, a selector edit and a number edit with bill strings and
 * numeric settings, so they can be passed around as one object. Three constructors fill different
 * subsets of these. The first two take the GoodsBillUI, IsMult, rate and cid, and the second also
 * takes a second hidden field. The third takes totalmoney and retail instead. Any field a
 * constructor skips keeps its default (null or 0) until the matching property sets it. The control
 * properties never return null: they return a new, empty control in place of a missing one.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common;

namespace CarpaClient.Vch
{
    public class MulAtypeResult
    {
        private HiddenField multatype;     //多选供应商的类
        private HiddenField multbrand;     //多选商品品牌类

        //非适用属性备注
        private XWSelectorEdit atype;      //多选供应商的类
        private NumberEdit totalinmoney;   //多选总的入货金额

        private decimal totalmoney;        //多选总的入货金额
        private string vipcardno;          //多选卡号
        private string billdate;           //单据日期
        private string billtype;           //单据类型
        private decimal retail;            //合计折扣金额
        private int isreadonly;            //是否允许修改        //非适用参数备注
        private string stypeid;            //品牌                //非适用参数备注
        /// <summary>
        /// No constructor sets this; it stays 0 until ModifyAuditBill is assigned.
        /// </summary>
        private int modifyAuditBill;       //是否是修改审核单据   
        /// <summary>
        /// Only the first two constructors set this. An object built with the third constructor
        /// keeps 0 here, as do IsMult and cid, and pack stays null.
        /// </summary>
        public decimal rate;               //存储的是最大的税率
        public int IsMult;
        public int cid;
        public GoodsBillUI pack;
        public string banderTypeIdStr; //带商品品牌选项的
        /// <summary>
        /// Leaves multbrand null, so MultBrand returns a new empty HiddenField, and leaves
        /// totalmoney and retail at 0.
        /// </summary>
        public MulAtypeResult(GoodsBillUI pack, int IsMult, HiddenField multatype, XWSelectorEdit atype, NumberEdit totalinmoney,
                              string vipcardno,string billdate,string billtype,int isReadOnly,string stypeid, decimal rate, int cid)  
        {
            this.multatype = multatype;
            this.atype = atype;
            this.totalinmoney = totalinmoney;
            this.vipcardno = vipcardno;
            this.billdate = billdate;
            this.billtype = billtype;
            this.isreadonly = isReadOnly;
            this.stypeid = stypeid;
            this.rate = rate;
            this.IsMult = IsMult;
            this.cid = cid;
            this.pack = pack;
        }

        /// <summary>
        /// Same as the first constructor, except that the multBrand argument is also stored.
        /// </summary>
        public MulAtypeResult(GoodsBillUI pack, int IsMult, HiddenField multatype, HiddenField multBrand, XWSelectorEdit atype, NumberEdit totalinmoney,
                             string vipcardno, string billdate, string billtype, int isReadOnly, string stypeid, decimal rate, int cid)
        {
            this.multatype = multatype;
            this.multbrand = multBrand;
            this.atype = atype;
            this.totalinmoney = totalinmoney;
            this.vipcardno = vipcardno;
            this.billdate = billdate;
            this.billtype = billtype;
            this.isreadonly = isReadOnly;
            this.stypeid = stypeid;
            this.rate = rate;
            this.IsMult = IsMult;
            this.cid = cid;
            this.pack = pack;
        }

        /// <summary>
        /// Stores totalmoney and retail, which the other constructors skip, but takes no
        /// GoodsBillUI, IsMult, rate or cid.
        /// </summary>
        public MulAtypeResult(HiddenField multatype, XWSelectorEdit atype, NumberEdit totalinmoney,
                     string vipcardno, string billdate, string billtype,decimal totalmoney,int isReadOnly,
                  decimal retail, string stypeid)
        {
            this.multatype = multatype;
            this.atype = atype;
            this.totalinmoney = totalinmoney;
            this.vipcardno = vipcardno;
            this.billdate = billdate;
            this.billtype = billtype;
            this.totalmoney = totalmoney;
            this.isreadonly = isReadOnly;
            this.retail = retail;
            this.stypeid = stypeid;
        }

        public HiddenField MultAtype 
        {
            // While the field is null, every read returns a new HiddenField, so two reads give
            // different instances and anything set on the returned control is not kept here. Only
            // the setter stores a control.
            get { return multatype ?? new HiddenField(); }
            set { this.multatype = value; }
        }

        public HiddenField MultBrand
        {
            get { return multbrand ?? new HiddenField(); }
            set { this.multbrand = value; }
        }

        //制作卡号赋值
        public string VipCardNo
        {
            // Unlike the control properties, this has no fallback and can return null.
            get { return vipcardno; }
            set { this.vipcardno = value; }
        }

        public XWSelectorEdit Atype
        {
            // Same fallback as MultAtype: a fresh XWSelectorEdit on each read while the field is
            // null.
            get { return atype ?? new XWSelectorEdit(); }
            set { this.atype = value; }
        }

        public NumberEdit TotalInMoney
        {
            // Same fallback, with a new NumberEdit.
            get { return totalinmoney ?? new NumberEdit(); }
            set { this.totalinmoney = value; }
        }

        //非适用属性备注
        public decimal TotalMoney
        {
            get { return totalmoney; }
            set { this.totalmoney = value; }
        }

        public string BillDate
        {
            get { return billdate; }
            set { this.billdate = value; }
        }
        

        public string BillType
        {
            get { return billtype; }
            set { this.billtype = value; }
        }

        public int IsReadOnly
        {
            get { return isreadonly; }
            set { this.isreadonly = value; }
        }

        public int ModifyAuditBill
        {
            get { return modifyAuditBill; }
            set { this.modifyAuditBill = value; }
        }

        public decimal Retail
        {
            get { return retail; }
            set { this.retail = value; }
        }

        public string Stypeid
        {
            get { return stypeid; }
            set { this.stypeid = value; }
        }
    }
}
