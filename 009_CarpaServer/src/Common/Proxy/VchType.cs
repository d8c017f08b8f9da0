namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// 单据类型（客户端单据页面所用的名称）.
    /// The client names about 1,250 members of this enum; they take the codes of BillType, which the server sends
    /// with each bill. A name of a bill that the bill-type table (CarpaClient.BillTypeExt.GetBillTypes), BillType (009,
    /// 005) or CarpaClient.vch.VchConfig.VchType numbers has that code, the table's first; a name that no file numbers
    /// has a code of its own, in the last block.
    /// </summary>
    public enum VchType : int
    {
        /// <summary>收款单 (BillType.GATHERING_VCHTYPE)</summary>
        收款单 = 4,
        /// <summary>采购退货单 (BillType.BUYBACK_VCHTYPE, VchConfig.VchType.采购退货单)</summary>
        采购退货单 = 6,
        /// <summary>报损单 (VchConfig.VchType.报损单)</summary>
        报损单 = 9,
        /// <summary>销售单 (BillType.SALE_VCHTYPE)</summary>
        SALE_VCHTYPE = 11,
        /// <summary>销售单 (BillType.SALE_VCHTYPE)</summary>
        销售单 = 11,
        /// <summary>销售开单 (005 BillType.SALE_VCHTYPE)</summary>
        销售开单 = 11,
        /// <summary>零售销售单 (VchConfig.VchType.零售销售单)</summary>
        零售销售单 = 12,
        /// <summary>报溢单 (VchConfig.VchType.报溢单)</summary>
        报溢单 = 14,
        /// <summary>调拨单 (BillType.ALLOT_VCHTYPE)</summary>
        ALLOT_VCHTYPE = 17,
        /// <summary>调拨单 (BillType.ALLOT_VCHTYPE)</summary>
        调拨单 = 17,
        /// <summary>同价调拨单 (VchConfig.VchType.同价调拨单)</summary>
        同价调拨单 = 17,
        /// <summary>调价单 (the bill-type table: TJ 57)</summary>
        调价单 = (int)BillType.CHANGE_PRICE_VCHTYPE,
        /// <summary>变价调拨单 (VchConfig.VchType.变价调拨单)</summary>
        变价调拨单 = 21,
        /// <summary>采购单 (005 BillType.BUY_VCHTYPE)</summary>
        采购单 = 34,
        /// <summary>费用单 (BillType.EXPENSE_VCHTYPE)</summary>
        费用单 = 36,
        /// <summary>销售退货单 (BillType.SALEBACK_VCHTYPE)</summary>
        销售退货单 = 45,
        /// <summary>成本调整单 (VchConfig.VchType.成本调整单)</summary>
        成本调整单 = 57,
        /// <summary>付款单 (BillType.PAYMENT_VCHTYPE)</summary>
        PAYMENT_VCHTYPE = 66,
        /// <summary>其他收入单 (005 BillType.OTHER_INCOME_VCHTYPE)</summary>
        其他收入单 = 93,
        /// <summary>要货单 (005 BillType.GIVEME_VCHTYPE)</summary>
        要货单 = 126,
        /// <summary>采购换货单 (the bill-type table, CarpaClient.BillTypeExt.GetBillTypes: CH 161)</summary>
        采购换货单 = (int)BillType.BUYGOODS_EXCHANGE_VCHTYPE,
        /// <summary>零售单 (BillType.RETAILSALE_VCHTYPE)</summary>
        零售单 = 305,

        // Other names of the bills above or of BillType, each read from its spelling, the member's comment, CommonUtils._vchUrl or the use named at its end.
        XsSaleReturn = 收款单,  // ExpenseBillPage title "收款单"
        GATHERING = 收款单,  // spelling
        LendLoss = 报损单,  // LendBillPage title "报损单"
        SALE = SALE_VCHTYPE, SALEVCH = SALE_VCHTYPE, Sale = SALE_VCHTYPE, SaleBill = SALE_VCHTYPE,  // spelling
        LendOverflow = 报溢单,  // LendBillPage title "报溢单", _vchUrl 14
        PRODUCE = (int)BillType.PRODUCE_VCHTYPE, PRODUCEVCH = (int)BillType.PRODUCE_VCHTYPE,  // spelling
        SameToGoods = 同价调拨单,  // ChangeBillPage title "同价调拨单"
        StockTransfer = 调拨单,  // StockBill "调拨单"
        Allot = ALLOT_VCHTYPE,  // spelling
        ChangeToGoods = 变价调拨单,  // ChangeBillPage title "变价调拨单"
        PriceAllot = (int)BillType.PRICE_ALLOT_VCHTYPE,  // spelling
        BuyBill = 采购单,  // spelling
        SaleRetBill = 销售退货单,  // SaleBillPage title "销售退货单"
        SALEBACK = 销售退货单,  // spelling
        BalanceToCost = 成本调整单,  // ChangeBillPage title "成本调价单", _vchUrl 57
        JhPurReturn = PAYMENT_VCHTYPE,  // ExpenseBillPage title "付款单"
        付款单 = PAYMENT_VCHTYPE,  // _vchUrl "付款单"
        PayBill = PAYMENT_VCHTYPE,  // _vchUrl page Vch/PayBill
        PAYMENT = PAYMENT_VCHTYPE,  // spelling
        BorrowBill = (int)BillType.BORROW_VCHTYPE,  // spelling
        LendAccountIn = (int)BillType.BORROWBACK_VCHTYPE,  // LendBillPage title "借进还出单", _vchUrl 72
        FixedAssetDep = (int)BillType.FIXED_DEPRECIATION_VCHTYPE,  // ExpenseBillPage title "固定资产折旧" = VchConfig.VchType 78
        AssetDepreciation = (int)BillType.FIXED_DEPRECIATION_VCHTYPE,  // ShowBillHelper "固定资产折旧单"
        FixedAssetBuy = (int)BillType.FIXED_BUY_VCHTYPE,  // ExpenseBillPage title "固定资产购置" = VchConfig.VchType 84
        FixedAssetSale = (int)BillType.FIXED_SALE_VCHTYPE,  // ExpenseBillPage title "固定资产变卖" = VchConfig.VchType 85
        LendAccountOut = (int)BillType.LENDBACK_VCHTYPE,  // LendBillPage title "借出还回单", _vchUrl 88
        OtherIncrease = 其他收入单,  // ExpenseBillPage title "其它收入单"
        OtherIncome = 其他收入单,  // spelling
        Ptypegift = (int)BillType.ADVANTAGE_VCHTYPE,  // CourseManageReport.DoCanCopy "返利执行单", _vchUrl 148
        ReturnProfitBill = (int)BillType.ADVANTAGE_VCHTYPE,  // ProfitBillPage title "返利执行单", _vchUrl 148
        Cost = (int)BillType.EXPENSE_CASH_VCHTYPE,  // ExpenseBillPage title "现金费用单", _vchUrl 158
        SaleSwitch = (int)BillType.SALEGOODS_EXCHANGE_VCHTYPE,  // SwitchBillPage title "销售换货单", _vchUrl 160
        销售换货单 = (int)BillType.SALEGOODS_EXCHANGE_VCHTYPE,  // _vchUrl "销售换货单"
        SALEINVOICE_VCHTYPE = (int)BillType.INVOICE_SALE_VCHTYPE,  // _vchUrl page Vch/SaleInvoiceBill
        BuyInvoice = (int)BillType.INVOICE_BUY_VCHTYPE,  // _vchUrl page Vch/BuyInvoiceBill
        维修单 = (int)BillType.WX_SELF_VCHTYPE,  // _vchUrl "维修单"
        PRICE_QUOTE = (int)BillType.PRICERESPONSE_VCHTYPE,  // AskQuoteBillPage title "报价单", _vchUrl 184
        报价单 = (int)BillType.PRICERESPONSE_VCHTYPE,  // _vchUrl "报价单"
        PRICE_ASK = (int)BillType.PRICEQUERY_VCHTYPE,  // AskQuoteBillPage title "询价单", _vchUrl 185
        询价单 = (int)BillType.PRICEQUERY_VCHTYPE,  // _vchUrl "询价单"
        预收款单 = (int)BillType.PREGATHER_VCHTYPE,  // _vchUrl "预收款单"
        预付款单 = (int)BillType.PREPAY_VCHTYPE,  // _vchUrl "预付款单"
        PrepayBill = (int)BillType.PREPAY_VCHTYPE,  // spelling
        LendAccessOut = (int)BillType.OTHERINBILLL_VCHTYPE,  // LendBillPage title "其它入库单"
        OtherIn = (int)BillType.OTHERINBILLL_VCHTYPE,  // _vchUrl page OtherInOutBill/OtherInBill
        LendAccessIn = (int)BillType.OTHEROUTBILL_VCHTYPE,  // LendBillPage title "其它出库单"
        OtherOut = (int)BillType.OTHEROUTBILL_VCHTYPE,  // spelling
        AssetReduction = (int)BillType.FIXED_REDUCE_VCHTYPE,  // ShowBillHelper "固定资产减少"
        零售退货单 = (int)BillType.RetailBackBill,  // _vchUrl "零售退货单"
        零售退货 = (int)BillType.RetailBackBill,  // comment of RetailBackBill, _vchUrl 215
        RetailBack = (int)BillType.RetailBackBill,  // spelling
        销售订单 = (int)BillType.SALEORDER_VCHTYPE,  // comment of SALEORDER_VCHTYPE
        SALEORDER = (int)BillType.SALEORDER_VCHTYPE, SALESORDER_VCHTYPE = (int)BillType.SALEORDER_VCHTYPE, SaleOrder = (int)BillType.SALEORDER_VCHTYPE, SalesOrder = (int)BillType.SALEORDER_VCHTYPE, VCH_SaleOrder = (int)BillType.SALEORDER_VCHTYPE,  // spelling
        采购订单 = (int)BillType.BUYORDER_VCHTYPE,  // comment of BUYORDER_VCHTYPE
        BUYORDER = (int)BillType.BUYORDER_VCHTYPE, BuyOrder = (int)BillType.BUYORDER_VCHTYPE, VCH_BuyOrder = (int)BillType.BUYORDER_VCHTYPE,  // spelling
        RETAIL = 零售单, RETAILVCH = 零售单, RETAIL_VCHTYPE = 零售单, Retail = 零售单, RetailBill = 零售单,  // _vchUrl page Vch/RetailBill
        RetailSale = 零售单, RetailSaleBill = 零售单, VchRetail = 零售单,  // spelling
        盘点单 = (int)BillType.StockCheck_VCHTYPE,  // _vchUrl "盘点单"
        StockCheck = (int)BillType.StockCheck_VCHTYPE,  // spelling
        vcDistributionLine = (int)BillType.DElIVERYBILL_VCHTYPE,  // ApplyBillPage title "配送单"
        LendOut = (int)BillType.APPRAISAL_VCHTYPE,  // LendBillPage title "借出单"
        StockIn = (int)BillType.LIMIT_STORAGE_STOCKINBILL_QUERY,  // StockBillPage title "仓库入库单", _vchUrl 418
        仓库入库单 = (int)BillType.LIMIT_STORAGE_STOCKINBILL_QUERY,  // _vchUrl "仓库入库单"
        StockOut = (int)BillType.LIMIT_STORAGE_STOCKOUTBILL_QUERY,  // StockBillPage title "仓库出库单", _vchUrl 419
        仓库出库单 = (int)BillType.LIMIT_STORAGE_STOCKOUTBILL_QUERY,  // _vchUrl "仓库出库单"
        StockModi = (int)BillType.LIMIT_STORAGE_ALLOTBILL_QUERY,  // StockBillPage title "仓库调拨单", _vchUrl 420

        // Names of the bill-type table (CarpaClient.BillTypeExt.GetBillTypes), one with 单 less: its codes.
        其他入库 = (int)BillType.OTHERINBILLL_VCHTYPE, 委托代销结算 = (int)BillType.COMMISSION_SALE_GATHERING_VCHTYPE, 收款 = (int)BillType.GATHERING_VCHTYPE,
        生产拆装 = (int)BillType.PRODUCE_VCHTYPE, 采购入库 = (int)BillType.BUY_VCHTYPE, 采购退货 = (int)BillType.BUYBACK_VCHTYPE,
        销售退货 = (int)BillType.SALEBACK_VCHTYPE, 零售 = (int)BillType.RETAILSALE_VCHTYPE,
        // Names that BillType gives a code too: BillType's code (one name, one code).
        CHECK = (int)BillType.CHECK, CombinationBill = (int)BillType.CombinationBill, CostAdjustBill = (int)BillType.CostAdjustBill,
        ExchangeBill = (int)BillType.ExchangeBill, MOVE = (int)BillType.MOVE, Order = (int)BillType.Order, OrderBill = (int)BillType.OrderBill,
        PriceAdjust = (int)BillType.PriceAdjust, Purchase = (int)BillType.Purchase, PurchaseBill = (int)BillType.PurchaseBill,
        PurchaseOrder = (int)BillType.PurchaseOrder, RetailReturn = (int)BillType.RetailReturn, SaleReturn = (int)BillType.SaleReturn,
        StockOverflow = (int)BillType.StockOverflow, TransferBill = (int)BillType.TransferBill, 入库单 = (int)BillType.入库单, 出库单 = (int)BillType.出库单,
        商品拆分单 = (int)BillType.商品拆分单, 完工入库单 = (int)BillType.完工入库单, 拆分单 = (int)BillType.拆分单, 生产领料单 = (int)BillType.生产领料单, 组装单 = (int)BillType.组装单,
        进货单 = (int)BillType.进货单, 退货 = (int)BillType.退货, 配货单 = (int)BillType.配货单, 领料单 = (int)BillType.领料单, 销售 = (int)BillType.销售,
        BJD = 报价单,  // the table: 报价单 BJD 184

        // No file numbers the codes below: each is a code of its own, from 1864 on, after BillType's own codes (the two share the bill codes).
        ADJBOM = 1864, ADJENTRY = 1865, ADJPAPER = 1866, ADJPL = 1867, ADJSWITCH = 1868,
        AData = 1869, AJJifengDuiHuan = 1870, AJSaleReturn = 1871, ALLCADJUST = 1872, ALLOTDATA_VCHTYPE = 1873,
        ALLOTIN = 1874, ALLOTINMIX = 1875, ALLOTMIX = 1876, ALLOTOUT = 1877, ALLOTOUTMIX = 1878,
        ALLOTSENDBACK_VCHTYPE = 1879, ASKQUOTEVCH = 1880, ASK_PRICE_VCHTYPE = 1881, ASSEMBLEREGRESS_VCHTYPE = 1882, ASSEMBLERETURN_VCHTYPE = 1883,
        ASSEMBLE_VCHTYPE = 1884, ASSETCONVERT_VCHTYPE = 1885, ASSETINVENTORY_VCHTYPE = 1886, AUTOSALECHACKR = 1887, AUTOSALECHACKT = 1888,
        AccountBill = 1889, AccountingDetail = 1890, AdjustBlocknoPrice = 1891, AdjustMentModel = 1892, AdjustPrice = 1893,
        AdjustValue = 1894, AdjustVch = 1895, Adjustment = 1896, AdviceBuy = 1897, AdviceSell = 1898,
        Agency = 1899, AgentOrder = 1900, AgentStockin = 1901, AgentStockout = 1902, Allocate = 1903,
        ApAdjustedDesc = 1904, ApAdjustedInc = 1905, ApplyBuy = 1906, ApplyBuyRefund = 1907, ApplyReturn = 1908,
        ApplySale = 1909, ArAdjustedDesc = 1910, ArAdjustedInc = 1911, Asemble = 1912, AskQuoteBill = 1913,
        AssembStockBill = 1914, Assembly = 1915, AssemblyOrder = 1916, AssessmentSheets = 1917, AssetBill = 1918,
        AssetDisposal = 1919, AssetImpairment = 1920, AssetPurchase = 1921, AssetUpdate = 1922, BARTER = 1923,
        BARTERMOVE = 1924, BFQR = 1925, BHD = 1926, BILL1053 = 1927, BIZINQUIRY_LOCAL = 1928,
        BJDB = 1930, BLGZCK = 1931, BLGZRK = 1932, BLSL = 1933,
        BMBH = 1934, BOUINCOME = 1935, BSJF = 1936, BUYDEVOLVE = 1937, BUYDEVOLVE_DIY = 1938,
        BYD = 1939, BackBill = 1940, BackBrowse = 1941, BackExpressPayment = 1942, BackSalInvoic = 1943,
        BackSale = 1944, BackToDraw = 1945, BackToPurchase = 1946, BackToSale = 1947, BackToSaleQuote = 1948,
        BankDeposit = 1949, Bask = 1950, BillAppendix = 1951, BillBarter = 1952, BillFromProdBack = 1953,
        BillLoadRShip = 1954, BillOfImportation = 1955, BillOthBuiOut = 1956, BillOutWorkFee = 1957, BillProdCost = 1958,
        BillProdFins = 1959, BillReqTBack = 1960, BillReqTMatch = 1961, BillWmreCv = 1962, BomPlan = 1963,
        BranchPriceHandling = 1964, BranchProfitAnalysis = 1965, BrandDispatchBill_Type45 = 1966, BrandDrawBill_Type9 = 1967, BrandPrepareBill_Type16 = 1968,
        BrandRegetBill_Type21 = 1969, BrandReturnPrepareBill_Type17 = 1970, BrandReturnStockBill_Type31 = 1971, Browse = 1972, BuyAdjustmentVoucher = 1973,
        BuyBD = 1974, BuyClearChange = 1975, BuyClearRefund = 1976, BuyCtr = 1977, BuyIn = 1978,
        BuyLend = 1979, BuyLendBack = 1980, BuyPrgSdRat = 1981, BuyProRat = 1982, BuyReBill = 1983,
        BuyRefundVoucher = 1984, BuyReturn = 1985, BuySwitch = 1986, BuyTake = 1987, CASHALLOTBOX_VCHTYPE = 1988,
        CASHALLOTRAY_VCHTYPE = 1989, CASHSALE = 1990, CASH_ALLOTRETURN_VCHTYPE = 1991, CASH_ALLOT_VCHTYPE = 1992, CCZKAOSBalance = 1993,
        CCZKAOSBalance1 = 1994, CCZKYCBalance = 1995, CFXSD = 1996, CGDD = 1997, CGJHSD = 1998,
        CGRK = 1999, CGTH = 2000, CGYDEX = 2001, CGYTLAZJH = 2002, CGYTLAZRK = 2003,
        CGYTLAZSD = 2004, CGYTLAZSH = 2005, CHGE_DRA = 2007, CKD = 2008,
        COLLECTIONFORINVOICE_VCHTYPE = 2009, COLLECTION_VCHTYPE = 2010, COMMISSION = 2011, CONSIGNMENT_RETURN_VCHTYPE = 2012, CONSIGNMENT_VCHTYPE = 2013,
        COSTADJ = 2014, COSTBILL = 2015, COSTMODI = 2016, COSTPRICE = 2017, CR_PACKING_111 = 2018,
        CTDB = 2019, CUD_BILL = 2020, CVACTION_321 = 2021, CWBXD_66 = 2022, CWSFJ_161 = 2023,
        CWSKD_34 = 2024, CWXJKT_180 = 2025, CWYFJ_142 = 2026, CWYFJ_162 = 2027, CWYJTX_181 = 2028,
        CWYSD_11 = 2029, CapitalAdjust = 2030, CapitalAdjustedDesc = 2031, CarpaExpenseIn = 2032, CarpaExpenseOut = 2033,
        CarpaInformationFeeIn = 2034, CarpaInformationFeeOut = 2035, CarpaJieAgreement = 2036, CarpaLibraryInOrder = 2037, CarpaPayAgreement = 2038,
        CarpaSwitchBill = 2039, CashTransfer = 2040, Cashhandover = 2041, Catering = 2042, ChangesType = 2043,
        CheckBill = 2044, ChildOrderBill = 2045, ComPurRat = 2046, ComSaleReceipt = 2047, 
        ComboOrder = 2049, ComboSale = 2050, CommJobs = 2051, Commission = 2052, CommissionOthIn = 2053,
        CommissionOthOut = 2054, CommissionOther = 2055, CommodityAdjusting = 2056, CommonnessAdjusting = 2057, ConfigBill = 2058,
        ConfirmValue = 2059, ConsignDlyBill = 2060, ConsignDlyOther = 2061, ConsignPayBill = 2062, ConsignRetBill = 2063,
        Consignment = 2064, ConvertBill = 2065, CostFee = 2067, DAMGE = 2068,
        DAMGECUR = 2069, DAMGEEXP = 2070, DAMGELOSS = 2071, DB = 2072, DBD_16 = 2073,
        DB_14 = 2074, DCBSD_146 = 2075, DCFSD_145 = 2076, DDXSFH_100 = 2077, DDXSTH_101 = 2078,
        DEFAULTSBALLOT_VCHTYPE = 2079, DEPTFEECOLLECTION = 2080, DHCGRK = 2081, DHD = 2082, DHJHCGRK = 2083,
        DISPATCH = 2084, DISPATCH_UNUSUAL = 2085, DK = 2086, DM = 2087, Damage = 2088,
        DamageOverflow = 2089, DeBom = 2090, Default = 2091, DeferredAmort = 2092, DeferredCost = 2093,
        DelegateDlyOther = 2094, DelegateNotFee = 2095, DelegateNotPaid = 2096, DelegateRetFee = 2097, DepAccDraw = 2098,
        DiaoBo = 2099, DifUserAllot = 2100, Dingcan = 2101, DirectAdjustment = 2102, DirectAlloc = 2103,
        DirectAllocII = 2104, DirectDispatching = 2105, DirectGoOut = 2106, DirectStocks = 2107, DisAsemble = 2108,
        DisCountSales = 2109, Disassembly = 2110, Dismantle = 2111, DismantleOdr = 2112, DistBill = 2113,
        Draw = 2114, Drying = 2115, DyncSale = 2116, EBillExchange = 2117, EG_DELIVER_ORDER = 2118,
        EG_DELIVER_ORDER_NO_TAX = 2119, EG_EXCHANGE_ALLOT_ORDER = 2120, EG_EXCHANGE_ORDER = 2121, EG_TRANSFER_OUT_ORDER = 2122, ESTIMATE_TRANSPORT_BILL = 2123,
        EXCHANGE = 2124, EXPORTPAPER = 2125, EXSALEVCH = 2126, EXSALEVCH2 = 2127, EmpCommission = 2128,
        ExProcessin = 2129, ExProcessot = 2130, Exchange2Bill = 2131, Expenses = 2133,
        FH = 2134, FHRETURNPAPER = 2135, FINREC = 2136, FKTZD = 2137, FN = 2138,
        FRANCHISERIN = 2139, FRANCHISERINACCETP = 2140, FRANCHISERINRETURN = 2141, FRANCHISERORDER = 2142, FRANCHISEROUT = 2143,
        FRANCHISERRETURN = 2144, FREIGHT = 2145, FactMove = 2146, FeeBackCost = 2147, FeeBill = 2148,
        FeeComplaint = 2149, FeeMobilize = 2150, FeeOption = 2151, FeePaper = 2152, FeeShare = 2153,
        FeeSurvey = 2154, FixedAssets = 2155, FixedCard = 2156, FixedDispose = 2157, FixedImpairmentBill = 2158,
        FixedVchCard = 2159, FranchiserOrder = 2160, GHD = 2161, GUIMAO_DJCL = 2162, GUIMAO_DJJHLJ = 2163,
        GYSQG = 2164, GatherAccount = 2165, GatherAccount2 = 2166, GatherAccount3 = 2167, GeneralDownEsc_Type87 = 2168,
        GetProfitDetail = 2169, GoodsMix = 2170, GoodsOnLineStore = 2171, GoodsOrder = 2172, GoodsReceived = 2173,
        GroupApply = 2174, HAPPEN_SALE_BILL_AF = 2175, HBCKTZ = 2176, HBRKTZ = 2177, HEJ = 2178,
        HHD = 2179, HP = 2180, HistoryStock = 2181, INPUT = 2182, INSTOCK = 2183,
        INSTOCK_UNUSUAL = 2184, INVENTORY = 2185, INVENTORYLOSS = 2186, INVENTORYPUT = 2187, INVENTORYQCCHK_RETURN_VCHTYPE = 2188,
        INVENTORYQCCHK_VCHTYPE = 2189, INVENTORYQC_VCHTYPE = 2190, INVENTORY_VCHTYPE = 2191, IOUNoticeIn = 2192, IOUNoticeOut = 2193,
        ImBom = 2194, ImProcessin = 2195, ImProcessot = 2196, InAgency = 2197, InDepotRemove = 2198,
        InWarehouse = 2199, Inbound = 2200, IncomeStatement = 2201, IndSaleInvoiceOrder = 2202, IntegralProductTrade = 2203,
        InternalSale = 2204, InvAllotBill = 2205, InventoryIn = 2206, InventoryOrder = 2207, InventoryOut = 2208,
        Invoice = 2209, ItemExchange = 2210, ItemSale = 2211, ItemSaleOrder = 2212, ItemSaleReturn = 2213,
        ItemStockProduce = 2214, ItemTransferIn = 2215, JFDH = 2216, JGCK = 2217, JGDM = 2218,
        JGRK = 2219, JHGHD_126 = 2220, JHTHD = 2221, JHTH_902 = 2222, JHXS_901 = 2223,
        JMXSD = 2224, JUNIORCONSIGNMENT_VCHTYPE = 2225, KDCK = 2226, KDRK = 2227, KTTZD_17 = 2228,
        LSHH_154 = 2229, LSLB_21 = 2230, LSTH_151 = 2231, LatentGoodsDosing = 2232, Lease = 2233,
        LendIn = 2234, LendInBack = 2235, LendOutBack = 2236, LimitOrder = 2237, Llbill = 2238,
        LossOdr = 2239, LossReport = 2240, LsLend = 2241, LssjBackOrder = 2242, LssjBill = 2243,
        MESProWorkOrder = 2244, MESReport = 2245, MFVCH = 2246, MOVEIN = 2248,
        MOVEOUT = 2249, MRP = 2250, MRPBOM = 2251, MakeUpClothBill_Type126 = 2252, MarketPriceBill_Type11 = 2253,
        MaterialPicking = 2254, ModificationBill = 2255, Move = 2256, MovementBill = 2257, NormalCost = 2258,
        NotPickUpGoods = 2259, ORDERSALEVCH = 2260, ORDERSALEVCH2 = 2261, OUTPUT = 2262, OUTPUTRETURN = 2263,
        OUTSALEVCH = 2264, OfferSendStread = 2265, OrderAfterSale = 2267, 
        OrderBy = 2269, OrderByGoodsTraceNoSale = 2270, OrderList = 2271, OrderPurchase = 2272, OrderSl = 2273,
        OrderVendor = 2274, OtherBuyNotStock = 2275, OtherBuyReturnNotStock = 2276, OtherExpense = 2277, OtherInNotice = 2278,
        OtherLend = 2279, OtherSaleNotStock = 2280, OtherSaleReturnNotStock = 2281, OtherSl = 2282, OtherSl2 = 2283,
        OtherSlBack = 2284, OtherStoreIn = 2285, OtherStoreOut = 2286, OutDepotDemore = 2287, OutProSwitch = 2288,
        OutWarehouse = 2289, OutstockChange = 2290, OverflowReport = 2291, PAYMENTFORINVOICE_VCHTYPE = 2292, PDAINVCH = 2293,
        PDALOCKPTYPE = 2294, PDAOUTVCH = 2295, PDAPTYPE = 2296, PDMultiWarehouses = 2297, PE = 2298,
        PG = 2299, PHYSTKCK = 2300, PHYSTKCK_DIY = 2301, PK = 2302, PO = 2303,
        POSEND = 2304, POSGatheringRecModify = 2305, POSPLSetPurhasIn = 2306, POSPLSetSaleExOut = 2307, POSPayment = 2308,
        POSPaymentRecModify = 2309, POSPurchaseIn = 2310, POSSale = 2311, POSSaleReceive = 2312, PRESWITCH = 2313,
        PRICEADJUST = 2314, PRO = 2315, PROCESSES_VCHTYPE = 2316, PROCHECK = 2317, PRODUCELOADINGVCH = 2318,
        PRODUCEUNLOADINGVCH = 2319, PS007 = 2320, PSDB = 2321, PT006 = 2322, PTLend = 2323,
        PURCHASEAPPLY_VCHTYPE = 2324, PURCHASEINVOICERETURN_VCHTYPE = 2325, PURCHASEINVOICE_RETURN_VCHTYPE = 2326, PURCHASEINVOICE_VCHTYPE = 2327, PURCHASEORDERQCCHK_VCHTYPE = 2328,
        PURCHASEORDER_RETURN_VCHTYPE = 2329, PURCHASEORDER_VCHTYPE = 2330, PURCHASEQCCHK_VCHTYPE = 2331, PURCHASEQC_RETURN_VCHTYPE = 2332, PURCHASERETURN_VCHTYPE = 2333,
        PURCHASETRAN = 2334, PURCHASE_FLOOR_VCHTYPE = 2335, PURCHASE_JF_VCHTYPE = 2336, PURCHASE_JUNIORCONSIGNMENT_RETURN_VCHTYPE = 2337, PURCHASE_JUNIORCONSIGNMENT_VCHTYPE = 2338,
        PURCHASE_PURCHASERETURN_VCHTYPE = 2339, PURCHASE_PURCHASE_VCHTYPE = 2340, PURCHASE_SALERETURN_VCHTYPE = 2341, PURCHASE_SALE_VCHTYPE = 2342, PURCHASE_SENIORCONSIGNMENT_RETURN_VCHTYPE = 2343,
        PURCHASE_SENIORCONSIGNMENT_VCHTYPE = 2344, PURCHASE_SUBSCRIBE_VCHTYPE = 2345, PURORDER = 2346, PandReg = 2347, PartAssemble = 2348,
        PartRemove = 2349, PartRework = 2350, PartReworkProcess = 2351, PartView = 2352, Pechargegiftout = 2353,
        PfBill = 2354, PlanReplish = 2355, PlzPayRefund = 2356, PlzRefu = 2357, PlzRefuGoodsDistr = 2358,
        PopPurchase = 2359, PopReturnBill = 2360, PositionAdjustment = 2361, PostStockJHT = 2362, PostStockScPt = 2363,
        PrAdditions = 2364, PrDeduct = 2365, PrchsAgw = 2366, PrchsAgwhBrokerage = 2367, PrchsAgwhDouble = 2368,
        PrchsRtnitemSp = 2369, PrchsRtnitemWH = 2370, Preempt = 2371, Preference = 2372, PrepareOrder = 2373,
        Price = 2374, PriceAdd = 2375, PriceAddBPay = 2376, PriceCheck = 2378,
        PrimeIn = 2379, PrimeOrder = 2380, PrimeOut = 2381, PrintSale = 2382, ProFixPayIn = 2383,
        ProFixPayOut = 2384, ProOtherIn = 2385, ProTakeBill = 2386, ProcessAssignCollection = 2387, ProcessInventoryIn = 2388,
        ProcessReturnOut = 2389, ProcessReturnStock = 2390, ProcurementStock = 2391, ProdCostDistribute = 2392, ProdDraw = 2393,
        ProdDrawBack = 2394, ProdFin = 2395, ProdTask = 2396, ProducePckBill_Type6 = 2397, ProduceSwitch = 2398,
        ProductInner = 2399, ProductOrder = 2400, ProductReceiveApplyFor = 2401, ProductSchedule = 2402, ProductionOrder = 2403,
        Profit = 2404, ProfitBill = 2405, ProfitOdr = 2406, ProfitSurvey = 2407, ProgressTask = 2408,
        ProjectBill = 2409, PshInBill = 2410, PshOutBill = 2411, PtypeAmortize = 2412, PtypeAskBill = 2413,
        PtypeQuoteBill = 2414, PtypeWarehouseDistr = 2415, PurOrder = 2416, 
        PurchaseBill_Type25 = 2419, PurchaseMosaic = 2420, PurchaseOut = 2422, PurchaseRefund = 2423,
        PurchaseRefundReceipt = 2424, PurchaseRequisition = 2425, PurchaseRetBill = 2426, PurchaseReturnBill_Type142 = 2427, PurchaseVoucher = 2428,
        QA = 2429, QB = 2430, QD = 2431, QE = 2432, QH = 2433,
        QK = 2434, QL = 2435, QTKD = 2436, QUOTATION_VCHTYPE = 2437, Quotation = 2438,
        QuotationBill = 2439, QuotationChange = 2440, QuotationVoucher = 2441, RAPSISSUE_VCHTYPE = 2442, RATION_4 = 2443,
        RAdjustBill = 2444, RAdjustValue = 2445, RECEIVING_VCHTYPE = 2446, RETAILORDER = 2447, RETAILOUTVCH = 2448,
        RETAILRETURN = 2449, RETAIL_RETURN_VCHTYPE = 2450, RGDELIVERY = 2451, RKD = 2452, RKaijiDan = 2453,
        RationBorrowOther = 2454, RationBorrowPrgRat = 2455, RationRec = 2456, RationRef = 2457, RationRefuMergRec = 2458,
        ReAcceptApp = 2459, RecBill = 2460, ReckOnValue = 2461, RefOrder = 2462, RefSalesOrders = 2463,
        RelatedProductDosing = 2464, ReleaseAssembledOrderDetails = 2465, ReleaseAssembledOrderOverallProduction = 2466, ReleaseAssembledOrderSubproduct = 2467, ReplishApply = 2468,
        ReplyPrice = 2469, RequestOutStock = 2470, RequestProcess = 2471, RequestProductionIn = 2472, RequestReturnProcess = 2473,
        RequestReturnStock = 2474, Restore = 2475, Resver = 2476, RetailBackDtl = 2477, RetailBill_Type139 = 2478,
        RetailBill_Type14 = 2479, RetailInvoice = 2480, RetailReturnBill = 2482, RetailSaleOrderBill = 2483,
        RetreatGoods = 2484, ReturnBill = 2485, ReturnBill2 = 2486, ReturnBrg = 2487, ReturnDetail = 2488,
        ReturnRbt = 2489, RtnPurchase = 2490, RtnSale = 2491, SA = 2492, SALEDAILY = 2493,
        SALEDEVOLVE = 2494, SALEINVOICERETURN_VCHTYPE = 2495, SALEINVOICE_RETURN_VCHTYPE = 2496, SALEORDERQCCHK_VCHTYPE = 2497, SALEQCHK_VCHTYPE = 2498,
        SALERETURN_VCHTYPE = 2499, SALESORDER_RETURN_VCHTYPE = 2500, SALESQC_RETURN_VCHTYPE = 2501, SB = 2502, SBALLOT_VCHTYPE = 2503,
        SCBZ = 2504, SCCK = 2505, SCJB = 2506, SCLL = 2507, SCPF = 2508,
        SCSB = 2509, SCSF = 2510, SCSH = 2511, SCSL = 2512, SCTL = 2513,
        SCWL = 2514, SCXZ = 2515, SC_PlanBill = 2516, SH = 2517, SHDB = 2518,
        SOLDTRAN = 2519, STKTRANSFER_ALLOT_VCHTYPE = 2520, STKTRANSFER_RETURN_VCHTYPE = 2521, STKTRANSFER_VCHTYPE = 2522, STOCKBAL = 2523,
        SToNStock = 2524, SUPPLIERBLACK_VCHTYPE = 2525, SUPPLIERWHITE_VCHTYPE = 2526, SVJBrewery = 2527, SVJTyrk = 2528,
        SVJWjpc = 2529, SVJWjth = 2530, SWITCH = 2531, SYJ = 2532, SaasPshIn = 2533,
        SaasPshOut = 2534, SaasPurchase = 2535, SaasSale = 2536, SaasStockIn = 2537, SaasStockOut = 2538,
        SalInvoice = 2539, SaleAdjustmentVoucher = 2540, SaleBak = 2541, SaleBalance = 2542, SaleBillLease = 2543,
        SaleClearChange = 2544, SaleClearRefund = 2545, SaleCtr = 2546, SaleCustomer = 2547, SaleDD = 2548,
        SaleDelivery = 2549, SaleGoods = 2550, SaleLend = 2551, SaleLendBack = 2552, SaleOut = 2553,
        SalePAddAtype = 2554, SalePAddMoney = 2555, SalePAddVip = 2556, SalePAddVip1 = 2557, SalePrgRat = 2558,
        SalePricedGoods = 2559, SaleQuote = 2560, SaleRefund = 2561, SaleRefundVoucher = 2562, 
        SaleSNReturn = 2564, SaleVipAtype = 2565, Sales = 2566, SalesBack2 = 2567, SalesOrders = 2568,
        SamePrevSite = 2569, ScCashIncomePayoutBill_OtherIn = 2570, ScCashIncomePayoutBill_RetailIncomeDecree = 2571, ScCusFin = 2572, ScCusRat = 2573,
        ScCusScPt = 2574, ScCusSep = 2575, ScGoodsParts_GoodsOut = 2576, ScGoodsParts_PurchBackOut = 2577, ScGoodsParts_PurchIn = 2578,
        ScGoodsParts_PurchOut = 2579, ScGoodsParts_SaleOut = 2580, ScGoods_SaleRecordReport = 2581, ScGoods_Score = 2582, ScGoods_Upkeep = 2583,
        ScSupFin = 2584, ScSupScPt = 2585, ScSupSep = 2586, ScanStoreIn = 2587, Scrap = 2588,
        ScrapBill = 2589, ScrapReturnBill = 2590, SeUserAllot = 2591, SellOrder = 2592, SellOut = 2593,
        SellVoucher = 2594, SheBei = 2595, ShopAppro = 2596, ShopCounterList = 2597, ShopOrder = 2598,
        SnAdj = 2599, SnMv = 2600, Sr_presaleorder = 2601, Sr_return = 2602, StockAdd = 2603,
        StockBill = 2604, StockDistPurchaseBill = 2605, StockInBill = 2606, StockLoss = 2607, StockOutBill = 2608,
        StoreBill = 2610, StoreRequisitionOrder = 2611, StoreSaveRed = 2612, SubInWarehouse = 2613,
        SubLeftScore = 2614, SubOutWarehouse = 2615, SubScoreExpress = 2616, SubScoreReturn = 2617, SubTakeBill = 2618,
        SwitchBill = 2619, TDKD = 2620, TFQR = 2621, TSXSD = 2622, Take_back = 2623,
        TheRetailBill = 2624, Trade = 2625, TradeToReturn = 2626, TransferIn = 2628,
        TransferInOut = 2629, TransformBill = 2630, TuiHuo = 2631, UNSBALLOT_VCHTYPE = 2632, USERBLACK_VCHTYPE = 2633,
        USERWHITE_VCHTYPE = 2634, UnPreempt = 2635, VCH_BUYCHECK = 2636, VCH_BuyLC = 2637, VCH_CSSC = 2638,
        VCH_ChangeOut = 2639, VCH_InnerIn = 2640, VCH_OtherInErrQtyAdj = 2641, VCH_OtherInLaybyAdj = 2642, VCH_PHPHOUT = 2643,
        VCH_PhysicalStocksPriceModify = 2644, VCH_ProcessInBill = 2645, VCH_ProcessLtInBill = 2646, VCH_ProcessOut = 2647, VCH_ProcessOutBill = 2648,
        VCH_ProcessRtInBill = 2649, VCH_ProduceInBill = 2650, VCH_QRDJ = 2651, VCH_QXMLPH = 2652, VCH_SaleLC = 2653,
        VCH_SaleOut = 2654, VCH_SaleRK = 2655, VCH_TRANGER_FFAX_BACK = 2656, VCH_TRANGER_FFAX_IN = 2657, VCH_TRANGER_FFAX_OUT = 2658,
        VCH_YCOUTPH = 2659, VCH_YCOUTXS = 2660, VIPProjStore = 2661, VIPProjUse = 2662, VIP_GIFT_USE = 2663,
        VSF = 2664, VchApply = 2665, VchMenPay = 2666, VchOddOut = 2667, VchRejectedPur = 2668,
        VchSell = 2669, VchTransfer = 2670, VipAdjEntry = 2671, VipAdjustOrder = 2672, VipCardFailure = 2673,
        VipCardReplace = 2674, VipCardStock = 2675, VipCard_Recharge_Type71 = 2676, VipEndInvalid = 2677, VipPointReset = 2678,
        VipRetail = 2679, VipStoreRed = 2680, VipTotal = 2681, Vipcard = 2682, Vipclose = 2683,
        Vipgathering = 2684, Vipinfo = 2685, WHSecondSale = 2686, WOShipment = 2687, WP = 2688,
        WPickingBill = 2689, WTDB = 2690, WareHouseMove = 2691, WarehouseIndistinct = 2692, XSCK = 2693,
        XSCKHT_57 = 2694, XSDD = 2695, XSDD_89 = 2696, XSJHD = 2697, XSKD_996 = 2698,
        XSLJD = 2699, XSPF_73 = 2700, XSSHD = 2701, XSTD_997 = 2702, XSTFD = 2703,
        XSTH = 2704, XSTHD = 2705, XSTHLSTK_184 = 2706, XSTH_182 = 2707, XSYDEX = 2708,
        XSYTLAZCK = 2709, XSYTLAZDD = 2710, XSYTLAZSH = 2711, XSYTLAZTH = 2712, YCD = 2713,
        YDSD = 2714, YFJGBD = 2715, YFSD = 2716, YJBTL = 2717, YJBYS = 2718,
        YJGBD = 2719, YS = 2720, YSTZD = 2721, YhjFailure = 2722, ZDHBD_187 = 2723,
        ZERO_SALE = 2724, ZERO_SKIP = 2725, ZFXSD = 2726, ZJHZD = 2727, ZJLXTZD = 2728,
        ZJTCKD = 2729, ZZD = 2730, ZongXiao = 2731, ations = 2732, chkDiffInDirect = 2733,
        chkInDirect = 2734, cn = 2735, collect = 2736, drawInDirect = 2737, drawInDirect2 = 2738,
        drawInDw = 2739, drawOrder = 2740, interorderVchtypes = 2741, interphaseVchtypes = 2742, item_tranin = 2743,
        item_tranout = 2744, kcdbd = 2745, kcsypd = 2746, kwInDirect = 2747, movbill = 2748,
        pgather = 2749, pograte = 2750, pookrk = 2751, prepair = 2752, proFinProductCSl = 2753,
        pruExchange = 2754, pruIn = 2755, pruInCsg = 2756, pruInDirect = 2757, pruInYyg = 2758,
        pruOrder = 2759, psdsInDirect2 = 2760, psdsOrder = 2761, psplit = 2762, pubin_out = 2763,
        showusd = 2764, vcApplyBillLine = 2765, vcApplyBillReturnLine = 2766, vcPurchaseAdviceLine = 2767, vcPurchaseBillLine = 2768,
        vcPurchaseReturnBillLine = 2769, vcRefreshPriceBillLine = 2770, vcSaleBillLine = 2771, vcSaleOrderLine = 2772, vcSaleOrderReturnLine = 2773,
        vcSaleReturnBillLine = 2774, vcSalesOrderLine = 2775, vcSalesOrderReturnLine = 2776, xsckd = 2777, VchXtf委托加工单 = 2778,
        VchXtf要货单 = 2779, VchXtf配送单 = 2780, VchXtf采购订货单 = 2781, Vch匹染整生产入库单 = 2782, Vch匹染整生产退货单 = 2783,
        Vch圆织米坯生产入库单 = 2784, Vch圆织米坯生产退货单 = 2785, Vch小修领料单 = 2786, Vch小修领料退货单 = 2787, Vip储值卡 = 2788,
        不限制商品可用比对 = 2789, 付款即时收货 = 2790, 代销单 = 2791, 代销结算红单 = 2792, 会员促销销售单 = 2793,
        供应商返利结算单 = 2794, 供应商退货单 = 2795, 供应商退货结算单 = 2796, 借出出单 = 2797, 借货销售单 = 2798,
        储值卡 = 2799, 储值卡卡内余额转现 = 2800, 入库通知单 = 2802, 
        其它往来单 = 2804, 出入库调整单 = 2805, 出库通知单 = 2807, 分店采购单 = 2808,
        分店销售单 = 2809, 初期余额 = 2810, 到货通知单 = 2811, 副产品入库单 = 2812, 加工单 = 2813,
        加工收回单 = 2814, 加盟店调拨 = 2815, 区间用户可用商品比对 = 2816, 单位订货 = 2817, 卡片归还单 = 2818,
        卡片领用单 = 2819, 即时要货申请 = 2820, 原料出库单 = 2821, 原料投入单 = 2822, 发货单 = 2823,
        同价销售单 = 2824, 商品产出单 = 2825, 商品入库单 = 2826, 商品出库单 = 2827, 
        商品生产转换单 = 2829, 商品盘点单 = 2830, 商品组装单 = 2831, 商品调拨单 = 2832, 大卖场零售单 = 2833,
        大卖场零售退货单 = 2834, 委外单 = 2835, 委托代销 = 2836, 委托代销单 = 2837, 
        委托加工领料 = 2839, 客户合并单 = 2841, 客户账户转预收 = 2842, 工序委外单 = 2843,
        差异验收单 = 2844, 序列号入库 = 2845, 序列号母公司 = 2846, 库存商品调价单 = 2847, 库存调价单 = 2848,
        库存销售发票 = 2849, 废品入库单 = 2850, 彩妆盒 = 2851, 往来借方调整 = 2852, 往来贷方调整 = 2853,
        批发单位复核 = 2854, 批发单位补进货 = 2855, 批发建议单 = 2856, 批发异动退货单 = 2857, 批发要货申请 = 2858,
        批发订货单 = 2859, 拆卸单 = 2861, 拆装单 = 2862, 
        收货即时付款 = 2864, 整单工序委外结算 = 2865, 整单工序委外订货单 = 2866, 无仓库零售发货单 = 2867, 智能分拣 = 2868,
        服务项目充值 = 2869, 期初预付 = 2870, 期初预收 = 2871, 次卡消费 = 2872, 汇总收款单 = 2873,
        物价调整单 = 2874, 物料加工单 = 2875, 物料需求单 = 2876, 物料需求明细 = 2877, 特价销售单 = 2878,
        特约代销进货单 = 2879, 特约代销退货结算单 = 2880, 生产补货单 = 2882, 生产订单 = 2883,
        生产调整单 = 2884, 生产退料 = 2885, 生产退料单 = 2886, 生产领料 = 2887, 
        生活馆零售单 = 2889, 直接冲销 = 2890, 直接生产入库单 = 2891, 直接转仓 = 2892, 直接退货单 = 2893,
        直运入库通知单 = 2894, 直运出库通知单 = 2895, 租赁订单 = 2896, 租赁预订单 = 2897, 移库通知单 = 2898,
        组合单据 = 2899, 组合套件销售单 = 2900, 组合套件销售退货单 = 2901, 组装合单 = 2903,
        组装拆卸单 = 2904, 耗损单 = 2905, 草稿 = 2906, 药品配方调剂单 = 2907, 要货出库通知 = 2908,
        要货批复 = 2909, 调拨入库单 = 2910, 调拨出库单 = 2911, 调拨开单 = 2912, 调拨转出单 = 2913,
        调整入库单 = 2914, 调整出库单 = 2915, 账户退款 = 2916, 购进 = 2917, 购销退货并单 = 2918,
        费用入库单 = 2919, 费用报销单 = 2920, 费用申请单 = 2921, 费用调整单 = 2922, 资产购置单 = 2923,
        进仓 = 2924, 进货 = 2925, 进货换货单 = 2927, 进货退货单 = 2928,
        退仓 = 2929, 退货入库单 = 2931, 退货单 = 2932, 退货残次 = 2933,
        送货单 = 2934, 通用出库单 = 2935, 配货通知单 = 2937, 配送 = 2938,
        配送退货 = 2939, 配送验收 = 2940, 采购 = 2941, 采购价格调整单 = 2942, 
        采购到货 = 2944, 采购报价单 = 2945, 采购换货入库 = 2946, 采购换货出库 = 2947, 采购换货补差价单 = 2948,
        采购收货 = 2949, 采购溢余入库 = 2950, 采购结算单 = 2951, 采购计划 = 2952, 采购订单汇总 = 2953,
        采购订货单 = 2954, 采购请货 = 2955, 采购购进汇总单 = 2956, 采购运费 = 2957, 采购进价调整 = 2958,
        采购进货单 = 2959, 采购进货大单 = 2960, 采购退仓 = 2961, 采购退货入库单 = 2963,
        采购退货通知单 = 2964, 采购送货 = 2965, 采购验货单 = 2966, 销售出货单 = 2968,
        销售发货单 = 2969, 销售发货大单 = 2970, 销售合同单 = 2971, 销售开票 = 2972, 销售开票单 = 2973,
        销售报价单 = 2974, 销售拆卸单 = 2975, 销售换货入库 = 2976, 销售换货出库 = 2977, 销售改价 = 2978,
        销售服务单 = 2979, 销售订货单 = 2980, 销售请货 = 2981, 销售调拨转出单 = 2982, 销售跟车款 = 2983,
        销售退仓 = 2984, 销售配货单 = 2986, 销货 = 2987, 门店临时要货 = 2988,
        门店要货单 = 2989, 门店要货申请 = 2990, 门店调拨单 = 2991, 门店配送单 = 2992, 
        零售出库 = 2994, 零售发货单 = 2995, 零售异动退货单 = 2996, 零售换货单 = 2997, 零售残次 = 2998,
        零售汇总调价单 = 2999, 零售调价单 = 3000, 零售赠送 = 3001, 零售销售大单 = 3002, 需求单 = 3003,
        预付单 = 3004, 预收 = 3005, 预收单 = 3006, 验收退货 = 3008,
    }
}
