/*
 * Bill is a flat, serializable record of one voucher. It holds header fields for parties, stores,
 * dates, money in local and original currency, repair and after-sales data, plus nested lists of
 * Detail, RepairAttempDetail, AtypeDetail, EtypeDetail and Balance rows and one BillExt. It has no
 * logic beyond the BillType cast; other code fills and reads the public fields directly. Every
 * list property starts null, while Ext starts as a new BillExt. Several fields differ from others
 * only by letter case or a trailing digit, and each of them is a separate field.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common;

namespace CarpaServer.Vch {
    /// <summary>
    /// 对过去的Bill对象的数据列进行精简
    /// </summary>
    [Serializable]
    public class Bill : ObjectHashMapper {
        /// <summary>
        /// Main line items; like every list property in this class it has no initializer, so it is
        /// null until set and readers must check before iterating.
        /// </summary>
        private IList<Detail> details;
        public IList<Detail> Details {
            get { return this.details; }
            set { this.details = value; }
        }

        private IList<Detail> details2;        //当前单据和小票单据的detail明细和支付方式
        public IList<Detail> Details2 {
            get { return this.details2; }
            set { this.details2 = value; }
        }

        private IList<Detail> details_HelpItem;        //辅助项目
        public IList<Detail> Details_HelpItem {
            get { return this.details_HelpItem; }
            set { this.details_HelpItem = value; }
        }

        private IList<Detail> details_PType;        //主营商品
        public IList<Detail> Details_PType {
            get { return this.details_PType; }
            set { this.details_PType = value; }
        }

        private IList<Detail> details_RepairItem;   //维修项目
        public IList<Detail> Details_RepairItem {
            get { return this.details_RepairItem; }
            set { this.details_RepairItem = value; }
        }

        /// <summary>
        /// Holds RepairAttempDetail rows, which are Detail lines that also carry their own
        /// EtypeDetail list, so staff rows can sit both here per line and in Details_Etype for the
        /// whole bill.
        /// </summary>
        private IList<RepairAttempDetail> details_Attemp;   //修理分析
        public IList<RepairAttempDetail> Details_Attemp {
            get { return this.details_Attemp; }
            set { this.details_Attemp = value; }
        }

        private IList<AtypeDetail> multAtype;        //多账户detail
        public IList<AtypeDetail> MultAtype {
            get { return this.multAtype; }
            set { this.multAtype = value; }
        }

        private IList<EtypeDetail> details_Etype;        //派工人员detail
        public IList<EtypeDetail> Details_Etype {
            get { return this.details_Etype; }
            set { this.details_Etype = value; }
        }

        /// <summary>
        /// Balance rows, each of which carries its own three GoodsDetail lists.
        /// </summary>
        private IList<Balance> balances;
        public IList<Balance> Balances {
            get { return this.balances; }
            set { this.balances = value; }
        }
        /// <summary>
        /// billguid        billtype            billnumberid    
        /// flag            checkIndex          gridType        
        /// discount        tax                 vipcardno        
        /// vipcardkl       billcode            checke        
        /// checker        
        /// </summary>
        public string billguid = "";
        public int flag;

        ///<summary>
        /// 单据类型
        /// </summary>
        public int billtype;
        /// <summary>
        /// Casts billtype straight to the enum with no range check, so any stored int yields a
        /// BillType value even when the enum has no member for it; nothing here throws on an
        /// unknown number.
        /// </summary>
        public CarpaServer.Common.BillType BillType {
            get { return (CarpaServer.Common.BillType)this.billtype; }
        }
        ///<summary>
        /// 单据号
        /// </summary>
        public int billnumberid;
        public int checkindex;
        public int gridtype;
        public decimal discount;
        public decimal tax;
        public string vipcardno;
        public decimal vipcardkl;
        public DateTime billdate;
        public string billcode;
        public string checke;
        public string checker;
        
        /// <summary>
        /// Backed by a field initialised to a new BillExt, so Ext is non-null on a freshly built
        /// Bill; assigning null through the setter removes that guarantee.
        /// </summary>
        public BillExt Ext {
            get { return this.ext;}
            set { this.ext=value;}
        }
        private BillExt ext = new BillExt();
        #region 显示单据需要的数据

        /// <summary>
        /// Starts as an empty string, whereas etypeid and the other string fields without an
        /// initializer start as null, so checks on these header codes must allow for both.
        /// </summary>
        public string btypeid = string.Empty; //n_BTypeId

        /// <summary>
        /// 供应商、客户
        /// </summary>
        public string etypeid;
        public string efullname;
        /// <summary>
        /// 会计主体 + 经办人
        /// </summary>
        public string bfullname;
        public string dealbname;
        /// <summary>
        /// 销售人员
        /// </summary>
        public string sfullname;
		/// <summary>
		/// 默认仓库
		/// </summary>
		public string kfullname;
		/// <summary>
		/// 调出仓库
		/// </summary>
        public string kfullnameout;
		/// <summary>
		/// 调入仓库
		/// </summary>
        public string kfullnamein;
        public string dfullname;
        public decimal totalInMoney;//实际收款
        
        public int nid;
        public string afullname;

        public decimal preference;//优惠金额
        public decimal customertotal;
        public decimal ncustomertotal;

        public string stypeid = string.Empty; //s_STypeId

        #region 采购和销售清单特有
        public string pFullName; //商品名称
        public string produceModelName;//型号

        /// <summary>
        /// StartDate, EndDate and ReachDate have no initializer and default to DateTime.MinValue,
        /// unlike the lower-case startdate, reachdate and returndate further down, which start at
        /// DateTime.MaxValue; they are distinct fields.
        /// </summary>
        public DateTime StartDate;
        public DateTime EndDate;

        public DateTime ReachDate;

        #endregion

        public int costsale = 0;
        #region DIY定义单
        public int isdiybill = 0;
        public int diybilltypeid = 0;
        #endregion
        #endregion
        public int relateBuySaleBillId;
        public bool ChangeAllStock;
        public string FaPiaoType;
        public string FaPiaoCode;

        //社区版 增加审核人
        public string checkerID;
        public decimal retail; //n_Retail
        public int frombillnumberid = 0;

        public string dtypeid = null;
        /// <summary>
        /// atypeid starts null and is separate from AtypeId1 below; this class does not keep the
        /// two in step.
        /// </summary>
        public string atypeid = null;
        /// <summary>
        /// Defaults to 9999, not 0.
        /// </summary>
        public int alertday = 9999;
        public string explain = string.Empty;
        public string waybillcode = string.Empty;
        public string goodsnumber = string.Empty;
        public string packway = string.Empty;
        public string tel = string.Empty;
        public string btrantypeid = string.Empty;
        public string pTypeId = string.Empty;
        public string ktypeid3 = string.Empty;
        public string linkMan = string.Empty;
        public string linkTel = string.Empty;
        public string linkAddr = string.Empty;
        public string wxManID = string.Empty;
        public string wxManFullname = string.Empty;
        /// <summary>
        /// These four link ids default to -1, not 0, so a fresh Bill carries -1 in each until a
        /// caller sets it.
        /// </summary>
        public int jieJianBillNumberID = -1;
        public int jieJianID = -1;
        public int baoXiuBillNumberID = -1;
        public int baoXiuID = -1;
        public string buyDate = string.Empty;
        public string serial = string.Empty;
        public string errDes = string.Empty;
        public int ifWX = 0;
        public int ifYearBill = 0;

		//增加车行Bill时需要保存的项目
		public string kfullname3;
		public decimal wxTotal;
		public int ReceiveVisible;

		public string ratypeid;
		public string rafullname;
		public int IfBargainOn;

		public int repairtype;
		public decimal epibolycosttotal;

        #region REPAIRBACKINGOUT 汽车行返厂单
        public string ktypeid = string.Empty;
        public string ktypeidout = string.Empty;
        public string ktypeidin = string.Empty;
        public long ItemId = 0;

        public string backingoutreason;
        public string backingoutcheck;
        public string backingoutresult;
        /// <summary>
        /// DateTime cannot be null, so this and the other after-sales dates start at
        /// DateTime.MaxValue; a test for an unset date must compare against MaxValue, not
        /// default(DateTime).
        /// </summary>
        public DateTime intendingtalkbackdate = DateTime.MaxValue;
        public int istalkbackover = 0;

        public string insurancebtypeid;//保险公司代码
        public string insurancebfullname;//保险公司名称

        public string repaircontentmentdegree;//维修内容满意程度
        public string compcontentmentdegree;//投诉办理满意程度

        public string customerquestion;//客户反馈意见

        public string dealresult;//处理方案以及结果

        public int inouttype = 0;
        public int backingoutstate = 0;
        #endregion
        ///其他附件
        public string items = "";
        public string otheraccessory = "";

        #region 事故救援相关字段
        public DateTime accidentdate = DateTime.MaxValue;
        public string accidentaddr = "";
        public string accidentreason = "";
        #endregion
        public string talkbackcomment;//客户反馈意见
        public string wctypeid;//完工Type
        public bool bVirtualStockCheck;

        public int ifmulaccount = 0;
        public string imgpoint = string.Empty;
        //是否有送达时间
        public string transportid;

        //是否有运费
        public int isfreightmoney;
        public string freightaddr;
        public string freightperson;
        public string freighttel;
        public decimal vipczmoney = 0;
        public decimal totalmoney = 0;
        public decimal czbeforetimes = 0;

        //多币种
        public string denominatedid;
        /// <summary>
        /// cid is an int here while Balance.cid is a string, so values moving between them need a
        /// conversion.
        /// </summary>
        public int cid;
        public string fullname;
        public decimal rate;
        public decimal ntotalmoney;
        public decimal ntotalinmoney;
        public decimal npreferencemoney;
        public decimal nvipczmoney;
        public decimal ntaxtotalmoney;

        public int isini = 0;
        public int ifinvoice = 0;

        //多单组合
        public int IsCombined = 0;

        /// <summary>
        /// Separate from atypeid above; writing one leaves the other unchanged.
        /// </summary>
        public string AtypeId1;
        public decimal ncompletetotal;
        public decimal completetotal;
        public decimal ncomleteQty;

        #region WX_CALL : 增加打印送修单报修单需要的字段
        public bool IfCargo = false;//配件是否开启仓位
        /// <summary>
        /// Sixteen free string slots, costom1 to costom16, matching the sixteen same-named fields
        /// on Detail; all start null.
        /// </summary>
        public string costom1;
        public string costom2;
        public string costom3;
        public string costom4;
        public string costom5;
        public string costom6;
        public string costom7;
        public string costom8;
        public string costom9;
        public string costom10;
        public string costom11;
        public string costom12;
        public string costom13;
        public string costom14;
        public string costom15;
        public string costom16;
        #endregion
        #region SALEOUT : 添加网传数据字段到Bill类中
        public string RepairMode;
        public string Oil;
        public string Mileage;
        public string EpibolyItem;
        public string OtherItem;

        public string Status;

        public decimal ManHourTotal;
        public decimal ManHourTax;
        public decimal ManHourTaxTotal;

        public decimal PTypeTotal;
        public decimal PTypeTax;
        public decimal PTypeTaxTotal;

        public decimal EpibolyTotal;
        public decimal OtherTotal;
        #endregion
        public decimal inpricetype;
        public string bfullname1 = "";

        public decimal ManHourInsuranceTotal = 0;
        public decimal PTypeInsuranceTotal = 0;

        public decimal summoneytotal = 0;
        public decimal insurancealltotal;
        public int InvoiceMode = 0;
        public string InvoiceCode = "";
        public int InsuranceStatus = 0;

        /// <summary>
        /// BTypeID1 starts empty and is separate from btypeid and dealbtypeid; each is set on its
        /// own.
        /// </summary>
        public string BTypeID1 = "";
        public int QuickRepairBillID = 0;

        public DateTime bespokedate = DateTime.MaxValue;
        public DateTime receptiondate = DateTime.MaxValue;
        public DateTime receptiontime = DateTime.MaxValue;
        public DateTime completedate = DateTime.MaxValue;
        public DateTime completetime = DateTime.MaxValue;
        public DateTime infactorydate = DateTime.MaxValue;
        public DateTime factcompletedate = DateTime.MaxValue;

        public string receptionid = string.Empty;
        public string receptionname = string.Empty;

        public string unitsatrap = string.Empty;
        public string unitsatrapname = string.Empty;

        public string sendperson = string.Empty;
        public string errdescription = string.Empty;
        public string servicecardno = string.Empty;

        /// <summary>
        /// linkperson and linktel are separate from linkMan and linkTel above, differing only by
        /// case; writing one pair leaves the other as it was.
        /// </summary>
        public string linkperson = string.Empty;
        public string linktel = string.Empty;

        public string preferencereason = string.Empty;
        public DateTime balancedate = DateTime.MaxValue;

        public string itemprincipal = string.Empty;
        public string itemprincipalfullname = string.Empty;
        public string monitorprincipal = string.Empty;
        public string monitorprincipalfullname = string.Empty;

        //任务单状态
        public int billstate = 1;

        public string comment = string.Empty;

        #region 售后管理增加字段
        public decimal intendingkickback = 0;
        public decimal settlementkickback = 0;
        public int backtypeid = 0;

        public int succorid = 0;
        public string succoraddr = string.Empty;

        /// <summary>
        /// Lower-case startdate and reachdate differ from StartDate and ReachDate only by case;
        /// these start at MaxValue while those start at MinValue.
        /// </summary>
        public DateTime startdate = DateTime.MaxValue;
        public DateTime reachdate = DateTime.MaxValue;
        public DateTime returndate = DateTime.MaxValue;
        #endregion

        public int sharemode = 0;

        public int ModifyAuditBill = 0;

        public bool IsUseVipCz = false;
        /// <summary>
        /// Defaults to -1, not 0, as do billproperty below and the link ids above.
        /// </summary>
        public int otherinouttype = -1; //其他出入库类型

        /// <summary>
        /// Five free string fields, UF1 to UF5, each starting as an empty string rather than null.
        /// </summary>
        public string UF1 = string.Empty;
        public string UF2 = string.Empty;
        public string UF3 = string.Empty;
        public string UF4 = string.Empty;
        public string UF5 = string.Empty;

        public int CargoId = 0;
        public string dealbtypeid = string.Empty;
        public int billproperty = -1;
        public int posbilltype = 0; //转换POS单据类型
        #region 维修优化
        public int atid = 0;
        public int templatemessage = 0;
        #endregion
        public bool isStockAlarmCheckPass = false; //修改提交时，是否已进行过库存报警检测
        public string OperationSort = string.Empty;
        #region 售后产品回访情况
        /// <summary>
        /// Stored as a string defaulting to "0", so comparisons must use the text "0", not the
        /// number.
        /// </summary>
        public string isfeeback = "0";
        #endregion
        public decimal invoicemoney;
        public decimal ninvoicemoney;

        public int prepricenum = 0; //跟单数量
    }
}
