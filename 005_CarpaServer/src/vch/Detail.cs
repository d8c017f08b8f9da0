/*
 * Detail is one serializable bill line: item and party codes, quantities, prices and totals in
 * local and original currency, unit conversion data, repair, borrowing and after-sales links, and
 * a DetailExt. Like Bill it has no logic; other code reads and writes the public fields directly.
 * Link ids mostly default to -1 or 0 and many dates to DateTime.MaxValue, while fields without
 * initializers take the type default, so a fresh line's defaults vary by field. RepairAttempDetail
 * derives from it and adds fields of its own.
 */
using System;

namespace CarpaServer.Vch
{
    [Serializable]
    public class Detail : CarpaServer.Common.ObjectHashMapper
    {
        #region 为什么要用多。（因为经过测试，这些字段值需要保留的，使用rows对象，无法实现。），
        /// 通用
        /// usercode             fullname            typeid      
        /// cfullname            btypeid             bfullname
        /// ktypeid              ktypeid2            kfullname
        /// kusercode            qty                 id
        /// stockqty             price               total
        /// discount             discountprice       discounttotal
        /// taxprice             taxtotal            j_total
        /// d_total              nd_total            nj_total
        /// serial 
        /// </summary>

        #region n...
        /// <summary>
        /// 商品名称
        /// </summary>
        public string usercode;
        public string fullname;
        public string cfullname;
        public string typeid;
        public string typeATypeID;
        public string btypeid;
        public string bfullname;
        public string stypeid; //n_STypeId
        public int backitemid;
        /// <summary>
        /// 关联的该销货单明细中的明细ID
        /// </summary>
        public int recordeditemid;
        public string ktypeid;
        public string ktypeid2;
        public string kfullname;

        public string kusercode;
        public decimal qty;
        /// <summary>
        /// ID is distinct from the lower-case id that RepairAttempDetail adds, so a
        /// RepairAttempDetail carries both values side by side.
        /// </summary>
        public int ID;
        public decimal stockqty;
        public decimal stocknqty;
        /// <summary>
        /// 记录预存之前的detail明细的价格，在修改付款时有用
        /// </summary>
        public decimal price;
        public decimal total;
        public decimal discount;
        public decimal discountprice;
        public decimal discounttotal;
        public decimal taxprice;
        public decimal taxtotal;

        /// <summary>
        /// 进出项
        /// </summary>
        public decimal j_total;
        public decimal d_total;
        public decimal nd_total;
        public decimal nj_total;


        #endregion

        public string serial;
        public int isunittwo;
        public string ifserial;

        public decimal inputcostprice;
        public int __rowIndex;
        public string oldId;//用于保存原始行id
        public int oldBillNumberId;
        public int handzerocost;//0成本代表未录入,1成本为0,用于虚库

        public decimal reachqty = 0;//到货数量


        //--新车行增加货品的开始日期结束日期
        public DateTime StartDate;
        /// <summary>
        /// StartDate and EndDate have no initializer and default to DateTime.MinValue, unlike
        /// requestdate and the other dates further down that start at MaxValue.
        /// </summary>
        public DateTime EndDate;
        public string StandardName;
        public string StandardType;

        public decimal tax;
        public int MainBillNumberID;
        //2010-9-6 社区版 A101-TC-3-1
        public decimal OldTotal;
        public decimal OldPrice;
        public decimal NewPrice;

        public int Protectid = 0;

        public string eTypeId;//员工ID （车行）
        public string eFullName;//员工姓名（车行）
        #region
        public string subName;//子账户名称
        public string sub;//子账户代码  null不为，''代表本单位
        #endregion
        public decimal expense;//其他费用

        public int wxProperty;
        public string jieJianFullName;
        public decimal wxTotal;
        public string sendPTypeID;
        public string sendFullName;

        public decimal standardmanhour;//标准工时

        public decimal checkmanhour;//验收工时 维修单中用到

        public decimal manhourexpense;//工时费

        /// <summary>
        /// RepairAttempDetail declares its own repairprocess field with the same name, which hides
        /// this one: code holding a Detail reference reads and writes this field, while code
        /// holding a RepairAttempDetail reference reaches the subclass field, so the two can differ
        /// on the same object.
        /// </summary>
        public int repairprocess; // 0 外厂 1 检测 2 开工 3 完工 
        public string repairmantypeid;  // 修理工

        /// <summary>
        /// DateTime cannot be null, so these dates start at DateTime.MaxValue; a test for an unset
        /// date must compare against MaxValue, not default(DateTime).
        /// </summary>
        public DateTime requestdate = DateTime.MaxValue;//要求日期
        public DateTime orderdate = DateTime.MaxValue;  //定货日期
        public DateTime inktypetime = DateTime.MaxValue; //入库日期
        public DateTime outktypetime = DateTime.MaxValue;  //出库日期
        public DateTime outfactorydate = DateTime.MaxValue;

        /// <summary>
        /// Starts null and is separate from Comment below, which starts as an empty string; the two
        /// differ only by case.
        /// </summary>
        public string comment;

        #region 异动单用到
        public string newserial;
        #endregion

        public string btypeid1;
        public string btypeid2;//新增往来单位动作
        public string note;

        /// <summary>
        /// 分摊费用
        /// </summary>
        public decimal sharefee;

        public int frombilltype = 0;

        #region ATV : 导入旅行社审核信息
        /// <summary>
        /// 导入旅行社审核信息
        /// </summary>
        public string use;//用途   
        public string destination;//去向   
        /// <summary>
        /// usestartdate and useenddate have no initializer and default to DateTime.MinValue, not
        /// MaxValue like the dates above.
        /// </summary>
        public DateTime usestartdate;//用车开始日期  
        public DateTime useenddate;//用车结束日期  
        public string jobnumber;//工号 
        #endregion

        #region Begin From:R101-SC-3 添加打印商品采购单打印所需的字段
        public int goodsno;
        public string beforeprice;
        public string beforetotal;
        public string adrate;
        #endregion

        #region 多币种
        public decimal TaxMoney;
        public decimal NSalePrice;
        public decimal NSaleTotal;
        public decimal NDiscountPrice;
        public decimal NTotal;
        public decimal NTaxPrice;
        public decimal NTaxTotal;
        public decimal NTaxMoney;
        #endregion

        /// <summary>
        /// Backed by the ext field, which is initialised to a new DetailExt, so Ext is non-null on
        /// a new line unless null is assigned through the setter.
        /// </summary>
        public DetailExt Ext
        {
            get { return this.ext; }
            set { this.ext = value; }
        }

        #region 常规数量单位
        public int UnitId;
        public int NUnitId;
        public decimal NQty;
        public decimal UnitRate;
        public string NUnitMsg;
        #endregion
        #region 多数量单位
        public int MUnitId;
        public decimal MQty;
        public decimal MUnitRate;
        public string MUnitMsg;
        public decimal MSalePrice;
        public decimal MPrice;
        public decimal MDiscountPrice;
        public decimal MTaxPrice;
        public decimal CurMSalePrice;
        public decimal CurMDiscountPrice;
        public decimal CurMTaxPrice;
        #endregion

        #region 结算环节用到的原币字段

        public decimal NCompleteTotal;//原币已完工总额
        public decimal CompleteTotal;//已完工总额
        public decimal NPrice;//原币价格
        public decimal CurMPrice;//本币价格
        public decimal NBeforePrice;//原币前单位价格
        public decimal NBeroreTotal; //原币虚拟总额

        #endregion

        /// <summary>
        /// 价格来源CarpaServer.Common.SysData.SO_PRICE
        /// </summary>
        public string PriceSource;
        /// <summary>
        /// Sixteen free string slots, costom1 to costom16, matching the sixteen on Bill; all start
        /// null.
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
        #region 组合商品
        public int IsCombined = 0;
        #endregion

        #region 日期型
        public DateTime appointtime = DateTime.MaxValue;
        #endregion
        /// <summary>
        /// These three are strings starting empty, not dates, so any date handling is left to the
        /// code that fills them.
        /// </summary>
        public string goodsnumber = String.Empty;
        public string producedate = String.Empty;
        public string validdate = String.Empty;
        /// <summary>
        /// Starts at -1 rather than 0.
        /// </summary>
        public int orderid = -1;
        public string Base = string.Empty;
        public string Comment = string.Empty;
        /// <summary>
        /// Defaults to -1 rather than 0, so a stored price of 0 stays distinguishable from an
        /// untouched line.
        /// </summary>
        public decimal goodsnumberprice = -1;

        public string goodsbtypeid = String.Empty;

        public string buyDate = String.Empty;
        
        public string errDes = String.Empty;//故障描述
        public string errDeal = String.Empty;//处理意见

        public int repairMode = 0;//修理方式
        public int baoXiu = -1;//是否保修 -1 否 ，0 非保内，1 保内
        
        public int jieJianBillNumberID = -1;//借件单号
        public int jieJianID = -1;//借件单商品行号
        public string jieJianPTypeID = String.Empty;//借件的商品ID

        public int sendBillNumberID = -1;//送修单号
        public int sendID = -1;//送修单商品行号

        public int receptionbillid = -1;//售后接待单号
        public int recyclestate = 0; //赠送的时候用到recyclestate为1的时候代表回收


        # region

        public string repairman = String.Empty;//修理工
        public int succorchargeid = -1;//救援服务商收费项目编号
        public decimal succorchargetotal = 0;//救援服务费用

        # endregion
        # region 会员卡信息
        public int vipcardid = -1;//会员卡id
        #endregion

        /// <summary>
        /// Starts at 1 on every new line.
        /// </summary>
        public int state = 1;

        # region 返修使用数量
        public decimal backqty = 0; 
        #endregion

        #region 已拣货数量
        public int PickingBillID = 0 ;   //用于判断是否拣货确认进行引用 
        #endregion
        /// <summary>
        /// Created with the line, so the Ext property above is non-null from construction onward.
        /// </summary>
        private DetailExt ext = new DetailExt();
        public int QuickOrReceptionBillId;

        # region
        public int insurance = 0;
        public decimal costprice = 0;
        public decimal costtotal = 0;
        public decimal goodscosttotal = 0;

        public decimal manhour = 0;
        public decimal insurancetotal = 0;
        #endregion

        public int virtual1 = 0;

        public int CargoId = 0;//单位表仓位Id
        public int InCargoId = 0;//调入单位表仓位Id
        public int OutCargoId = 0;//调出单位表仓位Id
        public long ItemId = 0; //对应基础资料单位档案表的ItemId

        //产品同时存在多个成本，制单时多个生产工单为了区分不被填充为同一个成本使用
        public int frombillnumberid = 0;
        public int frombillid = 0;//frombillid用于界面区分多个相同行商品，被自动填充为同一个成本问题
        #region 需求2156 配件销售单关联维修单及返修 
        public int requestbillnumberid = 0;
        public int requestbillid = 0;
        #endregion

        #region 需求0299 关联采购订单及采购单
        public int askbillnumberid = 0;
        public int askbillid = 0;
        #endregion

        #region 商品条码支持多币种
        public int cid = -1; //商品条码支持多币种 商品自身使用币种id
        /// <summary>
        /// With cid starting at -1, a new line has rate 0 and no currency id until both are set.
        /// </summary>
        public decimal rate = 0;
        #endregion

        #region 多规格select配件
        public int nid = 0;
        #endregion

        public decimal completeqty = 0; //已完工数量
        public string entryCode = string.Empty; //编码
        /// <summary>
        /// invoiceqty, invoicemoney and ninvoicemoney have no initializer and start at zero.
        /// </summary>
        public decimal invoiceqty;
        public decimal invoicemoney;
        public decimal ninvoicemoney;
        //虚库时候用的，不需要保存
        public string inorout = "";

        /// <summary>
        /// Defaults to -1, so a line never given an order value sorts by -1 if callers order by
        /// this field.
        /// </summary>
        public int GoodsOrder =-1; //商品排序
        #endregion
    }
}
