/*
 * Holds the server's shared settings: version and upgrade labels, grid and paging sizes, timeouts,
 * display formats and colours, account-tree IDs, the integer voucher-type codes and the keys used
 * to look up SYSCON parameters, nearly all as constants on the sealed SystemDefine class.
 * FULL_VERSION and CheckUPdateValid are read-only properties instead, so their text is read from
 * this assembly at run time rather than copied into callers. TCONNECTINFO and TQuantityDetail are
 * plain data holders whose get/set properties pass values straight to private fields. The instance
 * fields of those two classes are the only state here.
 */
namespace CarpaServer.Common
{
	/// <summary>
	/// 系统说明
	/// </summary>
	public sealed class SystemDefine
	{
		#region [增加客户化版本信息]

		/// <summary>
		/// Because this is a property and not a const, the fixed text is returned from this
		/// assembly on every read, so assemblies that use it see an edit without being rebuilt.
		/// </summary>
		public static string FULL_VERSION
		{
			get
			{
				return ("管家婆服装.netII");
			}
		}

		#endregion

		//文件升级所使用,按以下格式：“年月日”　
		public const string SYSTEM_EDITION    = "6.66"; 
		public const string SYSTEM_PUBDATE    = "2013-05-06";
		/// <summary>
		/// Public const values like these are copied into every referencing assembly when that
		/// assembly is compiled, so after changing one each dependent project must be rebuilt or it
		/// keeps the old value.
		/// </summary>
		public const string SYSTEM_OCXEDITION = "4.1N";

        /// <summary>
        /// 恢复系统公用控件
        /// </summary>
		public const string rePassword          = "<RECOVERY_PASSWORD>";

		/// <summary>
		/// Returns the same fixed text on every call; like FULL_VERSION it is a property, so
		/// callers in other assemblies pick up a change without recompiling.
		/// </summary>
		public static string CheckUPdateValid
		{ 
			get {
		  		return("665");
			}
		}
		/// <summary>
		/// Holds the same 1000 as text; a const string cannot be built from an int constant, so
		/// changing the width means editing both this and gridWidth.
		/// </summary>
		public const string cstWidth            = "1000";
		/// <summary>
		/// Evaluated at compile time to 1010: the 1000 base width plus 10.
		/// </summary>
		public const int gridWidth              = 1000+10;
		public const int MaxDetailCount         = 300;
		public const int gridHeigh              = 768;
		public const int pagerNumericCount      = 5;
		//使用登录时间
		public const int MAXIDLESECOND          = 180;  
		public const int dbHelperCommandTimeOut = 2000;
		//为提高输入速度=>>=30
		public const int sysInputCount          = 30;
		//报表GRID滚动到高度
		public const int reportGridHeight       = 460;
		//对SYSCON里的参数操作->>校验 / 取 / 设 ,用在GetSysCon函数中,
		public const int ckCheck                = 1;
		/// <summary>
		/// ckCheck, ckGet and ckSet are three distinct operation codes (1, 2, 3); they are plain
		/// ints, so nothing stops a syscon_ key such as syscon_readrecprice (also 1) being passed
		/// where an operation code belongs.
		/// </summary>
		public const int ckGet                  = 2;
		public const int ckSet                  = 3;
		//通用
		public const int ID_LEVEL_LENGTH        = 5;
		
		//V9.0 以前的版本=为--1
		// --FZPUBLIC文件对应的版本号对应管家婆  [连接PS版本检测]
		public const int PUBLIC_COUNT           = 1;
		/// <summary>
		/// 添加程序版本号
		/// </summary>
		public const string PUB_VERSION_NO      = " V9.0"; 
		/// <summary>
		/// 添加主程序需要新建的配置文件[见文档]
		/// </summary>
		public const string PUB_VERSION         = "GJPFZXIWA";
		/// <summary>
		/// 添加升级文件主文件名
		/// </summary>
		public const string PUB_UPGRADEFILENAME = "GJPFZB90";  
		/// <summary>
		/// 添加升级文件数据文件名
		/// </summary>
		public const string PUB_UPGRADEDBFILENAME = "GJPFZDB90"; 
		/// <summary>
		/// 添加新版与数据库交换格式化
		/// </summary>
		public const string PUB_VERSION_DETAIL  = "20100319";  
	
		/// <summary>
		/// Compiles to 510, that is 500 plus 10.
		/// </summary>
		public const int MAX_NDX_COUNT          = 500+10; //索引中的项数
		/// <summary>
		/// Compiles to 513, three more than MAX_NDX_COUNT.
		/// </summary>
		public const int MAX_DLY_COUNT          = 500+10+3; //临时表 ==> 要与DLYALLOT一至

		public const string PUBLIC_VERSION      = "f"; //服装增值主文件不一样
		/// <summary>
		/// COLOR_GRIDFIXED and COLOR_TOTAL share one value, as do COLOR_BACK and COLOR_BTNBOTTOM;
		/// they are separate constants, so changing one leaves its partner unchanged.
		/// </summary>
		public const int COLOR_GRIDFIXED        = 0x00F7EBE5; //表格固定列的背景色:原来是原来是0x00e0e0e0
		public const int COLOR_TOTAL            = 0x00F7EBE5; //合计行的背景色   :
		public const int COLOR_BACK             = 0x00F0F0F0; //应用程序背景色   :
		public const int COLOR_BTNBOTTOM        = 0x00F0F0F0; //工具按钮托背景色 :
		public const int FRAME_GRID_ROW_HEIGHT  = 17;
		public const int STRING_START           = 1000;
		public const int STRING_END             = 4000;
		public const int ERRORCODE              = -1;          //错误代码.
		/// <summary>
		/// The pattern prints at most two decimals, rounding and dropping trailing zeros: 12.50
		/// gives "12.5", 3 gives "3", 3.456 gives "3.46" and 0.004 gives "0".
		/// </summary>
		public const string TOTAL_FMT           = "0.##";   //数量、金额.[precision = 2(From P78.Precision.TOTAL]
		public const string QTY_FMT             = "0.##";      //数量
		public const string PRICE_FMT           = "0.##";      //单价、差价
		public const string COSTTOTAL_FMT       = "0.##";      //均线价、合计均线金额
		public const string DISCOUNT_FMT        = "0.##";      //折扣
		/// <summary>
		/// Allows up to six decimals, so 1.2345678 formats as "1.234568" while 2.5 stays "2.5".
		/// </summary>
		public const string TAXPRICE_FMT        = "0.######";    //税/单价
		public const string TAX_FMT             = "0.##";         //税额
		//---以下系列在HDBMS的DSN连久时动态配置.
		public const string F_ASSETS_ID         = "00001"; //资产
		/// <summary>
		/// The top-level IDs from F_ASSETS_ID to F_POWER_ID are single five-character segments, the
		/// same length as ID_LEVEL_LENGTH.
		/// </summary>
		public const string F_DEBIT_ID          = "00002"; //负c
		public const string F_ALL_INCOME_ID     = "00003"; //收入
		public const string F_ALL_EXPENSE_ID    = "00004"; //支出
		public const string F_POWER_ID          = "00005"; //所有者权益
		//子帐套
		public const string F_GOODS_ID          = "0000100001"; //存貨
		/// <summary>
		/// Each child ID is its parent ID plus one more five-character segment: F_GOODS_ID
		/// "0000100001" and this one begin with F_ASSETS_ID "00001", and F_AP_ID begins with
		/// F_DEBIT_ID "00002".
		/// </summary>
		public const string F_FIXED_ID          = "0000100002"; //固定资产
		/// <summary>
		/// Three segments (15 characters) deep, under the ten-character prefix "0000100003".
		/// </summary>
		public const string F_CASH_ID           = "000010000300001"; //现金--待定
		public const string F_CASH_BANK_ID      = "0000100004"; //银行存款
		public const string F_AR_ID             = "0000100005"; //应收帐款(客戶）
		public const string F_LEND_ID           = "0000100006"; //应收帐款(欠料）
		public const string F_WAIT_EXPENSE_ID   = "0000100007"; //待摊费用
		public const string F_COMMISSION_ID     = "0000100008"; //代销商品
		public const string F_SENDGOODS_ID      = "0000100009"; //委托商品
		public const string F_AP_ID             = "0000200001"; //应付帐款(供应商）
		public const string F_BORROW_ID         = "0000200002"; //应付帐款(欠料）
		public const string F_RECOMMISSION_ID   = "0000200003"; //代销--待定
		public const string F_SALE_INCOME_ID    = "0000300001"; //主营业务收入
		public const string F_OTHER_INCOME_ID   = "0000300003"; //其它业务收入
		public const string F_SALE_COST_ID      = "0000400001"; //主营业务成本
		public const string F_EXPENSE_ID        = "0000400003"; //管理费用
		/// <summary>
		/// Three segments deep; its first ten characters equal F_EXPENSE_ID, so this and
		/// F_YOUHUI_ID sit one level below that account.
		/// </summary>
		public const string F_PREFERENTIAL_ID   = "000040000300004"; //折让
		public const string F_YOUHUI_ID         = "000040000300003"; //优惠
		//单据类型
		public const int SALE_VCHTYPE           = 11;
		/// <summary>
		/// Voucher types are plain int constants rather than an enum, so a stored type is just a
		/// number compared against these; the values do not follow declaration order, e.g.
		/// SALEBACK_VCHTYPE is 45 while BUYBACK_VCHTYPE is 6.
		/// </summary>
		public const int SALEBACK_VCHTYPE       = 45;
		public const int SALEBACKCHANGE_VCHTYPE = 24;
		public const int BUY_VCHTYPE            = 34;
		public const int BUYBACK_VCHTYPE        = 6;
		public const int LEND_SALE_VCHTYPE      = 89;
		public const int BORROW_BUY_VCHTYPE     = 73;
		public const int PRICE_ALLOT_VCHTYPE    = 21;
		public const int CHANGE_PRICE_VCHTYPE   = 57;
		public const int COMMISSION_R_VCHTYPE   = 100;
		public const int COMMISSION_P_VCHTYPE   = 101;
		public const int LEND_VCHTYPE           = 87;
		public const int BORROW_VCHTYPE         = 71;
		public const int LENDBACK_VCHTYPE       = 88;
		public const int BORROWBACK_VCHTYPE     = 72;
		public const int AGENT_RECEIVE_VCHTYPE  = 90;
		public const int AGENT_SALE_VCHTYPE     = 91; 
		public const int GIVE_VCHTYPE           = 139; //赠送
		public const int GIVEME_VCHTYPE         = 126; //接受赠送
		public const int LOSE_VCHTYPE           = 9;
		public const int GET_VCHTYPE            = 14;
		public const int INLIB_VCHTYPE          = 140; //移仓入W
		public const int OUTLIB_VCHTYPE         = 141; //移仓出W
		public const int ALLOT_VCHTYPE          = 17;
		public const int SEND_GOODS_VCHTYPE     = 119;
		public const int GET_GOODS_VCHTYPE      = 120;
		public const int OTHER_INLIB_VCHTYPE    = 252;
		public const int OTHER_OUTLIB_VCHTYPE   = 251;
		public const int EXPENSE_VCHTYPE        = 36;
		public const int CASH_EXPENSE_VCHTYPE   = 35;
		public const int OTHER_INCOME_VCHTYPE   = 93;
		public const int MONEY_CHANGE_VCHTYPE   = 77;
		public const int GATHERING_VCHTYPE      = 4;
		public const int PAYMENT_VCHTYPE        = 66;
		public const int FIXED_BUY_VCHTYPE      = 84;
		public const int FIXED_SALE_VCHTYPE     = 85;
		public const int FIXED_DEPRECIATION_VCHTYPE = 78;
		public const int EXPENSE_HAPPEN_VCHTYPE = 5;
		public const int EXPENSE_ALLOCATE_VCHTYPE=10;
		public const int GETMONEY_REDUCE_VCHTYPE=115;
		public const int GETMONEY_ADD_VCHTYPE   =116;
		public const int PUTMONEY_ADD_VCHTYPE   =128;
		public const int PUTMONEY_REDUCE_VCHTYPE=129;
		public const int MONEY_REDUCE_VCHTYPE   =130;
		public const int MONEY_ADD_VCHTYPE      =131;
		public const int GET_TO_INIT_VCHTYPE    =132;
		public const int EXPENSE_TO_INIT_VCHTYPE=133;
		public const int GET_MONEY_VCHTYPE      =117;
		public const int SEND_MONEY_VCHTYPE     =118;
		public const int RETAIL_VCHTYPE         =12;//零售单
		public const int RETAILBACK_VCHTYPE     =13;//退货单
		/// <summary>
		/// These codes, 7 and 8, differ from ORDER_BUY_VCHTYPE (150) and ORDER_SALE_VCHTYPE (151)
		/// below, so a test against one pair does not match vouchers stored under the other.
		/// </summary>
		public const int Buy_Order_Vchtype      = 7;    //采购订单
		public const int Sale_Order_Vchtype     = 8;   //销售订单
		public const int COMMISSION_VCHTYPE     = 25;
		public const int COMMISSION_JS_VCHTYPE  = 26;
		public const int RECOMMISSION_VCHTYPE   = 27;
		public const int RECOMMISSION_JS_VCHTYPE= 28;
		public const int COMMISSION_BACK_VCHTYPE= 30;
		public const int RECOMMISSION_BACK_VCHTYPE= 31;
		public const int COMMISSION_PRICE_VCHTYPE= 50;
		public const int RECOMMISSION_PRICE_VCHTYPE= 51;
		public const int SENDGOODS_PRICE_VCHTYPE = 52;
		public const int OTHER_PAYMENT_VCHTYPE  = 3;
		public const int OTHER_GATHERING_VCHTYPE= 2;
		public const int PRODUCE_VCHTYPE        = 16;    //W存盘点
		public const int COUNT_VCHTYPE          = 125;
		//新增单据
		public const int ORDER_BUY_VCHTYPE      =150;//采购订单
		public const int ORDER_SALE_VCHTYPE     =151;//销售订单
		public const int FACTSTOCK_INLIB_VCHTYPE=46;//加工入库单
		public const int FACTSTOCK_OUTLIB_VCHTYPE=47;//加工入库单
		// 成本类费用分摊单
		public const int BUY_FEE_ALLOT_VCHTYPE  = 160;
		public const int INSTOCK_VALUE_VCHTYPE  = 161;
		public const int PRODUCE_CHECK_VCHTYPE  = 162;//生产工序进度
		
		public const int COMM_PRODUCE_CHECK_VCHTYPE 		= 163;//商品生产工序进度
		public const int COMM_PRODUCE_OUTSTOCK_VCHTYPE 	= 164;//商品生产原料出库
		public const int COMM_PRODUCE_FEE_ALLOT_VCHTYPE = 165;//商品生产费用单
		public const int PRODUCE_GET_GOODS_VCHTYPE = 166;//成品领用
		public const int PRODUCE_BACK_GOODS_VCHTYPE = 167; //成品交回
		public const int COMM_GET_GOODS_VCHTYPE = 168;//商品领用
		public const int COMM_BACK_GOODS_VCHTYPE = 169; //商品交回
		// 门店配货
		public const int SELF_PHAPPLY_VCHTYPE =211; //门店配货订单
		public const int SELF_PH_VCHTYPE      =212;//门店配货单
		public const int AGENT_RETAIL_VCHTYPE =213;//门店配货零售单
		public const int SELF_THAPPLY_VCHTYPE =214;//退货申请单
		public const int SELF_TH_VCHTYPE      =215;//退货单
		public const int AGENT_THRETAIL_VCHTYPE= 216;//门店配货退货单
		public const int SELF_PHTJ_VCHTYPE     =218;//门店配货评级设置
		public const int SELF_DP_VCHTYPE      = 170;//门店调配单
		public const int STORAGE_PD_VCHTYPE   = 70; //门店盘点
		/// <summary>
		/// Equals ORDER_BUY_VCHTYPE (150), so a stored type of 150 cannot by itself tell which of
		/// the two is meant, and both names cannot label cases in one switch statement.
		/// </summary>
		public const int PTYPE_DETAIL_TZ      = 150;   //门店商品库存
		public const int WLHX_CVCHTYPE        = 253;//往来款核销单
		/// 联营配货
		public const int JOIN_PHORDER_VCHRTYPE      = 221;  //联营配货订单
		public const int JOIN_PHSALE_VCHTYPE        = 222;  //联营配货单
		public const int JOIN_THAPPLY_VCHTYPE       = 223;//联营退货申请单
		/// <summary>
		/// Holds 234, outside the 221 to 228 span that the neighbouring JOIN_ codes occupy.
		/// </summary>
		public const int JOIN_PHTH_VCHTYPE       	= 234;//联营退货单
		public const int JOIN_TP_VCHTYPE            = 225;//联营配货调整单
		public const int JOIN_RETAIL_VCHTYPE        = 226;//联营配货零售单 RetailType = 4;
		public const int JOIN_THRETAIL_VCHTYPE      = 227;//联营退货零售单 RetailType = 5
		public const int JOIN_RETAILXP_VCHTYPE      = 228;  //联营配货新品上架
		/// <summary>
		/// Shares 140 with INLIB_VCHTYPE, and JOIN_GET_VCHTYPE shares 141 with OUTLIB_VCHTYPE, so
		/// comparing a type against either name gives the same result and the paired names cannot
		/// both label cases in one switch statement.
		/// </summary>
		public const int JOIN_LOSE_VCHTYPE          = 140;  //其他出库 类型5
		public const int JOIN_GET_VCHTYPE           = 141;  //其他入库 类型5
		public const int JOIN_GIVEME_VCHTYPE        = 142;  //领用 类型5
		public const int JOIN_GIVE_VCHTYPE          = 143;  //报损 类型5 
		public const int JOIN_PTYPE_DETAIL_TZ       = 144;  //联营商品库存 

		public const int SELF_PHCETZ_VCHTYPE      = 230;//门店配货差异调整单 RetailType = 4;
		public const int TURNOVER_TZ_VCHTYPE      = 240;//商品周转调整单
		public const int SHOP_JS_VCHTYPE         = 250;//商城结算单
		/// <summary>
		/// Shares 100 with COMMISSION_R_VCHTYPE, while SHOP_BACKRETAIL_VCH on the next line is 301.
		/// </summary>
		public const int SHOP_RETAIL_VCH         = 100;//商城零售单
		public const int SHOP_BACKRETAIL_VCH     = 301;//商城退货单

		
		//参数,可根据 SYSCON 表里的内容由 GlobalDllFun=> GetSysCon 函数取到.
		public const int syscon_readrecprice       = 1;       //读最近售价,0:不读最近售价.1:最近售价.2:最近成本价.
		/// <summary>
		/// The syscon_ values are keys that pick a SYSCON parameter, not the parameter values; they
		/// run from 1 to 143 with gaps (no 10, none from 23 to 25, no 42 and others), so code must
		/// not assume every number in that span names a parameter.
		/// </summary>
		public const int syscon_readsaleprice      = 2;       //读销售价，1:建议零售价.2:单品零售价.3:最近售价.
		public const int syscon_ModSalePrice       = 3;       //修改销价
		public const int syscon_XsOperator         = 4;       //业务销售员权限控制，在帐套参数设置主表里的登录控制页。
		public const int syscon_MhSearch           = 5;       //模糊录入，在帐套参数设置主表里的录入页。
		public const int syscon_NoLowMonthDate     = 6;       //帐套年月之前的单据 全局不允许修改
		public const int syscon_LrJSEtypeid        = 7;       //销售单冲帐取往来单位调帐科目
		public const int syscon_PriceGz            = 8;       //商品价格默认带出规则
		public const int syscon_XsGoodsstock       = 9;       //分sku库存
		//2007-10-09
		public const int syscon_DyRowNumber        = 11;      //单据打印时是否打印行号
		public const int syscon_PrintChinaDx       = 12;      //单据打印时是否打印大写金额
		public const int syscon_VchZdCode          = 13;      //使用单据自动编码
		public const int syscon_PromiseFkc         = 14;      //不允许负库存
		public const int syscon_NameQb             = 15;      //名称显示全程
		public const int syscon_RjYl               = 16;      //软件有效期
		public const int syscon_TsCbPrice          = 17;      //提示参考按成本价录入
		public const int syscon_DraftBl            = 18;      //上期比例计算方式
		public const int syscon_NumberRight        = 19;      //数量小数点位数
		public const int syscon_TotalRight         = 20;      //金额小数点位数
		public const int syscon_VchLxLr            = 21;      //允许录入单据揄由
		public const int syscon_AtuoPosition       = 22;      //单据保存完自动定位到第一行
		public const int syscon_XsYe               = 26;      //显示往来单位余额
		public const int syscon_CxPYM              = 27;      //允许显示拼音码
		public const int syscon_XsAddrAndPhone     = 28;      //往来单位是否显示地址和电话
		public const int syscon_UseDoubleUnit      = 29;      //双单位录入
		public const int syscon_GzLxCode           = 30;      //往来单位默认带出类型
		public const int syscon_YxModeCode         = 31;      //营销模式默认带出
		public const int syscon_SearchSelfYw       = 32;      //只允许查询自己做的单据
		public const int syscon_AutoZy             = 33;      //明细自动待入正式表
		public const int syscon_TsGoodsstcok       = 34;      //商品数量不足不允许进行保厥
		public const int syscon_StartBj            = 35;      //进销系统期初是不是被我们包了
		public const int syscon_BaseOrdCode        = 36;      //保厥自动确认之后自动生成自动编码再保存！
		public const int syscon_GzJcDate           = 37;      //工作日期取默认日期
		public const int syscon_RetailPrint        = 38;      //使用小票打印
		public const int syscon_TjBzGs             = 39;      //统计方式多一个‘件’
		public const int syscon_StartDm            = 40;      //厦门版等厘尺统计查询的时候默认带尺数打吨数
		public const int syscon_SizeHp             = 41;      //允许货盘码中存在两次SKU
		public const int syscon_XsZeroRow          = 43;      //生成空白行
		public const int syscon_XsLbHjRow          = 44;      //小计行
		public const int syscon_XsHjRow            = 45;      //合计行
		public const int syscon_PtypeGz            = 46;      //明细商品是否带出上期结存
		public const int syscon_QdLastBit          = 47;      //取小最后一位
		public const int syscon_CanModeLdDate      = 50;      //允许修改制单日期
		public const int syscon_CanModeBtype       = 51;      //允许修改业务员
		public const int syscon_CanModeKtype       = 52;      //允许修改部门
		public const int syscon_CanModSkzh         = 53;      //允许修改收款账号
		public const int syscon_CanModJsr          = 54;      //允许修改结算员
		public const int syscon_CanModePrice       = 55;      //允许修改单价
		public const int syscon_CanMOdeDis         = 56;      //允许修改折扣
		public const int syscon_CanWriteGrid       = 57;      //不允许将直接在格子里面录入
		public const int syscon_PrintSave          = 58;      //允许多次记录相同的单据
		public const int syscon_PrintOpen          = 59;      //用户打印模式
		public const int syscon_ZcKxp              = 60;      //直指
		public const int syscon_UserFastPrint      = 70;      //快速打印按钮的热键设置
		public const int syscon_UserLowPrint       = 71;      //打印预览按钮的热键设置
		public const int syscon_Xj                 = 72;      //结算页-现金
		public const int syscon_Xyk                = 73;      //结算页-储蓄卡
		public const int syscon_Hyk                = 74;      //结算页-银行卡
		public const int syscon_Djj                = 75;      //结算页-代金卷
		public const int syscon_Dyj                = 76;      //结算页-抵用劵
		//商品信息!
		public const int syscon_NoSameName         = 81;      //不允许重名
		public const int syscon_NoSameCode         = 82;      //不允许自编码重复
		public const int syscon_SaleFkcTs          = 83;      //零售单负库存时提示
		public const int syscon_CbycTs             = 84;      //成本有差异时候提示
		public const int syscon_DraftDelTs         = 85;      //删除草稿前是否提示
		public const int syscon_StartDjBj          = 86;      //编辑期初状态下的单据不允许修改
		//服装信息:
		public const int syscon_SizeGdNoZero       = 87;      //货盘是否隐藏数量为0的数量
		public const int syscon_UseStRetail        = 88;      //结算模块按照明针产生收款单！
		public const int syscon_YsXeTs             = 89;      //应收额度提示
		public const int syscon_ReatilPosPrint     = 90;      //零售打印设定POS打印模式，单据页中含有三个套打模块
		public const int syscon_DyLrSelfVch        = 91;      //打印输入模式控制为只查看自己做的单据
		public const int syscon_DySearchSelf       = 92;      //缺省采购定单/配货订单/高端销售订单进行配货方式
		public const int syscon_DySearchZbStock    = 93;      //配货定单查询时是否使用总部库存查询
		public const int syscon_CgKhhNoGz          = 94;      //采购单扫条码的时候，输入了状态改商品自动编码则不带出 No = 0 ;Yse = 1
		public const int syscon_DefaultVchSzie     = 95;      //单据页面缺省打印模式改为‘服装打印模式’
		public const int syscon_TzdDefaultBl       = 96;      //服装商品调整单默认导入比例
		public const int syscon_CanModeGoodsNum    = 97;      //批发送货单允许修改品种数量、货区、笔数
		public const int syscon_CanUserYh          = 98;      //是否允许用户修改优惠金额
		public const int syscon_UserJsrKz          = 99;      //结算窗口中收款金额会根据收款人员的权限而锁定.
		public const int syscon_LsThDyLsd          = 100;     //零售单与退货单-是否打印零售单
		public const int syscon_AutoZero           = 101;     //录入数量明细为空时，自动以0代入
		public const int syscon_ZydDpdAutoGz       = 102;     //门店调配同样商品，自动归总
		public const int syscon_PmCodeAuto         = 103;     //店大款号自动生成
		public const int syscon_QuickDy            = 105;      //快速打印
		public const int syscon_StartupCheckFlow   = 106;      //单据业务流程检查
		/// <summary>
		/// Holds 112 while the next three lines hold 109, 110 and 111, so the keys are not listed
		/// in numeric order.
		/// </summary>
		public const int syscon_StartupDPDCheckFlow = 112;	   //门店调配单流程检查
		public const int syscon_UnderCostPriceHint = 109;      //提示低于成本价
		public const int syscon_ForbidChangeGoodsGZ= 110;      //禁止修改商品资料中的属性
		public const int syscon_GetFirstPtypeFromBar= 111;     //当品牌编码为空时以清单中的第一个产品来判断是否是管家婆导出的单据
		/// <summary>
		/// 143 is the largest SYSCON key here, well past the run that ends at 112.
		/// </summary>
		public const int syscon_AtuoPositionAtype   = 143;	   //单据输入后自动定位方式(资审）
        #region 数据服务
        /// <summary>
        /// 编辑单据使用(开单记账)
        /// </summary>
        public enum MyTest
        {
            /// <summary>
            /// a
            /// </summary>
            a = 1,
            /// <summary>
            /// b
            /// </summary>
            b = 2,
            /// <summary>
            /// c
            /// </summary>
            c = 4,
            /// <summary>
            /// d
            /// </summary>
            d = 8
                
        }
        #endregion
    }

	#region [连接信息结构体]
	/// <summary>
	/// 连接信息结构体
	/// </summary>
	public class TCONNECTINFO
	{
		#region [受保护的成员变量]

		/// <summary>
		/// The string fields start as null and stay so until the matching property is set; nothing
		/// checks or trims what is stored.
		/// </summary>
		private string _szComputerName;
		private string _szIdaddress;
		private string _szGuid;
		/// <summary>
		/// The explicit 0 is the same value an int field would get by default.
		/// </summary>
		private int    _iConnectCount  = 0;

		#endregion


		#region [构造函数]

		/// <summary>
		/// 构造函数
		/// </summary>
		public TCONNECTINFO()
		{
		}

		#endregion


		#region [访问器]

		/// <summary>
		/// All four properties pass values straight to their fields with no validation, so a null
		/// name or a negative count is kept as given.
		/// </summary>
		public string szComputerName
		{
			get
			{
				return this._szComputerName;
			}
			set
			{
				this._szComputerName = value;
			}
		}

		public string SzIdAddress
		{
			get
			{
				return this._szIdaddress;
			}
			set
			{
				this._szIdaddress = value;
			}
		}

		public string SzGuid
		{
			get
			{
				return this._szGuid;
			}
			set
			{
				this._szGuid = value;
			}
		}

		/// <summary>
		/// Changing the count takes a read and then a separate set, so callers on several threads
		/// must coordinate or one update can be lost.
		/// </summary>
		public int ConnectCount
		{
			get
			{
				return this._iConnectCount;
			}
			set
			{
				this._iConnectCount = value;
			}
		}


		#endregion 
	}

	#endregion

	#region [明细结构体]

	/// <summary>
	/// 明细结构体
	/// </summary>
	public class TQuantityDetail
	{
		#region [受保护的成员变量]
		/// <summary>
		/// One instance pairs a colour ID and a size ID with a quantity; both IDs are null until
		/// set.
		/// </summary>
		private string   _szColorID;
		private string   _szSizeID;
		/// <summary>
		/// Decimal despite the sz prefix; 0.0M carries one decimal place of scale, so a plain
		/// ToString() gives "0.0" until another value is assigned.
		/// </summary>
		private decimal  _szDetailQty		= 0.0M;

		#endregion

		#region [访问器]

		/// <summary>
		/// 颜色编号
		/// </summary>
		public string szColorID
		{
			get
			{
				return this._szColorID;
			}
			set
			{
				this._szColorID = value;
			}
		}

		public string szSizeID
		{
			get
			{
				return this._szSizeID;
			}
			set
			{
				this._szSizeID = value;
			}
		}

		/// <summary>
		/// The setter stores any decimal unchanged, negatives and values with more than two
		/// decimals included.
		/// </summary>
		public decimal szDetailQty
		{
			get
			{
				return this._szDetailQty;
			}
			set
			{
				this._szDetailQty = value;
			}
		}

		#endregion
	}
	#endregion
}
