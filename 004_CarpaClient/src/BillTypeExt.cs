/*
 * Classifies bill types for the client through extension methods on BillType that answer yes-or-no
 * questions about a single type. Most checks compare the value against a fixed set of members
 * written into the method itself; IsPriceTrackBill instead reads its sets from PriceTrackConfig.
 * GetBillTypes supplies a text table of comma-separated rows, and the CheckBillInfo overloads
 * search it by matching one column against the enum's integer value and returning another column.
 * IsNeedStockBill depends on that lookup, so any edit to the table's column order or codes changes
 * its answers.
 */
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using CarpaClient.Utils;
namespace CarpaClient
{
    /// <summary>
    /// 单据ExTension
    /// </summary>
    public static class BillTypeExt
    {
        /// <summary>
        /// 是否是双表格单据
        /// </summary>
        public static bool IsDoubleGrid(this BillType value)
        {
            // Only these five types count as double-grid; every other value, including any member
            // added to the enum later, returns false.
            if (value == BillType.XH
                || value == BillType.CH
                || value == BillType.CZ
                || value == BillType.WWX
                || value == BillType.WSW)
                return true;
            return false;
        }

        /// <summary>
        /// 单据保存时是否需要打印提示
        /// </summary>
        /// <param name="value">单据类型</param>
        /// <returns>true需要，false不需要</returns>
        public static bool IsPrintTipRequired(this BillType value)
        {
            // The sense is inverted: the listed types skip the print prompt, and every other
            // value, including unlisted new members, returns true.
            if (value == BillType.XD
                || value == BillType.JD
                || value == BillType.XFP
                || value == BillType.HS
                || value == BillType.CFP
                || value == BillType.XJD
                || value == BillType.BJD
                || value == BillType.WGJ
                || value == BillType.GJR
                || value == BillType.GJC
                || value == BillType.JYD
                || value == BillType.WXHF
                || value == BillType.QG
                || value == BillType.CLSY
                || value == BillType.CLFY)
                return false;

            return true;
        }

        /// <summary>
        /// 判断单据是否可以录入价格跟踪
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool IsPriceTrackSaleBill(this BillType billtype)
        {
            // The sale set is fixed here and does not read PriceTrackConfig, so it can disagree
            // with IsPriceTrackBill. A new array is built on each call and scanned linearly.
            BillType[] arrBillTypes = new BillType[] { BillType.XK, BillType.LS, 
                                                       BillType.XD, BillType.XT, 
                                                       BillType.XH, BillType.WF, 
                                                       BillType.WT, BillType.WJ, 
                                                       BillType.WI 
                                                     };
            for (int i = 0; i < arrBillTypes.Length; i++)
            {
                BillType temp = arrBillTypes[i];
                if (temp == billtype)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// 判断单据是否是采购类的价格跟踪单据
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool IsPriceTrackBuyBill(this BillType billtype)
        {
            // The purchase set is also fixed and separate from the config lists. CH is in this set
            // and in IsDoubleGrid, so it is both a double-grid type and a purchase price-tracking
            // type.
            BillType[] arrBillTypes = new BillType[] { BillType.JK, 
                                                   BillType.JT, 
                                                   BillType.JD,
                                                   BillType.CH,
                                                    BillType.SS, 
                                                    BillType.ST, 
                                                    BillType.SI, 
                                                    BillType.SJ, 
                                                    BillType.XJD, 
                                                    BillType.BJD,
                                                    BillType.GR
                                                     };
            for (int i = 0; i < arrBillTypes.Length; i++)
            {
                BillType temp = arrBillTypes[i];
                if (temp == billtype)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是需要录入价格跟踪的单据
        /// </summary>
        /// <param name="billtype">单据类型枚举</param>
        /// <returns>true 是，false 不是</returns>
        public static bool IsPriceTrackBill(this BillType billtype)
        {
            // Answers from the runtime configuration rather than a fixed set. The buy and sale
            // lists are merged into a fresh list, so the config lists themselves are not modified.
            List<BillType> listBillType = new List<BillType>();

            List<BillType> BuyBillTypes = PriceTrackConfig.NeedBuyPriceTrackBillTypes;
            List<BillType> SaleBillTypes = PriceTrackConfig.NeedSalePriceTrackBillTypes;
            // List.AddRange throws ArgumentNullException on a null argument, so both configured
            // lists must be non-null before this method is called.
            listBillType.AddRange(BuyBillTypes);
            listBillType.AddRange(SaleBillTypes);

            // The merge order of buy and sale types does not affect the result, because the
            // private overload checks only whether the value is present.
            return IsPriceTrackBill(listBillType, billtype);
        }

        /// <summary>
        /// 判断传递过来的单据是否是价格追踪所需要的单据，目前价格追踪需要的单据分为进货单据类型和出货单据类型
        /// </summary>
        /// <param name="trackBills">价格追踪单据</param>
        /// <param name="billtype">单据类型</param>
        /// <returns></returns>
        private static bool IsPriceTrackBill(IList<BillType> trackBills, BillType billtype)
        {
            bool isBTypeBill = false;
            // A null or empty list returns false. For example, if both configured lists are empty,
            // no type requires price tracking.
            if (trackBills == null || trackBills.Count == 0) return isBTypeBill;
            // The loop stops at the first equal item, so a type listed in both the buy and sale
            // configs is still answered correctly.
            foreach (BillType item in trackBills)
            {
                if (item == billtype)
                {
                    isBTypeBill = true;
                    break;
                }
            }

            return isBTypeBill;
        }
        /// <summary>
        /// 是否是需要库存的单据
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool IsNeedStockBill(this BillType billtype)
        {
            // Matches column 2 of the table against the enum's integer value and returns column 4,
            // the function codes. For example, an enum value of 11 matches the row ending in
            // 11,51,AB1EKP; that code contains K, so the result is true.
            string part1 = CheckBillInfo(billtype,2,4);
            // The method returns false when no row matches (null). Any K in the code string
            // counts, so codes such as EKKP or EKPB1 also return true.
            if (part1 != null && part1.IndexOf("K") >= 0)
            { 
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 是否是带A类型的单据
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool isHasAtype(this BillType billtype)
        {
            // This set is kept by hand and is not read from the A code in the table's
            // function-code column, so editing one does not update the other.
            BillType[] ar = new BillType[] { BillType.LS, BillType.XK, BillType.XT, BillType.RB, BillType.XH, BillType.WJ, 
                                             BillType.JK, BillType.JT, BillType.CH, BillType.SJ, BillType.FQ, BillType.HQ, 
                                             BillType.JB, BillType.JG, BillType.FY, BillType.XF, BillType.ZK, BillType.QS, 
                                             BillType.GG, BillType.GB, BillType.CZD, BillType.CCD, BillType.JFD, BillType.WQJ, 
                                             BillType.WGH, BillType.WSF, BillType.WSW, BillType.ZHXT, BillType.ZHXK};
            foreach (BillType bt in ar)
            {
                if (bt == billtype)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 判断单据是否是代销类单据（结算单、调价单、退货单）
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool IsCommissionGatherBill(this BillType billtype)
        {
            // Returns true for exactly these six members and false for all others.
            return billtype == BillType.SJ || billtype == BillType.WJ || billtype == BillType.SI || billtype == BillType.WI || billtype == BillType.WT ||
                   billtype == BillType.ST;
        }


        /// <summary>
        /// 是否是价保类型
        /// </summary>
        /// <param name="billType"></param>
        /// <returns></returns>
        public static bool IsPriceProtectBill(this BillType billType)
        {
            // Only JB and JG count as price-protection types.
            if (billType == BillType.JB || billType == BillType.JG)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 获取单据类型配置信息
        /// </summary>
        /// <returns></returns>
        public static string[] GetBillTypes()
        {
            /*
            排列顺序：单据名称，单据简称，请求ID,单据类型，功能类型
            功能码说明：
            A：业务员
            B1：采购业务员
            B2：销售业务员
            C：收支项目
            D：结算方式
            E：经手人
            F1：运输方式
            F2：成本项目
            G：折扣类型
            H：发票类型
            I：汇率类型
            J：账户
            K：库存
            L：生产库存
            M：商品
            N：生产商品
            O：生产组合品
            P：仓库单据
            Q：货位
            S：计财单据
            T：计算方式
            R：银行
            W：第二会计
            X：第二科目
            Y：第二汇率  
            */
            string[] arrBillTypes = {"仓库入库单据,RK,418,4829,AB1B2E","仓库出库单据,CK,419,4837,AB1B2E","仓库调拨单据,CD,420,4845,AB1B2E","期初未实物入库单据,WR,422,0000,AB1B2E","期初未实物出库单据,VC,421,0000,AB1B2E","固定资产增加单,ZJ,212,2530,AB1B2E","固定资产减少单,GJ,213,2535,AB1B2E","固定资产折旧单,GZZJ,214,2540,E","零售单,LS,305,151,AB1EKP","销售订单,XD,300,132,B1EKP","组合品销售订单,ZHXD,313,133,B1EKP","销售出库单,XK,11,51,AB1EKP","组合品销售出库单,ZHXK,12,54,AB1EKP","销售退货单,XT,45,52,AB1EKP","组合品销售退货单,ZHXT,46,55,AB1EKP","收款单,XS,4,53,B1B2E","受托代销收货单,SS,144,214,B2EKP","受托代销结算单,SJ,145,215,AB2EP","受托代销退货单,ST,146,216,B2EKP","受托代销调价单,SI,147,217,B2EP","委托代销发货单,WF,140,210,B1EKP","委托代销结算单,WJ,141,211,AB1EP","委托代销退货单,WT,142,212,B1EKP","委托代销调价单,WI,143,213,B1EP","采购订单,JD,301,133,B2EKP","采购入库单,JK,34,62,AB2EKP","采购退货单,JT,6,63,AB2EKP","付款单,JF,66,64,B1B2E","同价调拨,TD,17,69,EKKP","变价调拨,BD,21,70,EKKP","调拨申请,DBSQ,22,70,EKKP","报损单,BS,9,71,EKP","报溢单,BY,14,72,EKP","赠送单,ZS,139,171,B1B2EKP","获赠单,HZ,126,172,B1B2EKP","调价单,TJ,57,73,EKP","生产拆装单,CZ,16,122,EKKP","借出开单,CK,87,140,B1B2EKP","借进开单,JJ,71,139,B1B2EKP","借出还回,CH,88,142,B1B2EKP","借进还出,JC,72,141,B1B2EKP","应收款增加,YZ,116,78,E","应收款减少,YJ,115,79,E","应付款增加,FZ,128,80,E","应付款减少,FJ,129,81,E","费用单,FY,36,123,AB1B2E","其他收入单,QS,93,124,AB1B2E","转款单,ZK,77,125,AE","固定资产购买,GG,84,194,AB1B2E","固定资产变卖,GB,85,195,AB1B2E","固定资产折旧,GZ,78,196,E","待摊费用发生,FF,5,192,AE","待摊费用摊销,FT,10,193,AE","返利核算执行单,FQ,148,245,AB1EP","价保执行单,JB,149,247,AB1EP","获利核算执行单,HQ,150,276,AB2EP","获得价保执行单,JG,151,403,AB2EP","入库货位单,RF,152,407,EKPL","出库货位单,CF,153,408,EKPL","货位调拨单,DF,154,409,EKPLL","换货单,HH,155,428,AB1EKKP","商品维修受理单,WS,157,432,AB1B2EKKP","现金费用单,XF,158,499,AE","业务凭证,KP,159,515,AE","销售换货单,XH,160,580,AB1EKKP","采购换货单,CH,161,581,AB2EKKP","销售发票,XFP,162,621,B1EP","采购发票,CFP,163,625,B2EP","库存盘点,PM,306,152,EKP","生产模板,,127,,P","业务员提成规则设置,TC,164,619,P","维修接件单,WJJ,165,647,B1EKP","维修单,WWX,166,648,B1EKP","维修取件单,WQJ,167,649,AB1EKP","整机更换单,WGH,168,650,AB1EKP","送修单,WSX,169,651,B2EKP","送修返回单,WSF,170,652,B2EKP","报修单,WBX,171,653,B1EP","上门维修单,WSW,172,654,B1EKP","维修品调入单,WDR,173,655,EKKP","维修品调出单,WDC,174,656,EKKP","维修品调拨单,WDB,175,657,EKKP","维修估价单,WGJ,177,659,B1EKP","快修单,KXD,178,660,B1EKP","旧件回收单,HS,180,661,E","洗车结算单,XC,179,662,E","洗车次数充值单,CCD,182,663,E","会员储值充值单,CZD,181,664,E","积分兑换单,JFD,183,665,B1EKP","报价单,BJD,184,666,B1EP","询价单,XJD,185,667,B2EP","保险理赔单,LP,186,1369,B1EP","分支机构调拨出库单,SCD,187,716,EKKP","分支机构调拨入库单,SRD,188,719,EKKP","预收款单,YSK,189,725,B1EP","预付款单,YFK,190,728,B2EP","领料出库单,LLD,191,729,B1B2EKP","返修单,FXD,192,730,EKP","工具入库台账单,GJR,193,731,EP","工具出库台账单,GJC,194,732,EP","救援单,JYD,196,733,EKPB1","领料退回单,LLT,197,734,EKB1B2P","维修回访单,WXHF,198,735,B1B2EP","维修结算单,JDDJ,195,1463,B1B2EP","三包索赔单,SPD,200,1464,B2EP","其他入库单,QTRK,201,736,EKP","其他出库单,QTCK,202,737,EKP","请购单,QG,204,738,EP","序列号调整单,XLHTZ,203,739,EP","采购费用分摊,JKFY,205,740,E","销售费用分摊,XDFY,206,741,E","维修销售发票,WXFP,207,742,BE","车辆使用登记单,CLSY,208,743,E","车辆费用单,CLFY,209,744,E","零售退货单,RB,215,745,AB1EKP","固定资产盘点单,GDZCPD,307,2539,E","资金调拨单,ZJDBD,310,4318,S","提成单,TCD,311,619,S","参照计划提成设置,TCSZ,309,4373,P","会员批量储值充值单,PLCZD,312,664,E","发出商品退货单,FCT,403,4604,B1EKP","发出商品出库单,FC,402,4595,B1EKP","暂估入库单,GR,400,4574,B2EKP","暂估退货单,GT,401,4583,B2EKP","采购暂估开票,CZG,404,4616,B2EP","销售发货开票,XFH,405,4624,B1EP"};
            // The array initializer builds a new array on every call, so a caller that edits the
            // returned array does not affect later lookups. Each row has five comma-separated
            // fields, including the row with empty second and fourth fields.
            return arrBillTypes;
        }

        /// <summary>
        /// 通过BillType判断
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="InputOption"></param>
        /// <param name="OutputOption"></param>
        /// <returns></returns>
        public static string CheckBillInfo(this BillType billtype, int InputOption, int OutputOption)
        {
            // Each call rebuilds the table and splits rows in order until one matches, so the cost
            // grows with the number of rows.
            string[] arrBillTypes = GetBillTypes();
            for (int i = 0; i < arrBillTypes.Length; i++)
            {
                // Every row splits into exactly five fields, so only indexes 0 to 4 are usable.
                // Any other InputOption or OutputOption throws IndexOutOfRangeException.
                string[] temp0 = arrBillTypes[i].Split(System.Convert.ToChar(","));

                // The comparison is exact string equality against the decimal text of the enum's
                // integer. A padded field such as 0000 therefore never equals 0, and when several
                // rows match, the first one wins.
                if (temp0[InputOption] == System.Convert.ToString((int)billtype))
                {
                    return temp0[OutputOption];
                }
            }
            // Returns null when no row matches, so callers must handle null, as IsNeedStockBill
            // does.
            return null;
        }

        /// <summary>
        /// 单据类型的名称（单据类型表第 0 列），按单据类型列（第 InputOption 列）查找：
        /// 结算单等以它为单据名称（billname）
        /// </summary>
        public static string CheckBillInfo(this BillType billtype, int InputOption)
        {
            // The output column is fixed to 0, the name column, through BillInfoType.BillTypeName.
            // For example, InputOption 2 with an enum value of 45 returns the name field of the
            // row containing 45,52.
            return CheckBillInfo(billtype, InputOption, (int)BillInfoType.BillTypeName);
        }

        /// <summary>
        /// 单据类型表中该单据类型（按单据类型列，第 2 列查找）的 info 列
        /// </summary>
        public static string CheckBillInfo(this BillType billtype, BillInfoType info)
        {
            // The input column is fixed to 2, and the caller picks which column to return.
            // BillInfoType currently defines only column 0, so the result is the name.
            return CheckBillInfo(billtype, 2, (int)info);
        }

        /// <summary>
        /// 判断是否是需要选择串号的单据
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool CheckSerialNeedBtype(this BillType billtype)
        {
            // Parses this fixed text on every call and compares each number with the enum's
            // integer value. For example, a value of 88 returns true and a value of 87 returns
            // false. The numbers 72 and 88 also appear in column 2 of the table.
            string comeintype = "72,88";//借进还出，借出还回
            string[] btype = comeintype.Split(new char[] { ',' });
            for (int j = 0, t = btype.Length; j < t; j++)
            {
                // Convert.ToInt32 accepts these literal parts. An empty or non-numeric entry added
                // to the string would throw FormatException.
                int need = System.Convert.ToInt32(btype[j]);
                if (need == (int)billtype)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 是否属于维修单据第一组
        /// </summary>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public static bool IsBillGroup1(this BillType BillType)
        {
            // Returns true for exactly WQJ, WGH and WSF.
            return BillType == BillType.WQJ || BillType == BillType.WGH || BillType == BillType.WSF;
        }

        /// <summary>
        ///是否属于维修单据第二组
        /// </summary>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public static bool IsBillGroup2(this BillType BillType)
        {
            // Returns true for exactly WWX, WSW, WSX and WJJ. None of these overlaps with
            // IsBillGroup1, so a type cannot belong to both groups.
            return BillType == BillType.WWX || BillType == BillType.WSW || BillType == BillType.WSX || BillType == BillType.WJJ;
        }

        /// <summary>
        /// 是否是暂估或发出商品类单据
        /// </summary>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public static bool IsReceiptBill(this BillType BillType)
        {
            // Returns true for exactly these six members.
            return BillType == BillType.CZG || BillType == BillType.XFH || BillType == BillType.FC || BillType == BillType.FCT || BillType == BillType.GR || BillType == BillType.GT;
        }

        /// <summary>
        /// 是否支持加载草稿单据
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        public static bool isLoadBillDraft(this BillType billtype)
        {
            // Only the listed types can load a saved draft. Every other type, including new enum
            // members, returns false until it is added here.
            BillType[] ar = new BillType[] { BillType.JT, BillType.XK, BillType.ZHXK, BillType.XT, BillType.ZHXT, BillType.JK, 
                                             BillType.WJ, BillType.ST, BillType.WT, BillType.SJ, 
                                             BillType.WWX, BillType.WSW, BillType.WSX, BillType.LLT, 
                                             BillType.LLD,BillType.LP,BillType.SPD,BillType.CH,BillType.XH,BillType.CZG,BillType.XFH};
            foreach (BillType bt in ar)
            {
                if (bt == billtype)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// 是否需要走税折（税价分离）逻辑
        /// </summary>
        /// <param name="billType"></param>
        /// <returns></returns>
        public static bool IsTaxDiscountBill(this BillType billType)
        {
            // The set overlaps with, but is not the same as, the price-tracking sets. For example,
            // LS and RB are tax-discount types, and RB is not in IsPriceTrackSaleBill.
            BillType[] ar = new BillType[] { BillType.LS,BillType.RB, BillType.XD, BillType.XK, BillType.XT, BillType.XH, BillType.JD, 
                                             BillType.JK, BillType.JT, BillType.CH, BillType.ST, BillType.SJ, BillType.SS, 
                                             BillType.WT, BillType.WJ, BillType.WF };
            foreach (BillType bt in ar)
            {
                if (bt == billType)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for exactly FZ, YZ, FJ and YJ, and false for every other value.
        /// </summary>
        public static bool IfBtypeBill(this BillType billtype)
        {
            if (billtype == BillType.FZ || billtype == BillType.YZ || billtype == BillType.FJ || billtype == BillType.YJ)
            {
                return true;
            }
            else return false;
        }

    }

    /// <summary>
    /// 单据类型表（BillTypeExt.GetBillTypes）的列：每项为 名称,简称,单据类型,请求号,特征码
    /// </summary>
    public enum BillInfoType
    {
        /// <summary>名称（第 0 列）</summary>
        BillTypeName = 0
    }
}
