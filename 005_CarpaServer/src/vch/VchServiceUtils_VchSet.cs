using System;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public static class VchServiceUtils_VchSet
    {

        #region 比较最低定价
        /// <summary>
        /// 判断当前单据是否修改最低定价
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static bool CheckVch_IsCheckMinPrice(string VchType)
        {
            // Throws on a null or non-numeric type, unlike the TryParse lookups elsewhere.
            switch (int.Parse(VchType))
            {
                case 11://五联销售单
                case 12://五联销售退货单
                case 24://五联代销单
                case 100://商品零售
                case 222://产品积分兑换单
                    return true;
                default:
                    break;                
            }
            return false;
        }
        /// <summary>
        /// 金蝶单据分支的数据字段
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static string GetJmBill_BranchDataFeild(int VchType)
        {
            // Unlisted types fall through to "", the same as the explicit "" group.
            switch (VchType)
            {
                    //往来类分支的对应业务编码字段
                case 4:  //销售费用
                case 8: //销售费用退回
                case 9:     //材料费用单
                case 11:    //5联销售单
                case 12:    //5联销售退货单
                case 14:    //成品入库单
                case 16:    //材料出库单
                case 17:    //材料入库单
                case 21:    //5联进货退货单
                case 24:    //5联代销单
                case 35:    //生产计划
                case 36:    //资金存取
                case 45:    //商品零售单
                case 57:    //客户期初
                case 66:    //商品借出单
                case 70:    //商品归还单
                case 77:    //门店仓库单
                case 78:    //仓库门店单
                case 84: //门店往来款单
                case 85:    //总部->门店费用分摊
                case 93: //应收款单
                case 115:   //零售补开授权码
                case 116:
                case 125: //分店电子红包充值
                case 126: //分店代币卷充值
                case 128://门店会员充值
                case 129: //store transfer bill
                case 139: //门店应收款单
                case 150: //订单
                    return "bctypeid";
                //进销存类分支的对应业务分支编码字段
                case 5: //采购入库
                case 6: //采购退货
                case 7: //采购短收
                case 10://生产入库
                case 13://生产退库
                case 15://生产出库
                case 127://成本调整单
                    return "";
                case 223://往来能数调整单
                case 234://电子订单
                    return "bctypeid2";
                    //新商城
                case 221://积分兑换单
                case 251://配送方案单
                case 252://自提方案单
                case 253://邮寄方案
                    return "bctypeid";
                default:
                    break;

            }
            return "";
        }

        /// <summary>
        /// Default true: any type not named here is permission-checked.
        /// </summary>
        public static bool CheckVch_IsCheckLimit(int VchType)
        {
            switch (VchType)
            {
                case 224:   //获赠积分设置单
                case 230:   //促销规则设置单
                case 232:   //积分兑换设置单 
                    return false;
                default:
                    break;
            }
            return true;
        }
        #endregion

        #region 单据类型检查
        /// <summary>
        /// 判断某类型单据是否需要双单位
        /// </summary>
        /// <param name="nVchtype">单据类型 如：11,17...</param>
        /// <returns>是返回true ，反之返回false</returns>
        public static bool CheckVch_IsNeedDoubleUnit(int nVchtype)
        {
            // Every branch returns, so unknown types need double units = false.
            switch (nVchtype)
            {
                case 11://销售单据类型,销售单,
                case 17://服装入库
                case 21:/*进货退回 */
                case 24:/*销售出库单 */
                case 6://紧急采购
                case 7://采购短收
                case 8://采购类型
                case 34://委托代销出库单
                case 218://ODM商品进货单
                case 221://主题化商城确认价格单
                case 45:/*预售单 */
                case 211://经销商->批发商单
                case 212://批发商->经销商
                case 222://积分兑换单
                case 230://促销活动
                case 224:
                case 232://积分兑换佣金
                case 223://往来款数量调整
                case 234://采购订单
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 判断单据是否需要订明细
        /// </summary>
        /// <param name="nVchtype"></param>
        /// <returns></returns>
        public static bool CheckVch_IsNeedPack(int nVchtype)
        {
            switch (nVchtype)
            {
                case 6://紧急采购
                case 7://采购短收
                case 8://采购退回
                case 11://销售单据类型,销售单,
                case 24:/*销售出库单 */
                case 34://委托代销出库单
                case 45:/*预售单 */
                case 211://经销商->批发商单
                case 212:/*【主题化商城单据】*/
                case 218://ODM商品进货单
                case 221://主题化商城确认价格单
                case 224://获赠积分设置单
                case 232://积分兑换设置单
                case 222://积分兑换单
                case 223://往来款数量调整
                case 234://采购订单
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 判断单据是否需要检查会员
        /// </summary>
        /// <param name="nVchType"></param>
        /// <returns></returns>
        public static bool CheckVch_IsNeedVip(int nVchType)
        {
            switch (nVchType)
            {
                case 11: //5联销售单
                case 12: //5联销售退货单
                case 24: //5联代销单
                case 45: //商品零售单
                case 100://门店零售单
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 判断是否需要积分处理
        /// </summary>
        /// <param name="nVchType"></param>
        /// <returns></returns>
        public static bool CheckVch_IsNeedVipPay(int nVchType, IHashObject Bill)
        {
            // Bill is not read; the answer depends only on the type.
            switch (nVchType)
            {
                case 11: //5联销售单
                case 12: //5联销售退货单
                case 24: //5联代销单
                case 45: //商品零售单
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region 往来 应收应付

        /// <summary>
        /// 应收应付金额的正负性（CheckVch_YSYFTotal 的值）：销售类优先应收，采购类优先应付
        /// </summary>
        public enum e_VCH_YSYFTotal_Type
        {
            YSYFTotal_Priority_AR = -1,
            YSYFTotal_None = 0,
            YSYFTotal_Priority_AP = 1
        }

        /// <summary>
        /// 检查应收应付金额的正负性
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns>(4,11,12,24,45,222)-  (6,34,66,234)+ )</returns>
        public static int CheckVch_YSYFTotal(string VchType)
        {
            // Sign applied to receivable/payable totals: -1 or +1 for the listed types, 0 for all
            // others. Convert.ToInt32 throws on non-numeric text.
            switch (Convert.ToInt32(VchType))
            {
                case 4:    //销售费用
                case 11:    //5联销售单
                case 12:    //5联销售退货单 
                case 24:    //5联代销单
                case 45:    //商品零售单
                case 222://产品积分兑换单
                    return -1;
                case 6:    //采购退货
                case 34:    //当没有采购单单号并且选择了委托加工厂名和品名的时候为应付加工费
                case 66:    // 商品借出单
                case 234://采购订单
                    return 1;
                default:
                    return 0;
            }
        }
        public static string GetVch_YSYFAtype(string vchtype)
        {
            // Unlisted types get "", meaning no advance account.
            switch (Convert.ToInt32(vchtype))
            {
                case 11://五联销售单
                case 24:
                case 45:
                    return VchServiceUtils_BillAtypeId.DF_YUSHOU;
                case 6://采购退回
                case 34://委托加工出库
                    return VchServiceUtils_BillAtypeId.DF_YUFU;
                default:
                    return "";
            }


        }
        #endregion
    }

}
