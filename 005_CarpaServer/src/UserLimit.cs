/*
 * Answers yes-or-no questions about what the current user may do, with one static read-only
 * property per permission. Apart from SJQX_LSJ, every property passes a fixed pair of string codes
 * to AppUtils.UserInfo.CheckLimit and returns its bool unchanged: a module code first, then an
 * action code. SJQX_LSJ instead scans the list returned by AppUtils.GetPriceList for an entry
 * whose id is LSSJ1. The class has no fields, so nothing is cached. Each read evaluates
 * AppUtils.UserInfo again and repeats the call, so the properties can be read in any order and any
 * number of times.
 */
using System;
using Carpa;


namespace CarpaServer
{
    /// <summary>
    /// 用户权限限制类
    /// </summary>
    class UserLimit
    {
        /// <summary>
        /// Unlike every other property here, this one does not call CheckLimit. It decides from
        /// data: it is true exactly when the list from GetPriceList("R", false, "") holds an entry
        /// whose id, upper-cased, equals LSSJ1.
        /// </summary>
        public static bool SJQX_LSJ //修改售价权限
        {
            // The price list is fetched again on every read. Two reads in a row can disagree if
            // the list changes between them.
            get
            {
                //检验零售价权限,目的为适应零售价落账操作;核心为检测查询结果中是否存在零售价,如存在,则返回TRUE含零售价修改权限;否则为FALSE

                bool aa = false;

                // The three arguments are fixed. The result is enumerated as IHashObject entries,
                // and each entry is looked up by its "id" key.
                Galbenia.Web.Script.IHashObjectList p_a = AppUtils.GetPriceList("R", false, "");

                // An empty list skips the loop and leaves aa at false, so an empty price list
                // means the property reads false.
                if (p_a.Count > 0)
                {
                    // Entries are visited in list order. Only whether some entry matches affects
                    // the result, not which one or how many.
                    foreach (Galbenia.Web.Script.IHashObject ws in p_a)
                    {
                        // ToUpper makes the match case-insensitive, so lssj1 and LsSj1 both count.
                        // There is no trimming, so " LSSJ1" with a leading space or "LSSJ10" does
                        // not match.
                        if (ws["id"].ToString().ToUpper() == "LSSJ1")
                        {
                            aa = true;
                            // Stopping at the first hit skips the remaining entries. Once one
                            // entry has matched, later entries cannot change the answer.
                            break;
                        }
                    }
                }
                // Returns true only when the loop found a match; otherwise aa is still false.
                return aa;
            }
        }


        /// <summary>
        /// Passes module "010101" and action "001" for whatever AppUtils.UserInfo holds at the
        /// moment of the read. Both codes are strings, so their leading zeros are part of what
        /// CheckLimit receives.
        /// </summary>
        public static bool SPXX_XZ //商品信息-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "001");
            }
        }
        /// <summary>
        /// Same module as SPXX_XZ with action "002". Each pair is checked separately, so holding
        /// ("010101","001") says nothing about ("010101","002").
        /// </summary>
        public static bool SPXX_FL //商品信息-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "002");
            }
        }
        /// <summary>
        /// Worked example: a user granted ("010101","003") but not ("010101","004") sees SPXX_XG as
        /// true and SPXX_SC as false.
        /// </summary>
        public static bool SPXX_XG //商品信息-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "003");
            }
        }
        public static bool SPXX_SC //商品信息-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "004");
            }
        }
        /// <summary>
        /// Action "005" recurs across most modules in this class. It always travels together with
        /// its own module code, so printing rights in one module do not carry over to another.
        /// </summary>
        public static bool SPXX_DY //商品信息-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "005");
            }
        }
        /// <summary>
        /// Besides the "001" to "005" run, module "010101" is also read with action "029" here and
        /// with "095" in SPXX_SPDR near the end of the class.
        /// </summary>
        public static bool SPXX_KCXQ //商品信息-查看库存详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "029");
            }
        }
        /// <summary>
        /// Module "010102" is read with "001", "003", "004" and "005" only. No getter here passes
        /// ("010102","002").
        /// </summary>
        public static bool YS_XZ //运送-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010102", "001");
            }
        }
        public static bool YS_XG //运送-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010102", "003");
            }
        }
        public static bool YS_SC //运送-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010102", "004");
            }
        }
        public static bool YS_DY //运送-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010102", "005");
            }
        }
        /// <summary>
        /// Module "010103" uses the same four action codes as "010102", yet the module code
        /// differs, so the two sets of checks answer independently.
        /// </summary>
        public static bool YSZ_XZ //运送组-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010103", "001");
            }
        }
        public static bool YSZ_XG //运送组-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010103", "003");
            }
        }
        public static bool YSZ_SC //运送组-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010103", "004");
            }
        }
        public static bool YSZ_DY //运送组-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010103", "005");
            }
        }
        /// <summary>
        /// The same four-action pattern again, this time on module "010104".
        /// </summary>
        public static bool CM_XZ //床码-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010104", "001");
            }
        }
        public static bool CM_XG //床码-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010104", "003");
            }
        }
        public static bool CM_SC //床码-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010104", "004");
            }
        }
        public static bool CM_DY //床码-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010104", "005");
            }
        }
        /// <summary>
        /// Module "010105" repeats the "001", "003", "004", "005" set used by the CM_ getters,
        /// under its own module code.
        /// </summary>
        public static bool CMZ_XZ //床码组-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010105", "001");
            }
        }
        public static bool CMZ_XG //床码组-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010105", "003");
            }
        }
        public static bool CMZ_SC //床码组-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010105", "004");
            }
        }
        public static bool CMZ_DY //床码组-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010105", "005");
            }
        }
        /// <summary>
        /// Module "010106" again carries the four-action set with no "002" check.
        /// </summary>
        public static bool FZSXLX_XZ //辅助属性类型-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010106", "001");
            }
        }
        public static bool FZSXLX_XG //辅助属性类型-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010106", "003");
            }
        }
        public static bool FZSXLX_SC //辅助属性类型-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010106", "004");
            }
        }
        public static bool FZSXLX_DY //辅助属性类型-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010106", "005");
            }
        }
        /// <summary>
        /// Module "010107" follows the same set as "010106", with its own module code.
        /// </summary>
        public static bool FZSX_XZ //辅助属性-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010107", "001");
            }
        }
        public static bool FZSX_XG //辅助属性-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010107", "003");
            }
        }
        public static bool FZSX_SC //辅助属性-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010107", "004");
            }
        }
        public static bool FZSX_DY //辅助属性-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010107", "005");
            }
        }
        /// <summary>
        /// Module "010108" has no "001" or "004" check. Its getters read "005", "068", "069",
        /// "070", "085" and "092".
        /// </summary>
        public static bool TMDZB_DY //条码对照表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010108", "005");
            }
        }
        /// <summary>
        /// Actions "068", "069" and "070" are each read here only for module "010108".
        /// </summary>
        public static bool TMDZB_BJTM //条码对照表-编辑条码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010108", "068");
            }
        }
        public static bool TMDZB_QCBXDZM //条码对照表-清除冰显定制码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010108", "069");
            }
        }
        public static bool TMDZB_QCSYDZM //条码对照表-清除视预定制码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010108", "070");
            }
        }
        /// <summary>
        /// Action "085" is also passed by QJQX_DJZCKVIPXX, but there with module "13". The pairs
        /// differ, so CheckLimit may answer the two properties differently.
        /// </summary>
        public static bool TMDZB_DJZCKVIPXX //条码对照表-登记主仓库VIP信息
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010108", "085");
            }
        }
        /// <summary>
        /// Although it sits among the TMDZB_ getters, this reads module "13", the module used by
        /// the QJQX_ getters near the end. Its action "145" is also paired with "0901" in
        /// YWCG_CKTRCG, which is an unrelated pair.
        /// </summary>
        public static bool QJQX_HYKBZCJPLR //全局权限-会员卡标志促进品零入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "145");
            }
        }
        /// <summary>
        /// Action "092" appears nowhere else in this class, so this is the only check on that pair.
        /// </summary>
        public static bool TMDZB_DZMDR //条码对照表-导入或修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010108", "092");
            }
        }
        /// <summary>
        /// Module "010109" has just two checks: "005" here and "155" in TMDY_XGLSM.
        /// </summary>
        public static bool TMDY_DY //条码打印-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010109", "005");
            }
        }
        /// <summary>
        /// Action "155" is read only in this getter.
        /// </summary>
        public static bool TMDY_XGLSM //条码打印-修改手工编号
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010109", "155");
            }
        }
        /// <summary>
        /// Module "010201" uses the full "001" to "005" run. Its import check, GYS_GYSDR, sits much
        /// further down with action "107".
        /// </summary>
        public static bool GYS_XZ //供应商-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010201", "001");
            }
        }
        public static bool GYS_FL //供应商-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010201", "002");
            }
        }
        public static bool GYS_XG //供应商-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010201", "003");
            }
        }
        public static bool GYS_SC //供应商-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010201", "004");
            }
        }
        public static bool GYS_DY //供应商-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010201", "005");
            }
        }
        /// <summary>
        /// Module "010202" repeats the "001" to "005" run. Its companion import check, KH_KHDR,
        /// uses "108".
        /// </summary>
        public static bool KH_XZ //客户-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010202", "001");
            }
        }
        public static bool KH_FL //客户-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010202", "002");
            }
        }
        public static bool KH_XG //客户-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010202", "003");
            }
        }
        public static bool KH_SC //客户-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010202", "004");
            }
        }
        public static bool KH_DY //客户-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010202", "005");
            }
        }
        /// <summary>
        /// Module "010203" has the same run, plus "111" in DXDW_DXDWDR a few getters below.
        /// </summary>
        public static bool DXDW_XZ //定向单位-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010203", "001");
            }
        }
        public static bool DXDW_FL //定向单位-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010203", "002");
            }
        }
        public static bool DXDW_XG //定向单位-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010203", "003");
            }
        }
        public static bool DXDW_SC //定向单位-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010203", "004");
            }
        }
        public static bool DXDW_DY //定向单位-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010203", "005");
            }
        }
        /// <summary>
        /// Action "111" is used only with module "010203", here.
        /// </summary>
        public static bool DXDW_DXDWDR //定向单位-定向单位导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010203", "111");
            }
        }
        /// <summary>
        /// This is a four-digit module code, "0103". Codes of two, four, six and eight digits are
        /// mixed throughout the class, and each is handed to CheckLimit exactly as written.
        /// </summary>
        public static bool FZJG_XZ //分支机构-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0103", "001");
            }
        }
        public static bool FZJG_FL //分支机构-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0103", "002");
            }
        }
        public static bool FZJG_XG //分支机构-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0103", "003");
            }
        }
        public static bool FZJG_SC //分支机构-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0103", "004");
            }
        }
        public static bool FZJG_DY //分支机构-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0103", "005");
            }
        }
        /// <summary>
        /// Module "0104" carries the five-action run. CHCK_CKDR later adds action "109" on the same
        /// module.
        /// </summary>
        public static bool CHCK_XZ //仓库-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0104", "001");
            }
        }
        public static bool CHCK_FL //仓库-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0104", "002");
            }
        }
        public static bool CHCK_XG //仓库-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0104", "003");
            }
        }
        public static bool CHCK_SC //仓库-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0104", "004");
            }
        }
        public static bool CHCK_DY //仓库-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0104", "005");
            }
        }
        /// <summary>
        /// Module "010502" repeats the five-action run.
        /// </summary>
        public static bool KJKM_XZ //会计科目-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010502", "001");
            }
        }
        public static bool KJKM_FL //会计科目-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010502", "002");
            }
        }
        public static bool KJKM_XG //会计科目-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010502", "003");
            }
        }
        public static bool KJKM_SC //会计科目-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010502", "004");
            }
        }
        public static bool KJKM_DY //会计科目-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010502", "005");
            }
        }
        /// <summary>
        /// Module "0106" has the five-action run here. ZY_ZYDR near the end adds "110" on the same
        /// module.
        /// </summary>
        public static bool ZY_XZ //摘要-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0106", "001");
            }
        }
        public static bool ZY_FL //摘要-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0106", "002");
            }
        }
        public static bool ZY_XG //摘要-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0106", "003");
            }
        }
        public static bool ZY_SC //摘要-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0106", "004");
            }
        }
        public static bool ZY_DY //摘要-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0106", "005");
            }
        }
        /// <summary>
        /// Module "0107" skips "002", like the transport and bed-code modules above.
        /// </summary>
        public static bool BM_XZ //部门-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0107", "001");
            }
        }
        public static bool BM_XG //部门-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0107", "003");
            }
        }
        public static bool BM_SC //部门-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0107", "004");
            }
        }
        public static bool BM_DY //部门-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0107", "005");
            }
        }
        /// <summary>
        /// Module "010801" has no "001" check. Its getters read "003", "005" and "011".
        /// </summary>
        public static bool KCQC_XG //库存期初-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010801", "003");
            }
        }
        public static bool KCQC_DY //库存期初-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010801", "005");
            }
        }
        /// <summary>
        /// Action "011" recurs in many modules wherever the trailing comments speak of viewing
        /// purchase price or cost. Each module's "011" is a separate pair, so granting it here does
        /// not grant it in "0201" or anywhere else.
        /// </summary>
        public static bool KCQC_CBCK //库存期初-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010801", "011");
            }
        }
        /// <summary>
        /// Module "010802" is read with "003" and "005" only.
        /// </summary>
        public static bool YSQC_XG //应收期初-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010802", "003");
            }
        }
        /// <summary>
        /// This passes action "005", the same code the neighbouring _DY getters use, whatever its
        /// trailing note reads.
        /// </summary>
        public static bool YSQC_DY //应收期初-应收历史
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010802", "005");
            }
        }
        /// <summary>
        /// Module "010803" mirrors "010802": "003" and "005".
        /// </summary>
        public static bool YFQC_XG //应付期初-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010803", "003");
            }
        }
        public static bool YFQC_DY //应付期初-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010803", "005");
            }
        }
        /// <summary>
        /// Module "010804" again has only the "003" and "005" checks.
        /// </summary>
        public static bool XJYXQC_XG //现金银行期初-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010804", "003");
            }
        }
        public static bool XJYXQC_DY //现金银行期初-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010804", "005");
            }
        }
        /// <summary>
        /// Module "010805" has the same two-check pattern.
        /// </summary>
        public static bool ZWQC_XG //总账期初-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010805", "003");
            }
        }
        public static bool ZWQC_DY //总账期初-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010805", "005");
            }
        }
        /// <summary>
        /// This is the only getter that reads module "0109".
        /// </summary>
        public static bool QCZCFZB_DY //期初资产负债表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0109", "005");
            }
        }

        /// <summary>
        /// The franchise variants use their own module "011001", not "0104" as read by CHCK_XZ. A
        /// user can therefore hold one set of warehouse rights without the other.
        /// </summary>
        public static bool CHCK_JMXZ //仓库【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011001", "001");
            }
        }
        public static bool CHCK_JMFL //仓库【加盟】-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011001", "002");
            }
        }
        public static bool CHCK_JMXG //仓库【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011001", "003");
            }
        }
        public static bool CHCK_JMSC //仓库【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011001", "004");
            }
        }
        public static bool CHCK_JMDY //仓库【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011001", "005");
            }
        }
        /// <summary>
        /// Module "011002" is kept apart from "010202". KH_JMXZ and KH_XZ can disagree for the same
        /// user.
        /// </summary>
        public static bool KH_JMXZ //客户【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011002", "001");
            }
        }
        public static bool KH_JMFL //客户【加盟】-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011002", "002");
            }
        }
        public static bool KH_JMXG //客户【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011002", "003");
            }
        }
        public static bool KH_JMSC //客户【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011002", "004");
            }
        }
        public static bool KH_JMDY //客户【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011002", "005");
            }
        }
        /// <summary>
        /// Module "011003" stands beside "0106", with the same five action codes.
        /// </summary>
        public static bool ZY_JMXZ //摘要【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011003", "001");
            }
        }
        public static bool ZY_JMFL //摘要【加盟】-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011003", "002");
            }
        }

        public static bool ZY_JMXG //摘要【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011003", "003");
            }
        }
        public static bool ZY_JMSC //摘要【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011003", "004");
            }
        }
        public static bool ZY_JMDY //摘要【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011003", "005");
            }
        }
        /// <summary>
        /// Module "011004" skips "002", matching the non-franchise BM_ getters on "0107".
        /// </summary>
        public static bool BM_JMXZ //部门【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011004", "001");
            }
        }

        public static bool BM_JMXG //部门【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011004", "003");
            }
        }
        public static bool BM_JMSC //部门【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011004", "004");
            }
        }
        public static bool BM_JMDY //部门【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011004", "005");
            }
        }
        /// <summary>
        /// Module "011006" carries the five-action run. No getter here reads "011005".
        /// </summary>
        public static bool KJKM_JMXZ //会计科目【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011006", "001");
            }
        }
        public static bool KJKM_JMFL //会计科目【加盟】-复录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011006", "002");
            }
        }
        public static bool KJKM_JMXG //会计科目【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011006", "003");
            }
        }
        public static bool KJKM_JMSC //会计科目【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011006", "004");
            }
        }
        public static bool KJKM_JMDY //会计科目【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011006", "005");
            }
        }
        /// <summary>
        /// Action "000" is passed for the entries whose comments mark them as menus. It is a
        /// separate pair from every CGDD_ action on "0201", so reaching the menu and, say, printing
        /// are checked independently.
        /// </summary>
        public static bool CGDD //采购单【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "000");
            }
        }
        /// <summary>
        /// Menu-level "000" for module "0301", which is the module the XSDD_ getters use.
        /// </summary>
        public static bool XSDD //销售单【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0301", "000");
            }
        }
        /// <summary>
        /// Menu-level check on module "0601", the same module read by the PHSQD_ getters.
        /// </summary>
        public static bool PHSQD //配货单【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "000");
            }
        }
        /// <summary>
        /// Reads ("0604","000"). The JMSPHDD_ getters further down use the same module with their
        /// own action codes.
        /// </summary>
        public static bool JMSPHDD
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "000");
            }
        }
        /// <summary>
        /// Reads ("0605","000"), the module shared with the JMSTHSQD_ getters.
        /// </summary>
        public static bool JMSTHSQD
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "000");
            }
        }
        public static bool CGDD_DY //采购单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "005");
            }
        }
        public static bool CGDD_LR //采购单-录入退货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "006");
            }
        }
        /// <summary>
        /// Worked example: a user holding ("0201","009") but not ("0201","010") sees CGDD_XGDJ as
        /// true and CGDD_XGZK as false.
        /// </summary>
        public static bool CGDD_XGDJ //采购单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "009");
            }
        }
        public static bool CGDD_XGZK //采购单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "010");
            }
        }
        public static bool CGDD_CBCK //采购单-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "011");
            }
        }
        /// <summary>
        /// Action "081" is also read with "0301", "0601", "0604" and "0605" by the other _BCDD
        /// getters. Each pairing is checked independently.
        /// </summary>
        public static bool CGDD_BCDD //采购单-保存订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0201", "081");
            }

        }
        /// <summary>
        /// Module "0202" starts a run of actions "005" through "011" plus "067". Many later modules
        /// repeat this run, sometimes with gaps.
        /// </summary>
        public static bool CGRKD_DY //采购入库单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "005");
            }
        }
        public static bool CGRKD_LR //采购入库单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "006");
            }
        }
        public static bool CGRKD_GZ //采购入库单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "007");
            }
        }
        public static bool CGRKD_KMXQ //采购入库单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "008");
            }
        }
        public static bool CGRKD_XGDJ //采购入库单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "009");
            }
        }
        public static bool CGRKD_XGZK //采购入库单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "010");
            }
        }
        public static bool CGRKD_CBCK //采购入库单-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "011");
            }
        }
        /// <summary>
        /// Action "067" closes the run on most of the modules that use it. Its trailing wording
        /// varies from module to module, but the code always passes the same string.
        /// </summary>
        public static bool CGRKD_CWCG //采购入库单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "067");
            }
        }
        /// <summary>
        /// Module "0203" is read with the same action codes as "0202", including "137" in CGTHD_JH
        /// further down.
        /// </summary>
        public static bool CGTHD_DY //采购退货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "005");
            }
        }
        public static bool CGTHD_LR //采购退货单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "006");
            }
        }
        public static bool CGTHD_GZ //采购退货单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "007");
            }
        }
        public static bool CGTHD_KMXQ //采购退货单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "008");
            }
        }
        public static bool CGTHD_XGDJ //采购退货单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "009");
            }
        }
        public static bool CGTHD_XGZK //采购退货单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "010");
            }
        }
        public static bool CGTHD_CBCK //采购退货单-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "011");
            }
        }
        public static bool CGTHD_CWCG //采购退货单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "067");
            }
        }
        /// <summary>
        /// Module "021107" has only two checks: "005" here and "011" below.
        /// </summary>
        public static bool SPCGTJ_DY //商品采购统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021107", "005");
            }
        }
        public static bool SPCGTJ_CBCK //商品采购统计-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021107", "011");
            }
        }
        /// <summary>
        /// Module "021109" follows the same two-check print-and-cost pattern.
        /// </summary>
        public static bool GYSGHTJ_DY //供应商购货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021109", "005");
            }
        }
        public static bool GYSGHTJ_CBCK //供应商购货统计-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021109", "011");
            }
        }
        /// <summary>
        /// Module "021110" has the same two-check pattern.
        /// </summary>
        public static bool SPCGFX_DY //商品采购分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021110", "005");
            }
        }
        public static bool SPCGFX_CBCK //商品采购分析-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021110", "011");
            }
        }
        /// <summary>
        /// Module "0301" is read with "005", "006", "009", "010" and "081", besides the menu check
        /// XSDD.
        /// </summary>
        public static bool XSDD_DY //销售单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0301", "005");
            }
        }
        public static bool XSDD_LR //销售单-录入退货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0301", "006");
            }
        }
        public static bool XSDD_XGDJ //销售单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0301", "009");
            }
        }
        public static bool XSDD_XGZK //销售单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0301", "010");
            }
        }
        public static bool XSDD_BCDD //销售单-保存订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0301", "081");
            }
        }
        /// <summary>
        /// Module "0302" carries the document run and additionally "144" in DDD_DY and "137" in
        /// XSCKD_JH.
        /// </summary>
        public static bool XSCKD_DY //销售出库单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "005");
            }
        }
        /// <summary>
        /// Reads module "0302", the XSCKD_ module, with action "144". FAGL_SZMRFA also passes
        /// "144", but with module "1401", so the two pairs are unrelated.
        /// </summary>
        public static bool DDD_DY //订单单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "144");
            }
        }
        public static bool XSCKD_LR //销售出库单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "006");
            }
        }
        public static bool XSCKD_GZ //销售出库单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "007");
            }
        }
        public static bool XSCKD_KMXQ //销售出库单-科目详情(无)
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "008");
            }
        }
        public static bool XSCKD_XGDJ //销售出库单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "009");
            }
        }
        public static bool XSCKD_XGZK //销售出库单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "010");
            }
        }
        public static bool XSCKD_CWCG //销售出库单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "067");
            }
        }
        /// <summary>
        /// Module "0303" uses the same action codes as "0302" except "144".
        /// </summary>
        public static bool XSTHD_DY //销售退货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "005");
            }
        }
        public static bool XSTHD_LR //销售退货单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "006");
            }
        }
        public static bool XSTHD_GZ //销售退货单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "007");
            }
        }
        public static bool XSTHD_KMXQ //销售退货单-科目详情(无)
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "008");
            }
        }
        public static bool XSTHD_XGDJ //销售退货单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "009");
            }
        }
        public static bool XSTHD_XGZK //销售退货单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "010");
            }
        }
        public static bool XSTHD_CWCG //销售退货单-材料货物→存货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "067");
            }
        }
        /// <summary>
        /// Module "0304" starts here. It reads "005" to "008" and "067", but swaps the usual
        /// "009"/"010" pair for "051" to "054".
        /// </summary>
        public static bool XSHHD_DY //销售换货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "005");
            }
        }
        public static bool XSHHD_LR //销售换货单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "006");
            }
        }
        public static bool XSHHD_GZ //销售换货单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "007");
            }
        }
        public static bool XSHHD_KMXQ //销售换货单-科目详情(无)
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "008");
            }
        }
        /// <summary>
        /// No getter here passes ("0304","009") or ("0304","010"). Price and discount checks for
        /// this module go through "051" to "054" instead.
        /// </summary>
        public static bool XSHHD_XGHCDDJ //销售换货单-修改换出单单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "051");
            }
        }
        public static bool XSHHD_XGHCDZK //销售换货单-修改换出单折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "052");
            }
        }
        /// <summary>
        /// Actions "053" and "054" follow the pattern of "051" and "052" above. All four are
        /// separate pairs, so each can be granted alone.
        /// </summary>
        public static bool XSHHD_XGHRDDJ //销售换货单-修改换入单单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "053");
            }
        }
        public static bool XSHHD_XGHRDZK //销售换货单-修改换入单折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "054");
            }
        }
        public static bool XSHHD_CWCG //销售换货单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0304", "067");
            }
        }
        /// <summary>
        /// Module "030501" is read with "005", "011" and "060".
        /// </summary>
        public static bool ZYYWTJ_DY //客户业务统计(总表)-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030501", "005");
            }
        }
        public static bool ZYYWTJ_CBCK //客户业务统计(总表)-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030501", "011");
            }
        }
        /// <summary>
        /// Action "060" appears only here.
        /// </summary>
        public static bool ZYYWTJ_GLKHXQ //客户业务统计-关联客户详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030501", "060");
            }
        }
        /// <summary>
        /// Module "1609" is a different code from "030501", even though both trailing comments name
        /// the same kind of customer statistics. The two properties check separate pairs.
        /// </summary>
        public static bool KHYWTJ_DY //客户业务统计(明细)-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1609", "005");
            }
        }
        public static bool KHYWTJ_CBCK //客户业务统计(明细)-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1609", "011");
            }
        }
        /// <summary>
        /// Module "1615" has the usual print and cost pair.
        /// </summary>
        public static bool JGYLTJFX_DY //价格盈利统计分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1615", "005");
            }
        }
        public static bool JGYLTJFX_CBCK //价格盈利统计分析-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1615", "011");
            }
        }
        /// <summary>
        /// Module "1616" is read only for "005".
        /// </summary>
        public static bool JGXSFBHZTJ_DY//价格销售分布汇总统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1616", "005");
            }
        }
        /// <summary>
        /// Module "1617" likewise has a single "005" check.
        /// </summary>
        public static bool JGSKTJ_DY //价格收款统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1617", "005");

            }
        }
        /// <summary>
        /// Module "1613" has a single print check.
        /// </summary>
        public static bool XSSKTJ_DY//销售收款统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1613", "005");
            }
        }

        /// <summary>
        /// Module "1606" has print and cost checks, the second one just below.
        /// </summary>
        public static bool XSPHB_DY //销售排行榜-打印
        {

            get
            {

                return AppUtils.UserInfo.CheckLimit("1606", "005");
            }
        }
        public static bool XSPHB_CBCK //销售排行榜-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1606", "011");
            }
        }
        /// <summary>
        /// Module "1607" has only a print check.
        /// </summary>
        public static bool SPCZXFX_DY //商品促销效分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1607", "005");
            }
        }
        /// <summary>
        /// Module "021106" has print and cost checks.
        /// </summary>
        public static bool JGCGFXHZTJ_DY //价格采购分析汇总统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021106", "005");
            }
        }
        public static bool JGCGFXHZTJ_CBCK //价格采购分析汇总统计-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021106", "011");
            }
        }
        /// <summary>
        /// Module "030601" has print and cost checks.
        /// </summary>
        public static bool SPXSMXB_DY //商品销售明细表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030601", "005");
            }
        }
        public static bool SPXSMXB_CBCK //商品销售明细表-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030601", "011");
            }
        }
        /// <summary>
        /// Module "030602" has a single print check.
        /// </summary>
        public static bool XSZKB_DY //销售资金表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030602", "005");
            }
        }
        /// <summary>
        /// Module "030603" is read with "005", "011" and "061".
        /// </summary>
        public static bool SPXSFX_DY //商品销售分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030603", "005");
            }
        }
        public static bool SPXSFX_CBCK //商品销售分析-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030603", "011");

            }
        }
        /// <summary>
        /// Action "061" is used only with module "030603".
        /// </summary>
        public static bool SPXSFX_KHXSXQQX //商品销售分析-客户销售详情查询
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030603", "061");
            }
        }
        /// <summary>
        /// Module "030604" has print and cost checks.
        /// </summary>
        public static bool KHXSFX_DY //客户销售分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030604", "005");
            }
        }
        public static bool KHXSFX_CBCK //客户销售分析-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030604", "011");
            }
        }
        /// <summary>
        /// Module "1604" is read for "005" only.
        /// </summary>
        public static bool DPFX_DY //毛利分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1604", "005");
            }
        }
        /// <summary>
        /// Module "030701" has print and cost checks.
        /// </summary>
        public static bool SPXSPXB_DY //商品销售排行表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030701", "005");
            }
        }
        public static bool SPXSPXB_CBCK //商品销售排行表-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030701", "011");
            }
        }
        /// <summary>
        /// Module "1608" has print and cost checks.
        /// </summary>
        public static bool XSNYRTJ_DY //销售年月日统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1608", "005");
            }
        }

        public static bool XSNYRTJ_CBCK //销售年月日统计-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1608", "011");
            }
        }
        /// <summary>
        /// Menu-level "000" for module "0402". The LSSYSZ_ getters that follow use the same module
        /// with their own action codes.
        /// </summary>
        public static bool LSSYSZ //零售收银【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0402", "000");
            }
        }
        /// <summary>
        /// Module "0402" is read with "001", "003", "004" and "005", without "002".
        /// </summary>
        public static bool LSSYSZ_XZ //零售收银设置-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0402", "001");
            }
        }
        public static bool LSSYSZ_XG //零售收银设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0402", "003");
            }
        }
        public static bool LSSYSZ_SC //零售收银设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0402", "004");
            }
        }
        public static bool LSSYSZ_DY //零售收银设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0402", "005");
            }
        }
        /// <summary>
        /// Module "0405" has a single print check.
        /// </summary>
        public static bool LSSYBB_DY //零售收银报表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0405", "005");
            }
        }
        /// <summary>
        /// Module "030608" has a single print check.
        /// </summary>
        public static bool CZXFX_DY //促销效分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030608", "005");
            }
        }
        /// <summary>
        /// Module "030702" has print and cost checks.
        /// </summary>
        public static bool KHXSPXB_DY //客户销售排行表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030702", "005");
            }
        }
        public static bool KHXSPXB_CBCK //客户销售排行表-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030702", "011");

            }
        }
        /// <summary>
        /// Module "030703" has print and cost checks.
        /// </summary>
        public static bool CKXSPXB_DY //仓库销售排行表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030703", "005");

            }
        }
        public static bool CKXSPXB_CBCK //仓库销售排行表-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030703", "011");

            }
        }
        /// <summary>
        /// Module "030704" has print and cost checks.
        /// </summary>
        public static bool ZYXSPXB_DY //摘要销售排行表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030704", "005");
            }
        }
        public static bool ZYXSPXB_CBCK //摘要销售排行表-查看成本成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030704", "011");

            }
        }
        /// <summary>
        /// Module "030705" has only a print check; no cost check is read for it.
        /// </summary>
        public static bool YSXSPXB_DY //业务员销售排行表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030705", "005");
            }
        }
        /// <summary>
        /// Module "030706" has only a print check.
        /// </summary>
        public static bool CMXSPXB_DY //床码销售排行表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030706", "005");
            }
        }
        /// <summary>
        /// Module "030707" has only a print check.
        /// </summary>
        public static bool SPYSCMXSPXB_DY //商品运送床码销售排行表-打印
        {

            get
            {

                return AppUtils.UserInfo.CheckLimit("030707", "005");
            }
        }
        /// <summary>
        /// Module "030801" has print and cost checks.
        /// </summary>
        public static bool SPJXCTJ_DY //商品进销存统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030801", "005");
            }
        }
        public static bool SPJXCTJ_CBCK //商品进销存统计-查看进价成本
        {

            get
            {

                return AppUtils.UserInfo.CheckLimit("030801", "011");
            }
        }
        /// <summary>
        /// Module "030802" has print and cost checks, matching "030801".
        /// </summary>
        public static bool CKJXCTJ_DY //仓库进销存统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030802", "005");
            }
        }
        public static bool CKJXCTJ_CBCK //仓库进销存统计-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030802", "011");

            }
        }

        /// <summary>
        /// Module "0401" carries the document run. It has no "011" check, and adds "065" below.
        /// </summary>
        public static bool LSD_DY //零售单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "005");
            }
        }
        public static bool LSD_LR //零售单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "006");

            }
        }
        public static bool LSD_GZ //零售单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "007");

            }
        }
        public static bool LSD_KMXQ //零售单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "008");

            }
        }
        public static bool LSD_XGDJ //零售单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "009");

            }
        }
        public static bool LSD_XGZK //零售单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "010");

            }
        }
        /// <summary>
        /// Action "065" is read only with module "0401".
        /// </summary>
        public static bool LSD_XGSKZHJE //零售单-修改收款帐户金额
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "065");

            }
        }
        public static bool LSD_CWCG //零售单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0401", "067");

            }
        }
        /// <summary>
        /// Module "0404" has a single print check.
        /// </summary>
        public static bool LSXSTJ_DY //零售销售统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0404", "005");
            }
        }
        /// <summary>
        /// Module "0406" has a single print check.
        /// </summary>
        public static bool ZDRSKTJ_DY //制单人收款统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0406", "005");

            }
        }
        /// <summary>
        /// Module "0407" has print and cost checks.
        /// </summary>
        public static bool LSRXSTJ_DY //零售日销售统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0407", "005");
            }
        }
        public static bool LSRXSTJ_CBCK //零售日销售统计-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0407", "011");

            }
        }
        /// <summary>
        /// Module "040901" has its print check here. Its "001", "003", "004" and "115" checks sit
        /// near the end of the class as the POSDJ_ getters.
        /// </summary>
        public static bool POSDJ_DY //Pos机登记表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040901", "005");
            }
        }
        /// <summary>
        /// Module "040902" has only a print check.
        /// </summary>
        public static bool POSSYSZ_DY //Pos收银设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040902", "005");
            }
        }
        /// <summary>
        /// Module "040903" has no "001" or "003" check. Its getters use "004", "005", "013", "042"
        /// and "104" to "122".
        /// </summary>
        public static bool CXFAGL_SC //促销方案管理-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "004");
            }
        }
        public static bool CXFAGL_DY //促销方案管理-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "005");
            }
        }
        /// <summary>
        /// Action "013" also appears with "051202", "0707", "1112" and "041202", each time as a
        /// separate pair.
        /// </summary>
        public static bool CXFAGL_BJ //促销方案管理-编辑
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "013");
            }
        }
        /// <summary>
        /// Action "042" is shared with DJSH_SH, THHDZ_SH and LSJHDCX_SH, each under its own module.
        /// </summary>
        public static bool CXFAGL_SH //促销方案管理-审核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "042");
            }
        }
        public static bool CXFAGL_ZZ //促销方案管理-终止
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "104");
            }
        }
        public static bool CXFAGL_FZ //促销方案管理-复制
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "116");
            }
        }
        /// <summary>
        /// This uses "117". LSJHDCX_HF and VIPFKGL_HF pass "026" instead, so these three properties
        /// do not share an action code.
        /// </summary>
        public static bool CXFAGL_HF //促销方案管理-回复
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "117");
            }
        }
        public static bool CXFAGL_TJCX //促销方案管理-条件查询
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "118");
            }
        }
        public static bool CXFAGL_ZPCX //促销方案管理-整批查询
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "119");
            }
        }
        public static bool CXFAGL_SGCX //促销方案管理-手工查询
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "120");
            }
        }
        public static bool CXFAGL_ZHCX //促销方案管理-组合查询
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "121");
            }
        }
        public static bool CXFAGL_CXGL //促销方案管理-促销管理
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040903", "122");
            }
        }
        /// <summary>
        /// Module "040904" has its print check here and "112" in POSJC_JCGZ near the end.
        /// </summary>
        public static bool POSJC_DY //Pos机交测-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040904", "005");
            }
        }
        /// <summary>
        /// This is an eight-digit module code. Modules "04091703", "04091704" and "04091705" are
        /// three separate codes, not prefixes of one another.
        /// </summary>
        public static bool POSXSLSCX_DY //POS销售零时查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091703", "005");
            }
        }
        public static bool POSSYLSCX_DY //POS收银零时查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091704", "005");
            }
        }
        /// <summary>
        /// Module "04091705" is read with "005" here and with "113" and "114" by POSPDDCX_SCPDD and
        /// POSPDDCX_PLSC.
        /// </summary>
        public static bool POSPDDCX_DY //POS盘点单零时查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091705", "005");
            }
        }
        /// <summary>
        /// Module "0501" is read with "005", "006", "007", "011", "067" and, in TJDBD_JH, "137". It
        /// has no "008" check.
        /// </summary>
        public static bool TJDBD_DY //调价单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0501", "005");
            }
        }
        public static bool TJDBD_LR //调价单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0501", "006");
            }
        }
        public static bool TJDBD_GZ //调价单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0501", "007");
            }
        }
        public static bool TJDBD_CBCK //调价单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0501", "011");
            }
        }
        public static bool TJDBD_CWCG //调价单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0501", "067");
            }
        }
        /// <summary>
        /// Module "0502" adds "008" to the set used by "0501".
        /// </summary>
        public static bool BJDBD_DY //变价单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "005");
            }
        }
        public static bool BJDBD_LR //变价单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "006");
            }
        }
        public static bool BJDBD_GZ //变价单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "007");
            }
        }
        public static bool BJDBD_KMXQ //变价单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "008");
            }
        }
        public static bool BJDBD_CBCK //变价单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "011");
            }
        }

        public static bool BJDBD_CWCG //变价单-材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "067");
            }
        }
        /// <summary>
        /// Module "0503" is read with "005", "006", "007" and "067" only.
        /// </summary>
        public static bool MXDZD_DY //明细调整单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0503", "005");
            }
        }
        public static bool MXDZD_LR //明细调整单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0503", "006");
            }
        }
        public static bool MXDZD_GZ //明细调整单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0503", "007");
            }
        }
        public static bool MXDZD_CWCG //明细调整单-存货→货物材料
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0503", "067");
            }
        }
        /// <summary>
        /// Module "0504" carries "005" through "008" plus "067".
        /// </summary>
        public static bool BYD_DY //标优单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0504", "005");
            }
        }
        public static bool BYD_LR //标优单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0504", "006");
            }
        }
        public static bool BYD_GZ //标优单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0504", "007");
            }
        }
        public static bool BYD_KMXQ //标优单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0504", "008");
            }
        }
        public static bool BYD_CWCG //标优单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0504", "067");
            }
        }
        /// <summary>
        /// Module "0505" uses the same five actions as "0504".
        /// </summary>
        public static bool BSD_DY //报损单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0505", "005");
            }
        }
        public static bool BSD_LR //报损单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0505", "006");
            }
        }
        public static bool BSD_GZ //报损单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0505", "007");
            }
        }
        public static bool BSD_KMXQ //报损单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0505", "008");
            }
        }
        public static bool BSD_CWCG //报损单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0505", "067");
            }
        }
        /// <summary>
        /// Module "0506" adds "011" to the five-action set.
        /// </summary>
        public static bool CXZZD_DY //赠送单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0506", "005");
            }
        }
        public static bool CXZZD_LR //赠送单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0506", "006");
            }
        }
        public static bool CXZZD_GZ //赠送单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0506", "007");
            }
        }
        public static bool CXZZD_KMXQ //赠送单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0506", "008");
            }
        }
        public static bool CXZZD_CBCK //赠送单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0506", "011");
            }
        }
        public static bool CXZZD_CWCG //赠送单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0506", "067");
            }
        }
        /// <summary>
        /// Module "0507" carries "005" through "008" plus "067".
        /// </summary>
        public static bool HZD_DY //还赠单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0507", "005");
            }
        }
        public static bool HZD_LR //还赠单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0507", "006");
            }
        }
        public static bool HZD_GZ //还赠单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0507", "007");
            }
        }
        public static bool HZD_KMXQ //还赠单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0507", "008");
            }
        }
        public static bool HZD_CWCG //还赠单-材料货物→存货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0507", "067");
            }
        }
        /// <summary>
        /// The trailing comment repeats the wording on CXZZD_DY, yet the module here is "0508", not
        /// "0506". The ZSD_ and CXZZD_ getters therefore check different pairs.
        /// </summary>
        public static bool ZSD_DY //赠送单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0508", "005");
            }
        }
        public static bool ZSD_LR //赠送单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0508", "006");
            }
        }
        public static bool ZSD_GZ //赠送单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0508", "007");
            }
        }
        public static bool ZSD_KMXQ //赠送单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0508", "008");
            }
        }
        public static bool ZSD_CWCG //赠送单-材料货物→存货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0508", "067");
            }
        }
        /// <summary>
        /// Module "0509" uses the same six actions as "0506".
        /// </summary>
        public static bool CBDZD_DY //成本调整单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0509", "005");
            }
        }
        public static bool CBDZD_LR //成本调整单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0509", "006");
            }
        }
        public static bool CBDZD_GZ //成本调整单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0509", "007");
            }
        }
        public static bool CBDZD_KMXQ //成本调整单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0509", "008");
            }
        }
        public static bool CBDZD_CBCK //成本调整单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0509", "011");
            }
        }
        public static bool CBDZD_CWCG //成本调整单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0509", "067");
            }
        }
        /// <summary>
        /// Module "051001" has print and cost checks. The cost check sits two getters below, after
        /// QTCRKDTJ_DY.
        /// </summary>
        public static bool KCZKB_DY //库存折扣表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051001", "005");
            }
        }
        /// <summary>
        /// Module "051011" is unrelated to "051001" beside it and has only a print check.
        /// </summary>
        public static bool QTCRKDTJ_DY //其它出入库单统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051011", "005");
            }
        }
        public static bool KCZKB_CBCK //库存折扣表-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051001", "011");
            }
        }
        /// <summary>
        /// Module "051002" has print and cost checks.
        /// </summary>
        public static bool QNJXCBDB_DY //期内进销存比对表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051002", "005");
            }
        }
        public static bool QNJXCBDB_CBCK //期内进销存比对表-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051002", "011");
            }
        }
        /// <summary>
        /// Module "051003" is read with "005", "011" and "099".
        /// </summary>
        public static bool SPKCFB_DY //商品库存分布表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051003", "005");
            }
        }
        public static bool SPKCFB_CBCK //商品库存分布表-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051003", "011");
            }
        }
        /// <summary>
        /// Action "099" is used only here.
        /// </summary>
        public static bool SPKCFB_CKSYCKFB //商品库存分布表-查看使用仓库汇总
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051003", "099");
            }
        }
        /// <summary>
        /// Module "051004" has only a print check.
        /// </summary>
        public static bool SPCRKFB_DY //商品出入库分布表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051004", "005");
            }
        }
        /// <summary>
        /// Module "051005" has a single print check.
        /// </summary>
        public static bool KYKCCX_DY //可用库存查询表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051005", "005");
            }
        }
        /// <summary>
        /// Module "051006" has a single print check.
        /// </summary>
        public static bool TYSPCX_DY //畅销商品查询表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051006", "005");
            }
        }
        /// <summary>
        /// Module "051007" has print and cost checks.
        /// </summary>
        public static bool JYSPCX_DY //警示商品查询表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051007", "005");
            }
        }
        public static bool JYSPCX_CBCK //警示商品查询表-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051007", "011");
            }
        }
        /// <summary>
        /// Module "051101" is read with "005", "000" and "040".
        /// </summary>
        public static bool SPSXXBJSZ_DY //商品上下限报警设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051101", "005");
            }
        }
        /// <summary>
        /// Module "1107" is read here with "000" and by the QYBJ_ getters near the end with "005"
        /// and "138" to "143". No other getter reads "1107".
        /// </summary>
        public static bool QYBJ //(54支持版本)启用报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "000");
            }
        }
        /// <summary>
        /// Whatever its trailing note says, this getter reads ("051101","000"). It does not consult
        /// module "1107", so it can disagree with QYBJ.
        /// </summary>
        public static bool SPSXXBJSZ//商品上下限报警设置权限（zz转移到“启用报警”权限）
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051101", "000");
            }
        }
        /// <summary>
        /// Action "040" is used only with module "051101".
        /// </summary>
        public static bool SPSXXBJSZ_SZ //商品上下限报警设置-启用报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051101", "040");
            }
        }
        /// <summary>
        /// Module "051102" has only a print check.
        /// </summary>
        public static bool KCSXBJ_DY //库存上下限报警-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051102", "005");
            }
        }
        /// <summary>
        /// Module "051103" is read with "005" and "044".
        /// </summary>
        public static bool KCXXBJ_DY //库存下限报警-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051103", "005");
            }
        }
        /// <summary>
        /// Action "044" is also read by SPDMBJ_SCDD, but with module "051104", so the two answers
        /// are independent.
        /// </summary>
        public static bool KCXXBJ_SCDD //库存下限报警-生成订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051103", "044");
            }
        }
        /// <summary>
        /// Module "051104" is read with "005", "043" and "044".
        /// </summary>
        public static bool SPDMBJ_DY //商品到期报警-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051104", "005");
            }
        }
        public static bool SPDMBJ_SCCG //商品到期报警-生成采购
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051104", "043");
            }
        }
        public static bool SPDMBJ_SCDD //商品到期报警-生成订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051104", "044");
            }
        }
        /// <summary>
        /// Module "051202" is read with "005", "006", "011" and "013".
        /// </summary>
        public static bool PDD_DY //盘点单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051202", "005");
            }
        }
        public static bool PDD_LR //盘点单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051202", "006");
            }
        }
        public static bool PDD_CBCK //盘点单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051202", "011");
            }
        }
        /// <summary>
        /// Action "013" here pairs with "051202". The other getters passing "013" pair it with
        /// their own modules.
        /// </summary>
        public static bool PDD_BC //盘点单-保存
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051202", "013");
            }
        }
        /// <summary>
        /// Module "051203" is read with "005", "011", "032", "074" and "075".
        /// </summary>
        public static bool ZDPYPK_DY //盘点差异盘亏-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051203", "005");
            }
        }
        public static bool ZDPYPK_CBCK //盘点查询盘亏-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051203", "011");
            }
        }
        public static bool ZDPYPK_PDCL //盘点查询盘亏-盘点操作
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051203", "032");
            }
        }
        /// <summary>
        /// Actions "074" and "075" appear only with "051203", here and in ZDPYPK_SCTRPDD.
        /// </summary>
        public static bool ZDPYPK_XGTRPDD //盘点查询盘亏-修改调入盘点单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051203", "074");
            }
        }
        public static bool ZDPYPK_SCTRPDD //盘点查询盘亏-删除调入盘点单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051203", "075");
            }
        }
        /// <summary>
        /// Module "051204" has print and cost checks.
        /// </summary>
        public static bool LSPDCX_DY //历史盘点查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051204", "005");
            }
        }
        public static bool LSPDCX_CBCK //历史盘点查询-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051204", "011");
            }
        }
        /// <summary>
        /// Module "0601" is read with "005", "006", "011", "081" and, near the end, "125" to "127".
        /// The menu check PHSQD uses "000" on the same module.
        /// </summary>
        public static bool PHSQD_DY //配货申请单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "005");
            }
        }
        public static bool PHSQD_LR//配货申请单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "006");
            }
        }
        public static bool PHSQD_CBCK//配货申请单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "011");
            }
        }
        public static bool PHSQD_BCDD //配货申请单-保存订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "081");
            }
        }
        /// <summary>
        /// Module "0602" carries "005", "006", "007", "064", "067", "011", "125" to "127" and
        /// "137". Its getters are spread across the class.
        /// </summary>
        public static bool TJPHD_DY//添加配货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "005");
            }
        }
        public static bool TJPHD_LR//添加配货单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "006");
            }
        }
        /// <summary>
        /// Reads ("0602","007"), so it belongs with the other TJPHD_ checks on module "0602"
        /// whatever its trailing note says.
        /// </summary>
        public static bool TJPHD_GZ //调价单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "007");
            }
        }
        /// <summary>
        /// Action "064" is shared only with BJPHD_XGYSSL on module "0603".
        /// </summary>
        public static bool TJPHD_XGYSSL//添加配货单-修改已送数量
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "064");
            }
        }
        public static bool TJPHD_CWCG//材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "067");
            }
        }
        /// <summary>
        /// Module "0603" is read with "005" through "008", "011", "064", "067", "125" to "127" and
        /// "137".
        /// </summary>
        public static bool BJPHD_DY//变价配货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "005");
            }
        }
        public static bool BJPHD_LR//变价配货单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "006");
            }
        }
        public static bool BJPHD_GZ//变价配货单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "007");
            }
        }
        public static bool BJPHD_KMXQ//变价配货单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "008");
            }
        }
        public static bool BJPHD_CBCK//变价配货单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "011");
            }
        }
        public static bool BJPHD_XGYSSL//变价配货单-修改已送数量
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "064");
            }
        }
        public static bool BJPHD_CWCG//变价配货单-货物(原材料)
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "067");
            }
        }
        /// <summary>
        /// Module "0604" pairs with the menu check JMSPHDD above and is read here with "005",
        /// "006", "009", "010", "011" and "081".
        /// </summary>
        public static bool JMSPHDD_DY//加盟商配货-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "005");
            }
        }
        public static bool JMSPHDD_LR//加盟商配货-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "006");
            }
        }
        public static bool JMSPHDD_XGDJ//加盟商配货-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "009");
            }
        }
        public static bool JMSPHDD_XGZK//加盟商配货-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "010");
            }
        }
        /// <summary>
        /// Action "011" on "0604" is independent of the "011" on "0605" read by JMSTHSQD_JMDCBCK.
        /// </summary>
        public static bool JMSPHDD_JMDCBCK//加盟商配货-加盟店查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "011");
            }
        }
        public static bool JMSPHDD_BCDD //加盟商配货-保存订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0604", "081");
            }

        }
        /// <summary>
        /// Module "0605" uses exactly the same action codes as "0604".
        /// </summary>
        public static bool JMSTHSQD_DY//加盟店退货-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "005");
            }
        }
        public static bool JMSTHSQD_LR//加盟店退货-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "006");
            }
        }
        public static bool JMSTHSQD_XGDJ//加盟店退货-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "009");
            }
        }
        public static bool JMSTHSQD_XGZK//加盟店退货-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "010");
            }
        }
        public static bool JMSTHSQD_JMDCBCK//加盟店退货-加盟店查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "011");
            }
        }
        public static bool JMSTHSQD_BCDD //加盟店退货-保存订单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0605", "081");
            }

        }
        /// <summary>
        /// Module "0606" carries "005" through "010", "067", "011" in JP_DC and "137" in JMSPHD_JH.
        /// </summary>
        public static bool JMSPHD_DY//加盟商配货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "005");
            }
        }
        public static bool JMSPHD_LR//加盟商配货单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "006");
            }
        }
        public static bool JMSPHD_GZ //加盟商配货单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "007");
            }
        }
        public static bool JMSPHD_KMXQ //加盟商配货单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "008");
            }
        }
        public static bool JMSPHD_XGDJ //加盟商配货单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "009");
            }
        }
        public static bool JMSPHD_XGZK//加盟商配货单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "010");
            }
        }
        public static bool JMSPHD_CWCG//加盟商配货单-材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "067");
            }
        }
        /// <summary>
        /// Reads ("0606","011"), the same module as the JMSPHD_ getters around it. No other getter
        /// passes this pair.
        /// </summary>
        public static bool JP_DC
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "011");
            }
        }

        /// <summary>
        /// Module "0607" uses the action set of "0606", with its "011" check read by JMSTHD_JMDCBCK
        /// below.
        /// </summary>
        public static bool JMSTHD_DY//加盟店退货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "005");
            }
        }
        public static bool JMSTHD_LR//加盟店退货单-退货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "006");
            }
        }
        public static bool JMSTHD_GZ //加盟店退货单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "007");
            }
        }
        public static bool JMSTHD_KMXQ //加盟店退货单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "008");
            }
        }
        public static bool JMSTHD_XGDJ//加盟店退货单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "009");
            }
        }
        public static bool JMSTHD_XGZK//加盟店退货单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "010");
            }
        }
        public static bool JMSTHD_CWCG//加盟店退货单-材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "067");
            }
        }
        public static bool JMSTHD_JMDCBCK//加盟店退货单-加盟店查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "011");
            }
        }
        /// <summary>
        /// Module "0608" is read with "005", "011", "021", "025", "057", "079", "137", "161" and
        /// "162".
        /// </summary>
        public static bool PHYS_DY//配货验收-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "005");
            }
        }
        /// <summary>
        /// Action "021" is also read with "0901" and "0902", by YWCG_FZCG and JYLC_FZCG.
        /// </summary>
        public static bool PHYS_FZCG//配货验收-复制采购批发单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "021");

            }
        }
        /// <summary>
        /// Action "025" is shared with JYLC_HC, which uses module "0902".
        /// </summary>
        public static bool PHYS_HC//配货验收-核查
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "025");
            }
        }
        public static bool PHYS_YS//配货验收-验收
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "057");
            }
        }
        /// <summary>
        /// Action "079" is likewise shared with JYLC_HCTRDJ on "0902".
        /// </summary>
        public static bool PHYS_HCTRDJ//配货验收-核查调入登记
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "079");

            }
        }
        /// <summary>
        /// Actions "161" and "162" appear only with module "0608".
        /// </summary>
        public static bool PHYS_CETZDCBCK//配货验收-查看查验通知单成本\进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "161");
            }
        }
        public static bool PHYS_JMPHNSDCBCK//配货验收-查看加盟配货验收单成本\进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "162");
            }
        }

        /// <summary>
        /// Module "0699" has two checks: "005" here and "168" below.
        /// </summary>
        public static bool SDPHSQ_DY//申得配货申请-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0699", "005");
            }
        }
        public static bool SDPHSQ_SCPHDD//申得配货申请-生成配货单据
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0699", "168");
            }
        }

        /// <summary>
        /// Module "060902" has print and cost checks.
        /// </summary>
        public static bool JMSPHFX_DY//加盟商配货分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060902", "005");
            }
        }
        public static bool JMSPHFX_CBCK//加盟商配货分析-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060902", "011");
            }
        }

        /// <summary>
        /// Module "060901" has print and cost checks. It is declared after "060902" but is a
        /// separate module.
        /// </summary>
        public static bool NBPHTJ_DY//内部配货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060901", "005");
            }
        }
        public static bool NBPHTJ_CBCK//内部配货统计-查看进价、成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060901", "011");
            }
        }

        /// <summary>
        /// Module "0701" carries "005" through "008" and "067". SKD_YSZK near the end adds "129".
        /// </summary>
        public static bool SKD_DY //收款单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0701", "005");
            }
        }
        public static bool SKD_LR //收款单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0701", "006");
            }
        }
        public static bool SKD_GZ //收款单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0701", "007");
            }
        }
        public static bool SKD_KMXQ //收款单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0701", "008");
            }
        }
        public static bool SKD_CWCG //收款单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0701", "067");
            }
        }
        /// <summary>
        /// Module "0702" mirrors "0701", with "132" in FKD_YFZK instead of "129".
        /// </summary>
        public static bool FKD_DY //付款单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0702", "005");
            }
        }
        public static bool FKD_LR //付款单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0702", "006");
            }
        }
        public static bool FKD_GZ //付款单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0702", "007");
            }
        }
        public static bool FKD_KMXQ //付款单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0702", "008");
            }
        }
        public static bool FKD_CWCG //付款单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0702", "067");
            }
        }

        /// <summary>
        /// Module "0710" uses the same five actions as "0701".
        /// </summary>
        public static bool WLHX_DY //往来核销-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0710", "005");
            }
        }
        public static bool WLHX_LR //往来核销-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0710", "006");
            }
        }
        public static bool WLHX_GZ //往来核销-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0710", "007");
            }
        }
        public static bool WLHX_KMXQ //往来核销-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0710", "008");
            }
        }
        public static bool WLHX_CWCG //往来核销-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0710", "067");
            }
        }
        /// <summary>
        /// Module "0703" uses the same five actions.
        /// </summary>
        public static bool YSKZJ_DY //应收款增加-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0703", "005");
            }
        }
        public static bool YSKZJ_LR //应收款增加-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0703", "006");
            }
        }
        /// <summary>
        /// Reads action "007", the code the other _GZ getters pass. YSKZJ_KMXQ below reads "008".
        /// </summary>
        public static bool YSKZJ_GZ //应收款增加-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0703", "007");
            }
        }
        public static bool YSKZJ_KMXQ //应收款增加-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0703", "008");
            }
        }
        public static bool YSKZJ_CWCG //应收款增加-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0703", "067");
            }
        }
        /// <summary>
        /// Module "0704" uses the same five actions as "0703".
        /// </summary>
        public static bool YSKJS_DY //应收款减少-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0704", "005");
            }
        }
        public static bool YSKJS_LR //应收款减少-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0704", "006");
            }
        }
        public static bool YSKJS_GZ //应收款减少-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0704", "007");
            }
        }
        public static bool YSKJS_KMXQ //应收款减少-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0704", "008");
            }
        }
        public static bool YSKJS_CWCG //应收款减少-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0704", "067");
            }
        }
        /// <summary>
        /// Module "0705" uses the same five actions.
        /// </summary>
        public static bool YFKZJ_DY //应付款增加-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0705", "005");
            }
        }
        public static bool YFKZJ_LR //应付款增加-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0705", "006");
            }
        }
        public static bool YFKZJ_GZ //应付款增加-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0705", "007");
            }
        }
        public static bool YFKZJ_KMXQ //应付款增加-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0705", "008");
            }
        }
        public static bool YFKZJ_CWCG //应付款增加-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0705", "067");
            }
        }
        /// <summary>
        /// Module "0706" uses the same five actions.
        /// </summary>
        public static bool YFKJS_DY //应付款减少-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0706", "005");
            }
        }
        public static bool YFKJS_LR //应付款减少-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0706", "006");
            }
        }
        public static bool YFKJS_GZ //应付款减少-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0706", "007");
            }
        }
        public static bool YFKJS_KMXQ //应付款减少-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0706", "008");
            }
        }
        public static bool YFKJS_CWCG //应付款减少-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0706", "067");

            }
        }
        /// <summary>
        /// Module "0707" is read only with "013".
        /// </summary>
        public static bool DXJSDZ_BC //短信接收代棕-保存
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0707", "013");
            }
        }
        /// <summary>
        /// Modules "070801" to "070807" each have a print check. Only "070805" also has an "011"
        /// check.
        /// </summary>
        public static bool YSKCX_DY //应收款查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070801", "005");
            }
        }
        public static bool YFKCX_DY //应付款查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070802", "005");
            }
        }
        public static bool WLFX_DY //往来分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070803", "005");
            }
        }
        public static bool ZLFX_DY //租赁分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070804", "005");
            }
        }
        public static bool ADJSCX_DY //按对结算查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070805", "005");
            }
        }
        /// <summary>
        /// This pairs "011" with "070805".
        /// </summary>
        public static bool ADJSCX_CBCK //按对结算查询-查看
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070805", "011");
            }
        }
        public static bool DXDZ_DY //代销对账-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070806", "005");
            }
        }
        public static bool CQYSK_DY //长期应收款-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070807", "005");
            }
        }
        /// <summary>
        /// Module "0801" is read with "005", "006", "007" and "067", without "008".
        /// </summary>
        public static bool HJPZ_DY //会计凭证-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0801", "005");
            }
        }
        public static bool HJPZ_LR //会计凭证-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0801", "006");
            }
        }
        public static bool HJPZ_GZ //会计凭证-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0801", "007");
            }
        }
        public static bool HJPZ_CWCG //会计凭证-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0801", "067");
            }
        }
        /// <summary>
        /// Module "0802" carries "005" through "008" plus "067".
        /// </summary>
        public static bool XJFYD_DY //现金费用单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0802", "005");
            }
        }
        public static bool XJFYD_LR //现金费用单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0802", "006");
            }
        }
        public static bool XJFYD_GZ //现金费用单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0802", "007");
            }
        }
        public static bool XJFYD_KMXQ //现金费用单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0802", "008");
            }
        }
        public static bool XJFYD_CWCG //现金费用单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0802", "067");
            }
        }
        /// <summary>
        /// Module "0803" uses the same five actions as "0802".
        /// </summary>
        public static bool YBFYD_DY //银帐费用单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0803", "005");
            }
        }
        public static bool YBFYD_LR //银帐费用单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0803", "006");
            }
        }
        public static bool YBFYD_GZ //银帐单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0803", "007");
            }
        }
        public static bool YBFYD_KMXQ //银帐单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0803", "008");
            }
        }
        public static bool YBFYD_CWCG //银帐单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0803", "067");
            }
        }
        /// <summary>
        /// Module "0804" uses the same five actions.
        /// </summary>
        public static bool QTSRD_DY //其它收入单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0804", "005");
            }
        }
        public static bool QTSRD_LR//其它收入单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0804", "006");
            }
        }
        /// <summary>
        /// Reads ("0804","007"), so it sits with the QTSRD_ checks on "0804" whatever its trailing
        /// note says.
        /// </summary>
        public static bool QTSRD_GZ //银帐单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0804", "007");
            }
        }
        public static bool QTSRD_KMXQ //其它收入单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0804", "008");
            }
        }
        public static bool QTSRD_CWCG //其它收入单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0804", "067");
            }
        }
        /// <summary>
        /// Module "0805" uses the same five actions.
        /// </summary>
        public static bool NBZKD_DY //内部转款单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0805", "005");
            }
        }
        public static bool NBZKD_LR //内部转款单-查询历史单打印l
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0805", "006");
            }
        }
        public static bool NBZKD_GZ //内部转款单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0805", "007");
            }
        }
        public static bool NBZKD_KMXQ //内部转款单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0805", "008");
            }
        }
        public static bool NBZKD_CWCG//内部转款单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0805", "067");
            }
        }
        /// <summary>
        /// Modules "0806", "080701" to "080703" and "0808" to "0811" each have exactly one print
        /// check.
        /// </summary>
        public static bool XJYXCX_DY //现金银行查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0806", "005");
            }
        }
        /// <summary>
        /// Module "080701" is read only with "005".
        /// </summary>
        public static bool FYZC_DY //费用支出
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("080701", "005");
            }
        }
        public static bool JGFYTJ_DY //价格费用统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("080702", "005");
            }
        }
        public static bool BMFYTJ_DY //部门费用统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("080703", "005");
            }
        }
        public static bool QTSRCX_DY //其它收入查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0808", "005");
            }
        }
        public static bool ZYCLBB_DY //资源处理报表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0809", "005");
            }
        }
        public static bool SYB_DY //损溢表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0810", "005");
            }
        }
        public static bool ZCFZB_DY //资产负债表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0811", "005");
            }
        }
        /// <summary>
        /// Module "0901" is read with "005", "016", "021", "038", "056", "145" and "078".
        /// </summary>
        public static bool YWCG_DY //业务出入库-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "005");
            }
        }
        public static bool YWCG_DJZH //业务出入库-登记账户
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "016");
            }
        }
        public static bool YWCG_FZCG//业务出入库-复制采购批发货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "021");

            }
        }
        public static bool YWCG_SCCG//业务出入库-生成采购单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "038");

            }
        }
        public static bool YWCG_XGTRCG //业务出入库-修改调入采购
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "056");
            }
        }
        /// <summary>
        /// Action "145" is also paired with module "13" in QJQX_HYKBZCJPLR. The two properties
        /// check different pairs.
        /// </summary>
        public static bool YWCG_CKTRCG //业务出入库-查看调入采购
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "145");
            }
        }
        /// <summary>
        /// This reads module "0901", the module of the YWCG_ getters around it.
        /// </summary>
        public static bool YGCC //员工出差
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0901", "078");
            }
        }
        /// <summary>
        /// Module "0902" is read with "005", "021", "025", "050", "079", "080", "088" and "089".
        /// </summary>
        public static bool JYLC_DY //进验流程-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "005");
            }
        }
        public static bool JYLC_FZCG //进验流程-复制批发采购
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "021");
            }
        }
        public static bool JYLC_HC //进验流程-核查
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "025");
            }
        }
        public static bool JYLC_XGFJSM//进验流程-修改验收数量
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "050");
            }
        }

        public static bool JYLC_HCTRDJ//进验流程-核查调入登记
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "079");
            }
        }
        public static bool JYLC_XGTRDJFJSM//进验流程-修改调入登记附件说明
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "080");

            }
        }
        public static bool JYLC_XGZY//进验流程-修改摘要
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "088");
            }
        }
        public static bool JYLC_XGTRDJZY//进验流程-修改调入登记摘要
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0902", "089");
            }
        }
        /// <summary>
        /// Module "0903" has a "000" check here plus "005", "020", "042", "102" and "103".
        /// </summary>
        public static bool DJSH //登记审核模块
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0903", "000");
            }
        }
        public static bool DJSH_DY//登记审核-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0903", "005");
            }
        }
        /// <summary>
        /// Action "020" appears only here and in LSJHDCX_FSH on "041203".
        /// </summary>
        public static bool DJSH_FSH//登记审核-反审核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0903", "020");
            }
        }
        public static bool DJSH_SH//登记审核-审核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0903", "042");
            }
        }
        /// <summary>
        /// Action "102" is shared with SHCX_SHLS on "0904". Action "103" is shared with SHCX_YSDJ,
        /// CGMXFX_YSDJ and XSMSFX_YSDJ.
        /// </summary>
        public static bool DJSH_SHLS//登记审核-带审核历史
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0903", "102");
            }
        }
        public static bool DJSH_YSDJ//登记审核-以收代缴
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0903", "103");
            }
        }
        /// <summary>
        /// Module "0904" has no "000" check. Its three getters read "102", "103" and "005".
        /// </summary>
        public static bool SHCX_SHLS//审核查询-带审核历史
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0904", "102");
            }
        }
        public static bool SHCX_YSDJ//审核查询-以收代缴
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0904", "103");
            }
        }
        public static bool SHCX_DY//审核查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0904", "005");
            }
        }
        /// <summary>
        /// Module "0905" is read with "005", "019", "035", "071", "072" and "098".
        /// </summary>
        public static bool DDCX_DY//带单查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0905", "005");
            }
        }
        public static bool DDCX_DDZH //带单查询-单据追回
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0905", "019");
            }
        }
        public static bool DDCX_QZWC //带单查询-强制完成
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0905", "035");
            }
        }
        public static bool DDCX_XGTRDD//带单查询-修改调入采购
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0905", "071");
            }
        }
        public static bool DDCX_SCTRDD//带单查询-删除调入采购
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0905", "072");
            }
        }
        public static bool DDCX_DDFZ //带单查询-单据分组
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0905", "098");
            }
        }

        /// <summary>
        /// Module "0906" has a print check and two getters on "011".
        /// </summary>
        public static bool SPDHTJ_DY//商品到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0906", "005");
            }
        }
        public static bool SPDHTJ_CBCK //商品到货统计-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0906", "011");
            }
        }
        /// <summary>
        /// Passes the same pair, ("0906","011"), as SPDHTJ_CBCK, so the two properties always read
        /// the same value for a given user.
        /// </summary>
        public static bool SPDHTJ_JMDCBCK//商品到货统计-加盟店查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0906", "011");
            }
        }

        /// <summary>
        /// Module "0907" repeats the "0906" layout.
        /// </summary>
        public static bool DWDHTJ_DY//单位到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0907", "005");
            }
        }
        public static bool DWDHTJ_CBCK //单位到货统计-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0907", "011");
            }
        }
        /// <summary>
        /// Same pair as DWDHTJ_CBCK, ("0907","011"), so both always agree.
        /// </summary>
        public static bool DWDHTJ_JMDCBCK//单位到货统计-加盟店查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0907", "011");
            }
        }

        /// <summary>
        /// Module "020701" has a "000" check with "011" and "005" below.
        /// </summary>
        public static bool SPCGDHTJ
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("020701", "000");
            }
        }
        public static bool SPCGDHTJ_CBCK
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("020701", "011");
            }
        }

        public static bool SPCGDHTJ_DY//商品采购到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("020701", "005");
            }
        }

        /// <summary>
        /// Module "021103" is read with "011", "005" and "103".
        /// </summary>
        public static bool CGMXFX_CBCK//采购到货明细分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021103", "011");
            }
        }

        public static bool CGMXFX_DY//采购到货明细分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021103", "005");
            }
        }

        public static bool CGMXFX_YSDJ//采购到货明细分析-以收代缴
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021103", "103");
            }
        }

        /// <summary>
        /// Module "030901" has "000" here and "005" below.
        /// </summary>
        public static bool SPXSDHTJ
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030901", "000");
            }
        }

        public static bool SPXSDHTJ_DY//商品销售到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030901", "005");
            }
        }

        /// <summary>
        /// Module "061001" follows the same "000"-plus-"005" pair.
        /// </summary>
        public static bool JMSSPDHTJ
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061001", "000");
            }
        }

        public static bool JMSSPDHTJ_DY//加盟商商品到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061001", "005");
            }
        }

        /// <summary>
        /// Module "061002" adds "011" to the "000"/"005" pair.
        /// </summary>
        public static bool NBSPSQTJ//内部商品申请统计
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061002", "000");
            }
        }

        public static bool NBSPSQTJ_DY//内部商品申请统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061002", "005");
            }
        }

        public static bool NBSPSQTJ_CBCK//内部商品申请统计-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061002", "011");
            }
        }


        //档案自动提交

        public static bool CGRKD_DJZX_DY//采购入库单自助登记-打印
        {
            // The _DJZX_ getters use modules "090801" to "090819", one per document type. These
            // are separate from each document's own module, so ("090801","005") and ("0202","005")
            // are checked independently.
            get
            {
                return AppUtils.UserInfo.CheckLimit("090801", "005");
            }
        }

        /// <summary>
        /// Only some _DJZX_ modules have an "011" check. "090803" to "090806", "090809" and
        /// "090818" are read for "005" alone.
        /// </summary>
        public static bool CGRKD_DJZX_CBCK//采购入库单自助登记-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090801", "011");
            }
        }

        public static bool CGTHD_DJZX_DY//采购退货单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090802", "005");
            }
        }

        public static bool CGTHD_DJZX_CBCK//采购退货单自助登记-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090802", "011");
            }
        }

        public static bool XSCKD_DJZX_DY//销售出库单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090803", "005");
            }
        }

        public static bool XSTHD_DJZX_DY//销售退货单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090804", "005");
            }
        }

        public static bool XSHHD_DJZX_DY//销售换货单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090805", "005");
            }
        }

        public static bool LSD_DJZX_DY//零售单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090806", "005");
            }
        }

        public static bool TJDBD_DJZX_DY//调价单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090807", "005");
            }
        }

        public static bool TJDBD_DJZX_CBCK//调价单自助登记-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090807", "011");
            }
        }

        public static bool BJDBD_DJZX_DY//变价单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090808", "005");
            }
        }

        public static bool BJDBD_DJZX_CBCK//变价单自助登记-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090808", "011");
            }
        }

        public static bool MXDZD_DJZX_DY//明细调整单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090809", "005");
            }
        }

        public static bool BYD_DJZX_DY//标优单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090810", "005");
            }
        }

        public static bool BSD_DJZX_DY//报损单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090811", "005");
            }
        }

        /// <summary>
        /// Declared apart from BYD_DJZX_DY, but reads the same module "090810".
        /// </summary>
        public static bool BYD_DJZX_CBCK//标优单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090810", "011");
            }
        }

        public static bool BSD_DJZX_CBCK//报损单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090811", "011");
            }
        }

        /// <summary>
        /// Module "090813" has its "011" check here and its "005" check in HZD_DJZX_DY further
        /// down.
        /// </summary>
        public static bool HZD_DJZX_CBCK//还赠单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090813", "011");
            }
        }

        public static bool ZSD_DJZX_CBCK//赠送单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090814", "011");
            }
        }

        /// <summary>
        /// Module "090812" uses the same pair of actions as the other _DJZX_ modules with cost
        /// checks.
        /// </summary>
        public static bool CXZZD_DJZX_DY//促销赠送单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090812", "005");
            }
        }

        public static bool CXZZD_DJZX_CBCK//促销赠送单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090812", "011");
            }
        }

        public static bool HZD_DJZX_DY//还赠单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090813", "005");
            }
        }

        public static bool ZSD_DJZX_DY//赠送单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090814", "005");
            }
        }

        public static bool CBDZD_DJZX_DY//成本调整单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090815", "005");
            }
        }

        public static bool CBDZD_DJZX_CBCK//成本调整单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090815", "011");
            }
        }

        public static bool TJPHD_DJZX_DY//添加配货单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090816", "005");
            }
        }

        public static bool TJPHD_DJZX_CBCK//添加配货单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090816", "011");
            }
        }

        public static bool BJPHD_DJZX_DY//变价配货单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090817", "005");
            }
        }

        public static bool BJPHD_DJZX_CBCK//变价配货单自助登记-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090817", "011");
            }
        }

        /// <summary>
        /// Module "090818" has only a print check.
        /// </summary>
        public static bool JMSPHD_DJZX_DY//配货单自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090818", "005");
            }
        }

        public static bool JMSTHD_DJZX_DY//加盟店退货自助登记-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090819", "005");
            }
        }

        /// <summary>
        /// Reads ("090819","011"), whatever its trailing note names. It is the cost counterpart of
        /// JMSTHD_DJZX_DY.
        /// </summary>
        public static bool JMSTHD_DJZX_JMDCBCK//采购退货自助登记-加盟店查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("090819", "011");
            }
        }


        //会员模块
        public static bool VIPKLXSZ_XZ //VIP客户类型设置-新增
        {
            // Module "1001" is read with "001", "003", "004", "005", "034" and "045". The VIPZKGL_
            // getters read "034" and "045" too, but on "1002".
            get
            {
                return AppUtils.UserInfo.CheckLimit("1001", "001");
            }
        }
        public static bool VIPKLXSZ_XG //VIP客户类型设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1001", "003");
            }
        }
        public static bool VIPKLXSZ_SC //VIP客户类型设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1001", "004");
            }
        }
        public static bool VIPKLXSZ_DY //VIP客户类型设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1001", "005");
            }
        }
        public static bool VIPKLXSZ_QY //VIP客户类型设置-启用
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1001", "034");
            }
        }
        public static bool VIPKLXSZ_TY //VIP客户类型设置-停用
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1001", "045");
            }
        }
        /// <summary>
        /// Module "1002" has no "001" check. It reads "003", "004", "005", "017", "033", "034" and
        /// "045".
        /// </summary>
        public static bool VIPZKGL_XG //VIP折扣管理-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "003");
            }
        }
        public static bool VIPZKGL_SC //VIP折扣管理-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "004");
            }
        }
        public static bool VIPZKGL_DY //VIP折扣管理-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "005");
            }
        }
        public static bool VIPZKGL_DYZK //VIP折扣管理-打印折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "017");
            }
        }
        public static bool VIPZKGL_PLZK//VIP折扣管理-批量折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "033");
            }
        }
        public static bool VIPZKGL_QY //VIP折扣管理-启用
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "034");
            }
        }
        public static bool VIPZKGL_TY //VIP折扣管理-停用
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1002", "045");
            }
        }
        /// <summary>
        /// Modules "1003", "1005" and "1006" are read with the menu-level "000". "1005" also gets
        /// "087" in VIPCZ_YXFSCZ.
        /// </summary>
        public static bool VIPFKGL_FK //VIP反扣【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1003", "000");
            }
        }
        public static bool VIPFKGL_CZ //VIP充值【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1005", "000");
            }
        }
        public static bool VIPJFCL_CZ //VIP积分处理【菜单】
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1006", "000");
            }
        }
        /// <summary>
        /// Module "1004" is shared by the VIPFKGL_ and VIPKGL_ getters. Only the action code tells
        /// them apart, for example "003" for VIPKGL_XG and "091" for VIPFKGL_XGVIPMM.
        /// </summary>
        public static bool VIPFKGL_DY //VIP反扣列表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "005");
            }
        }
        public static bool VIPFKGL_GS //VIP反扣列表-挂失
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "023");
            }
        }
        public static bool VIPFKGL_VIPKDR //VIP反扣-会员卡导出
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "146");
            }
        }
        /// <summary>
        /// Reads ("1004","006"). In other modules "006" sits in the document run, but here it is
        /// simply one more pair on "1004".
        /// </summary>
        public static bool VIPFKGL_XRICK //VIP反扣-写入IC卡
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "006");
            }
        }
        /// <summary>
        /// Action "026" is also read by LSJHDCX_HF, with module "041203".
        /// </summary>
        public static bool VIPFKGL_HF //VIP反扣-恢复
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "026");
            }
        }
        public static bool VIPFKGL_XGVIPMM //VIP反扣-修改VIP密码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "091");
            }
        }
        /// <summary>
        /// Declared under a different prefix from VIPFKGL_, but reads the same module "1004".
        /// </summary>
        public static bool VIPKGL_SC //VIP反扣卡管理-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "004");
            }
        }
        public static bool VIPKGL_XG //VIP反扣卡管理-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "003");
            }
        }
        /// <summary>
        /// Action "045" on "1004" is separate from the "045" pairs on "1001" and "1002".
        /// </summary>
        public static bool VIPKGL_TY //VIP反扣卡管理-停用
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "045");
            }
        }
        public static bool VIPKGL_ZF //VIP反扣卡管理-作废
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "105");
            }
        }
        public static bool VIPFKGL_QY //VIP反扣-启用
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "152");
            }
        }
        public static bool VIPFKGL_VIPDR //VIP反扣-批量导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "153");
            }
        }

        /// <summary>
        /// Action "167" appears only here.
        /// </summary>
        public static bool VIPFLGL_Excel //VIP反扣-一键发展会员
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "167");
            }
        }

        /// <summary>
        /// Same module as the menu check VIPFKGL_CZ, with action "087" instead of "000".
        /// </summary>
        public static bool VIPCZ_YXFSCZ //VIP充值-营销方式充值
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1005", "087");
            }
        }
        /// <summary>
        /// Modules "100701" to "100706" each have a single print check.
        /// </summary>
        public static bool VIPJFCLCX_DY//VIP积分处理查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100701", "005");
            }
        }
        public static bool VIPJFXGCX_DY//VIP积分修改查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100702", "005");
            }
        }
        public static bool VIPKHXFTJ_DY//VIP客户消费统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100703", "005");
            }
        }
        public static bool VIPKHSPXFTJ_DY //VIP客户商品消费统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100704", "005");
            }
        }
        public static bool VIPHYSRCX_DY //VIP会员赊入查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100705", "005");
            }
        }
        public static bool VIPCZCX_DY //VIP充值查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100706", "005");
            }
        }
        /// <summary>
        /// Module "100801" is read with "003", "005", "011" and "047".
        /// </summary>
        public static bool SPJGGL_XG //商品价格管理-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100801", "003");
            }
        }
        public static bool SPJGGL_DY//商品价格管理-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100801", "005");
            }
        }
        public static bool SPJGGL_CBCK //商品价格管理-成本查看
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100801", "011");
            }
        }
        public static bool SPJGGL_WJSC //商品价格管理-文件生成
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100801", "047");
            }
        }
        /// <summary>
        /// Module "100802" carries "001", "003", "004", "005" and "011".
        /// </summary>
        public static bool JGZKGZ_XZ //价格折扣规则-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100802", "001");
            }
        }
        public static bool JGZKGZ_XG //价格折扣规则-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100802", "003");
            }
        }
        public static bool JGZKGZ_SC //价格折扣规则-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100802", "004");
            }
        }
        public static bool JGZKGZ_DY //价格折扣规则-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100802", "005");
            }
        }
        public static bool JGZKGZ_CBCK//价格折扣规则-成本查看
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100802", "011");
            }
        }
        /// <summary>
        /// Module "100803" has print and cost checks.
        /// </summary>
        public static bool WJXXCX_DY//文件信息查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100803", "005");
            }
        }
        public static bool WJXXCX_CBCK//文件信息查询-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("100803", "011");
            }
        }
        /// <summary>
        /// Module "110201" is read with "048", "049", "055", "100" and "101", and with none of the
        /// "001" to "005" codes.
        /// </summary>
        public static bool DJGSPZ_XS //多价格参数配置-显示
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110201", "048");
            }
        }
        public static bool DJGSPZ_XGDJBHQZ //多价格参数配置-修改档案保护区值
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110201", "049");
            }
        }
        public static bool DJGSPZ_XGLM //多价格参数配置-修改连码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110201", "055");
            }
        }
        public static bool DJGSPZ_XZZDYL //多价格参数配置-修改最低预重
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110201", "100");
            }
        }
        public static bool DJGSPZ_JYSXXX //多价格参数配置-检验上下限
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110201", "101");
            }
        }
        //媒体管理
        public static bool ZTGL_YJ //主题管理-预见
        {
            // Modules "110601", "110602" and "110603" are each read only with "000".
            get
            {
                return AppUtils.UserInfo.CheckLimit("110601", "000");
            }
        }
        public static bool ZTGL_NJ //主题管理-内见
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110602", "000");
            }
        }
        public static bool ZTGL_XTCJ //主题管理-下载补充
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("110603", "000");
            }
        }

        /// <summary>
        /// Module "1105" is read with "012", "037", "041", "148", "149" and "150".
        /// </summary>
        public static bool QXGL_BDAQYC //权限管理-本地安全域成
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1105", "012");
            }
        }
        public static bool QXGL_QXAQYC //权限管理-权限安全域成
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1105", "037");
            }
        }
        public static bool QXGL_SZQX //权限管理-设置权限
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1105", "041");
            }
        }
        /// <summary>
        /// Actions "148" to "150" appear only with "1105".
        /// </summary>
        public static bool QXGL_SZIP //权限管理-设置IP
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1105", "148");
            }
        }
        public static bool QXGL_QCIP //权限管理-清除IP
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1105", "149");
            }
        }
        public static bool QXGL_XZDL //权限管理-限制登录
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1105", "150");
            }
        }


        /// <summary>
        /// Module "1110" is read with "004", "005" and "086".
        /// </summary>
        public static bool CZRZGL_SC //操作日志管理-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1110", "004");
            }
        }
        public static bool CZRZGL_DY //操作日志管理-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1110", "005");
            }
        }
        public static bool CZRZGL_QL //操作日志管理-按日期清理日志
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1110", "086");

            }
        }

        //单条码设置
        public static bool DTMSZ_BC //单条码设置-保存
        {
            // Module "1112" is read only here, with "013".
            get
            {
                return AppUtils.UserInfo.CheckLimit("1112", "013");
            }
        }

        //全局权限
        public static bool QJQX_CKTRGZDJ //全局权限-仓库调入跟踪登记
        {
            // Module "13" is the only two-digit code in the class. Its getters share it and differ
            // only in action code, from "015" up to "156".
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "015");
            }
        }
        public static bool QJQX_WLDWJECK //全局权限-往来单位金额查看
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "022");
            }
        }
        public static bool QJQX_DJTMDYQX //全局权限-登记条码打印权限
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "065");
            }
        }
        public static bool QJQX_DJZCKWLXSZKB //全局权限-登记主仓库往来销售折扣表
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "077");
            }
        }
        public static bool QJQX_SPKCXQDCBCK //全局权限-商品库存详情导出时加入成本查看
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "083");
            }
        }
        public static bool QJQX_POSLSDJGXG //全局权限-POS零售登记改价修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "084");
            }
        }
        /// <summary>
        /// Shares action "085" with TMDZB_DJZCKVIPXX, but the module differs ("13" against
        /// "010108").
        /// </summary>
        public static bool QJQX_DJZCKVIPXX //全局权限-登记主仓库VIP信息
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "085");
            }
        }
        /// <summary>
        /// The result is just CheckLimit's answer for ("13","090"). Whether true allows or blocks
        /// input depends on how callers use it.
        /// </summary>
        public static bool QJQX_CZYJPLRVIPKH //全局权限-操作员禁止录入vip卡号
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "090");
            }
        }
        public static bool QJQX_DCDEXCEL//全局权限-导出弹EXCEL文档
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "097");
            }
        }

        /// <summary>
        /// Action "154" appears only here.
        /// </summary>
        public static bool QJQX_KEYIN //全局权限-允许手工录入入库日期
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "154");
            }
        }

        public static bool QJQX_DJSJ//全局权限-独立授权
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("13", "156");
            }
        }



        //采购经营表
        public static bool CGJYB_DY //商品采购经营表-打印
        {
            // Module "021111" has a single print check.
            get
            {
                return AppUtils.UserInfo.CheckLimit("021111", "005");
            }

        }



        //经营报表
        public static bool JYBB_DY //经营报表-打印
        {
            // Module "1614" has print and cost checks.
            get
            {
                return AppUtils.UserInfo.CheckLimit("1614", "005");
            }
        }
        public static bool JYBB_CBCK //经营报表-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1614", "011");
            }
        }


        //文员摘要
        public static bool WYMCX_DY //文员摘要查询-打印
        {
            // Module "051008" has a single print check.
            get
            {
                return AppUtils.UserInfo.CheckLimit("051008", "005");

            }
        }

        //会员卡

        public static bool VIPKGL_JFZCZ//会员卡管理-积分置为0
        {
            // Reads ("1004","106"), another action on the shared VIP card module.
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "106");
            }
        }

        /// <summary>
        /// Placed far from the other "010101" getters, but it reads the same module, with action
        /// "095".
        /// </summary>
        public static bool SPXX_SPDR//商品信息-商品导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010101", "095");
            }
        }

        /// <summary>
        /// Same module as the GYS_ getters near the top, with "107".
        /// </summary>
        public static bool GYS_GYSDR//供应商-供应商导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010201", "107");
            }
        }

        /// <summary>
        /// Same module as the KH_ getters, with "108".
        /// </summary>
        public static bool KH_KHDR//客户-客户导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010202", "108");
            }
        }

        /// <summary>
        /// Same module as the CHCK_ getters on "0104", with "109". The franchise module "011001"
        /// has no import check.
        /// </summary>
        public static bool CHCK_CKDR//仓库-仓库导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0104", "109");
            }
        }

        /// <summary>
        /// Same module "0106" as the ZY_ getters, with "110".
        /// </summary>
        public static bool ZY_ZYDR//摘要-摘要导入
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0106", "110");
            }
        }

        /// <summary>
        /// Actions "113" and "114" are read only with "04091705".
        /// </summary>
        public static bool POSPDDCX_SCPDD//POS盘点单零时查询-上传盘点单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091705", "113");
            }
        }

        public static bool POSPDDCX_PLSC//POS盘点单零时查询-批量上传
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091705", "114");
            }
        }

        /// <summary>
        /// Same module "040904" as POSJC_DY, with "112".
        /// </summary>
        public static bool POSJC_JCGZ //POS交测-交测规则管理
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040904", "112");
            }
         }

        /// <summary>
        /// These four getters complete module "040901", whose "005" check is POSDJ_DY far above.
        /// </summary>
        public static bool POSDJ_XZ//POS登记-权力
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040901", "001");
            }
        }

        public static bool POSDJ_XG//POS登记-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040901", "003");
            }
        }

        public static bool POSDJ_SC//POS登记-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040901", "004");
            }
        }

        /// <summary>
        /// Action "115" appears only here.
        /// </summary>
        public static bool POSDJ_XGMM//POS登记-修改密码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("040901", "115");
            }
        }

        /// <summary>
        /// Reads the "1107" module that QYBJ checks with "000".
        /// </summary>
        public static bool QYBJ_DY//启用报警-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "005");
            }
        }

        /// <summary>
        /// Actions "138" to "143" are each read once, all on "1107".
        /// </summary>
        public static bool QYBJ_KCSXXBJ//启用报警-库存上下限报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "138");
            }
        }

        public static bool QYBJ_YSYFSXBJ//启用报警-应收应付上下限报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "139");
            }
        }
        public static bool QYBJ_DDBJ//启用报警-到单报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "140");
            }
        }
        public static bool QYBJ_CQYSKBJ//启用报警-长期应收款报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "141");
            }
        }
        public static bool QYBJ_DMBJ//启用报警-到期报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "142");
            }
        }
        public static bool QYBJ_HYSRBJ//启用报警-会员赊损报警
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1107", "143");
            }
        }

        /// <summary>
        /// Module "0812" has a single print check.
        /// </summary>
        public static bool PZJK_DY//凭证监控-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0812", "005");
            }
        }


        /// <summary>
        /// Action "123" appears only here.
        /// </summary>
        public static bool VIPKGL_QKVIPMM//VIP卡管理-请空VIP密码
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "123");
            }
        }

        /// <summary>
        /// Module "010110" is read with "001", "003" and "004" here and "005" in PM_DY further
        /// down.
        /// </summary>
        public static bool PM_XZ //品名-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010110", "001");
            }
        }
        public static bool PM_XG //品名-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010110", "003");
            }
        }
        public static bool PM_SC //品名-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010110", "004");
            }
        }

        /// <summary>
        /// Module "0513" carries "005" through "010" and "067". "011" in QTCKD_CBCK and "137" in
        /// QTCKD_JH come later.
        /// </summary>
        public static bool QTCKD_DY //其他出库单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "005");
            }
        }
        public static bool QTCKD_LR //其他出库单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "006");
            }
        }
        public static bool QTCKD_GZ //其他出库单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "007");
            }
        }
        public static bool QTCKD_KMXQ //其他出库单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "008");
            }
        }
        public static bool QTCKD_XGDJ //其他出库单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "009");
            }
        }
        public static bool QTCKD_XGZK //其他出库单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "010");
            }
        }
        public static bool QTCKD_CWCG //其他出库单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "067");
            }
        }
        /// <summary>
        /// Module "0813" carries "005" through "008" plus "067".
        /// </summary>
        public static bool GDZCZJ_DY //固定资产增减-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0813", "005");
            }
        }
        public static bool GDZCZJ_LR //固定资产增减-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0813", "006");
            }
        }
        public static bool GDZCZJ_GZ //固定资产增减-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0813", "007");
            }
        }
        public static bool GDZCZJ_KMXQ //固定资产增减-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0813", "008");
            }
        }
        public static bool GDZCZJ_CWCG //固定资产增减-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0813", "067");
            }
        }
        /// <summary>
        /// Module "0815" uses the same five actions.
        /// </summary>
        public static bool GDZCBM_DY //固定资产变卖-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0815", "005");
            }
        }
        public static bool GDZCBM_LR //固定资产变卖-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0815", "006");
            }
        }
        public static bool GDZCBM_GZ //固定资产变卖-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0815", "007");
            }
        }
        public static bool GDZCBM_KMXQ //固定资产变卖-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0815", "008");
            }
        }
        public static bool GDZCBM_CWCG //固定资产变卖-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0815", "067");
            }
        }
        /// <summary>
        /// Module "0514" mirrors "0513" action for action.
        /// </summary>
        public static bool QTRKD_DY //其他入库单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "005");
            }
        }
        public static bool QTRKD_LR //其他入库单-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "006");
            }
        }
        public static bool QTRKD_GZ //其他入库单-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "007");
            }
        }
        public static bool QTRKD_KMXQ //其他入库单-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "008");
            }
        }
        public static bool QTRKD_XGDJ //其他入库单-修改单价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "009");
            }
        }
        public static bool QTRKD_XGZK //其他入库单-修改折扣
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "010");
            }
        }
        public static bool QTRKD_CWCG //其他入库单-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "067");
            }
        }
        /// <summary>
        /// Module "0814" uses the same five actions as "0813".
        /// </summary>
        public static bool GDZCGZ_DY //固定资产管折-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0814", "005");
            }
        }
        public static bool GDZCGZ_LR //固定资产管折-查询历史单打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0814", "006");
            }
        }
        public static bool GDZCGZ_GZ //固定资产管折-工资
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0814", "007");
            }
        }
        public static bool GDZCGZ_KMXQ //固定资产管折-科目详情
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0814", "008");
            }
        }
        public static bool GDZCGZ_CWCG //固定资产管折-存货→材料货物
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0814", "067");
            }
        }
        /// <summary>
        /// Module "0709" is read with "001", "003", "004", "005" and "042".
        /// </summary>
        public static bool THHDZ_XZ //退换货定制-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0709", "001");
            }
        }
        public static bool THHDZ_XG //退换货定制-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0709", "003");
            }
        }
        public static bool THHDZ_SC //退换货定制-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0709", "004");
            }
        }
        public static bool THHDZ_DY //退换货定制-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0709", "005");
            }
        }
        public static bool THHDZ_SH //退换货定制-审核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0709", "042");
            }
        }

        /// <summary>
        /// Module "1610" has a single print check.
        /// </summary>
        public static bool KHTHHCX_DY //客户退换货查询
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1610", "005");
            }
        }

        /// <summary>
        /// Module "020702" has "000" here plus "005" and "011" below.
        /// </summary>
        public static bool GYSCGDHTJ//供应商采购到货统计
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("020702", "000");
            }
        }
        public static bool GYSCGDHTJ_DY//供应商采购到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("020702", "005");
            }
        }
        public static bool GYSCGDHTJ_CBCK//供应商采购到货统计-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("020702", "011");
            }
        }

        /// <summary>
        /// Module "030902" has "000" and "005" only.
        /// </summary>
        public static bool KHDHTJ//客户到货统计
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030902", "000");
            }
        }
        public static bool KHDHTJ_DY//客户到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030902", "005");
            }
        }

        /// <summary>
        /// Module "061004" has "000" and "005" only.
        /// </summary>
        public static bool JMSDHTJ//加盟商到货统计
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061004", "000");
            }
        }
        public static bool JMSDHTJ_DY//加盟商到货统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061004", "005");
            }
        }

        /// <summary>
        /// Module "061003" has "000", "005" and "011".
        /// </summary>
        public static bool NBJGSQTJ//内部加工商请统计
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061003", "000");
            }
        }
        public static bool NBJGSQTJ_DY//内部加工商请统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061003", "005");
            }
        }
        public static bool NBJGSQTJ_CBCK//内部加工商请统计-查看进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("061003", "011");
            }
        }



        /// <summary>
        /// Module "1603" has print and cost checks.
        /// </summary>
        public static bool SPDXBFXBB_DY//商品单笔分析报表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1603", "005");

            }
        }

        public static bool SPDXBFXBB_CBCK//商品单笔分析报表-查看进价\成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1603", "011");

            }
        }
        /// <summary>
        /// Module "1601" has print and cost checks.
        /// </summary>
        public static bool SPJXCFX_DY//商品进销存分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1601", "005");
            }
        }
        public static bool SPJXCFX_CBCK//商品进销存分析-查看进价\成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1601", "011");
            }
        }

        /// <summary>
        /// Module "1611" has print and cost checks.
        /// </summary>
        public static bool ZPFX_DY//赠品分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1611", "005");
            }
        }
        public static bool ZPFX_CBCK//赠品分析-查看进价\成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1611", "011");
            }
        }

        /// <summary>
        /// Module "1605" has a single print check.
        /// </summary>
        public static bool XSZHFX_DY//销售综合分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1605", "005");
            }
        }

        /// <summary>
        /// Module "030621" has print and cost checks.
        /// </summary>
        public static bool XSCBFX_DY//销售成本分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030621", "005");

            }
        }

        public static bool XSCBFX_CBCK//销售成本分析-查看进价\成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030621", "011");

            }
        }

        /// <summary>
        /// The franchise type settings use eight-digit modules "01100701" to "01100704". These are
        /// distinct from the six-digit "011201" to "011205" read by the non-franchise versions
        /// below.
        /// </summary>
        public static bool FHLX_JMXZ//放货类型设置【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100701", "001");
            }
        }

        public static bool FHLX_JMXG//放货类型设置【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100701", "003");
            }
        }
        public static bool FHLX_JMSC//放货类型设置【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100701", "004");

            }
        }
        public static bool FHLX_JMDY//放货类型设置【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100701", "005");
            }
        }

        /// <summary>
        /// Module "01100702" uses the same four actions as "01100701".
        /// </summary>
        public static bool THLX_JMXZ//退货类型设置【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100702", "001");
            }
        }

        public static bool THLX_JMXG//退货类型设置【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100702", "003");

            }
        }
        public static bool THLX_JMSC//退货类型设置【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100702", "004");
            }
        }
        public static bool THLX_JMDY//退货类型设置【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100702", "005");
            }
        }

        /// <summary>
        /// Module "01100703" is separate from "011204", which CKLX_XZ reads.
        /// </summary>
        public static bool CKLX_JMXZ//出库类型设置【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100703", "001");
            }
        }

        public static bool CKLX_JMXG//出库类型设置【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100703", "003");
            }
        }
        public static bool CKLX_JMSC//出库类型设置【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100703", "004");
            }
        }
        public static bool CKLX_JMDY//出库类型设置【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100703", "005");
            }
        }

        /// <summary>
        /// Module "01100704" is separate from "011205", which RKLX_XZ reads.
        /// </summary>
        public static bool RKLX_JMXZ//入库类型设置【加盟】-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100704", "001");
            }
        }

        public static bool RKLX_JMXG//入库类型设置【加盟】-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100704", "003");

            }
        }
        public static bool RKLX_JMSC//入库类型设置【加盟】-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100704", "004");
            }
        }
        public static bool RKLX_JMDY//入库类型设置【加盟】-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("01100704", "005");
            }
        }


        /// <summary>
        /// Module "011204" is paired with the franchise "01100703", but the two are checked
        /// independently.
        /// </summary>
        public static bool CKLX_XZ//出库类型设置-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011204", "001");
            }
        }

        public static bool CKLX_XG//出库类型设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011204", "003");
            }
        }
        public static bool CKLX_SC//出库类型设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011204", "004");
            }
        }
        public static bool CKLX_DY//出库类型设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011204", "005");
            }
        }

        /// <summary>
        /// Module "011201" uses the same four actions.
        /// </summary>
        public static bool FHLX_XZ//放货类型设置-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011201", "001");
            }
        }

        public static bool FHLX_XG//放货类型设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011201", "003");
            }
        }
        public static bool FHLX_SC//放货类型设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011201", "004");
            }
        }
        public static bool FHLX_DY//放货类型设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011201", "005");
            }
        }

        /// <summary>
        /// Module "011203" uses the same four actions.
        /// </summary>
        public static bool THLX_XZ//退货类型设置-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011203", "001");
            }
        }

        public static bool THLX_XG//退货类型设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011203", "003");

            }
        }
        public static bool THLX_SC//退货类型设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011203", "004");
            }
        }
        public static bool THLX_DY//退货类型设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011203", "005");
            }
        }

        /// <summary>
        /// Module "011205" uses the same four actions.
        /// </summary>
        public static bool RKLX_XZ//入库类型设置-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011205", "001");
            }
        }

        public static bool RKLX_XG//入库类型设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011205", "003");
            }
        }
        public static bool RKLX_SC//入库类型设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011205", "004");
            }
        }
        public static bool RKLX_DY//入库类型设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011205", "005");
            }
        }

        /// <summary>
        /// Module "011202" has no franchise counterpart among the eight-digit codes.
        /// </summary>
        public static bool SHLX_XZ//收货类型设置-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011202", "001");
            }
        }

        public static bool SHLX_XG//收货类型设置-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011202", "003");
            }
        }
        public static bool SHLX_SC//收货类型设置-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011202", "004");
            }
        }
        public static bool SHLX_DY//收货类型设置-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("011202", "005");
            }
        }

        /// <summary>
        /// Module "070808" has a single print check.
        /// </summary>
        public static bool NBWLCX_DY//内部往来查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("070808", "005");
            }
        }
        /// <summary>
        /// Module "010111" is read with "001", "003", "004" and "005".
        /// </summary>
        public static bool TMFA_XZ//条码方案-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010111", "001");
            }
        }
        public static bool TMFA_XG//条码方案-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010111", "003");
            }
        }
        public static bool TMFA_SC//条码方案-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010111", "004");
            }
        }
        public static bool TMFA_DY//条码方案-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010111", "005");
            }
        }
        /// <summary>
        /// Another action, "124", on the shared VIP card module "1004".
        /// </summary>
        public static bool VIPKGL_XGJF//VIP卡管理-修改积分
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1004", "124");
            }
        }
        /// <summary>
        /// Actions "125", "126" and "127" are read on "0601", "0602" and "0603". The nine pairs are
        /// all independent.
        /// </summary>
        public static bool PHSQD_PH//配货申请单-配货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "125");
            }
        }
        public static bool PHSQD_TH//配货申请单-退货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "126");
            }
        }
        public static bool PHSQD_DP//配货申请单-店盘
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0601", "127");
            }
        }
        public static bool TJPHD_PH//添加配货单-配货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "125");
            }
        }
        public static bool TJPHD_TH//添加配货单-退货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "126");
            }
        }
        public static bool TJPHD_DP//添加配货单-店盘
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "127");
            }
        }
        public static bool BJPHD_PH//变价配货单-配货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "125");
            }
        }
        public static bool BJPHD_TH//变价配货单-退货
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "126");
            }
        }
        public static bool BJPHD_DP//变价配货单-店盘
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "127");
            }
        }
        /// <summary>
        /// Completes module "0602" with "011". It is declared far below the other TJPHD_ getters.
        /// </summary>
        public static bool TJPHD_CBCK//添加配货单-成本查看
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "011");
            }
        }

        /// <summary>
        /// Action "129" appears only here.
        /// </summary>
        public static bool SKD_YSZK//收款单-应收折扣修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0701", "129");
            }
        }

        /// <summary>
        /// Action "132" appears only here.
        /// </summary>
        public static bool FKD_YFZK//付款单-应付折扣修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0702", "132");
            }
        }

        /// <summary>
        /// Module "0816" has a single print check.
        /// </summary>
        public static bool GDZCCX_DY//固定资产查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0816", "005");
            }
        }

        /// <summary>
        /// Supplies "005" for module "010110", separated from the other PM_ getters.
        /// </summary>
        public static bool PM_DY//品名-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("010110", "005");
            }
        }
        /// <summary>
        /// Adds "011" to module "0513".
        /// </summary>
        public static bool QTCKD_CBCK//其他出库单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "011");
            }
        }

        /// <summary>
        /// Adds "011" to module "0514".
        /// </summary>
        public static bool QTRKD_CBCK//其他入库单-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "011");
            }
        }


        /// <summary>
        /// Module "041201" is read with "005", "001", "003" and "004".
        /// </summary>
        public static bool LSJHPZ_DY//零售交货凭证-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041201", "005");
            }
        }
        public static bool LSJHPZ_XZ//零售交货凭证-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041201", "001");
            }
        }
        public static bool LSJHPZ_XG//零售交货凭证-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041201", "003");
            }
        }
        public static bool LSJHPZ_SC//零售交货凭证-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041201", "004");
            }
        }


        /// <summary>
        /// Module "041202" is read with "005", "013" and "134".
        /// </summary>
        public static bool LSJHD_DY//零售交货单-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041202", "005");
            }
        }
        public static bool LSJHD_BC//零售交货单-保存
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041202", "013");
            }
        }
        public static bool LSJHD_SHBBC//零售交货单-生成本暑店交货单
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041202", "134");
            }
        }

        /// <summary>
        /// Module "041203" is read with "005", "003", "004", "042", "020", "135" and "026".
        /// </summary>
        public static bool LSJHDCX_DY//零售交货单查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "005");
            }
        }
        public static bool LSJHDCX_XG//零售交货单查询-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "003");
            }
        }
        public static bool LSJHDCX_SC//零售交货单查询-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "004");
            }
        }
        public static bool LSJHDCX_SH//零售交货单查询-审核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "042");
            }
        }
        public static bool LSJHDCX_FSH//零售交货单查询-反审核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "020");
            }
        }
        /// <summary>
        /// Action "135" appears only here.
        /// </summary>
        public static bool LSJHDCX_ZZ//零售交货单查询-转账
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "135");
            }
        }
        public static bool LSJHDCX_HF//零售交货单查询-回复
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041203", "026");
            }
        }


        /// <summary>
        /// Module "041204" has a single print check.
        /// </summary>
        public static bool LSJHWCTJ_DY//零售交货未成统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041204", "005");
            }
        }


        /// <summary>
        /// Module "041001" is read with "005" and "136".
        /// </summary>
        public static bool LSDMXFX_DY//零售单明细分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041001", "005");
            }
        }

        public static bool LSDMXFX_DYDJ//零售单明细分析-打印金额
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041001", "136");
            }
        }



        /// <summary>
        /// Module "04091701" has its print check here and its "011" check below JGCXFX_CBCK.
        /// </summary>
        public static bool CXZPFX_DY//促销赠品分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091701", "005");
            }

        }
        /// <summary>
        /// Module "04091702" has print and cost checks.
        /// </summary>
        public static bool JGCXFX_DY//价格促销分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091702", "005");
            }
        }
        public static bool JGCXFX_CBCK//价格促销分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091702", "011");
            }
        }

        public static bool CXZPFX_CBCK//促销赠品分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091701", "011");
            }
        }



        /// <summary>
        /// Module "041011" has a single print check.
        /// </summary>
        public static bool POSXCDTGZ_DY//POS行车灯塔规则-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041011", "005");
            }
        }

        /// <summary>
        /// Module "021101" has print and cost checks.
        /// </summary>
        public static bool CGDDMXFX_DY//采购订单明细分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021101", "005");
            }
        }
        public static bool CGDDMXFX_CBCK//采购订单明细分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021101", "011");
            }
        }
        /// <summary>
        /// Module "021102" has print and cost checks.
        /// </summary>
        public static bool CGDDHZFX_DY//采购订单汇总分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021102", "005");
            }
        }
        public static bool CGDDHZFX_CBCK//采购订单汇总分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021102", "011");
            }
        }

        /// <summary>
        /// Module "021112" has print and cost checks.
        /// </summary>
        public static bool CGHZFX_DY//采购汇总分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021112", "005");
            }
        }
        public static bool CGHZFX_CBCK//采购汇总分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021112", "011");
            }
        }


        /// <summary>
        /// Module "021104" is also read, with the same two actions, by GYSGHZSFX_DY and
        /// GYSGHZSFX_CBCK near the end. Each pair is therefore reached through two properties.
        /// </summary>
        public static bool GSSGHZSFX_DY//各商上供货总金额分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021104", "005");
            }
        }
        public static bool GSSGHZSFX_CBCK//各商上供货总金额分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021104", "011");
            }
        }


        /// <summary>
        /// Module "030611" has a single print check.
        /// </summary>
        public static bool SPSQLFX_DY//商品授权率分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030611", "005");
            }
        }


        /// <summary>
        /// Module "030612" has a single print check.
        /// </summary>
        public static bool KHSHQKFXB_DY//客户赊欠情况分析表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030612", "005");
            }
        }
        /// <summary>
        /// Module "030613" has print and cost checks.
        /// </summary>
        public static bool XSDDMXFX_DY//销售订单明细分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030613", "005");
            }
        }
        public static bool XSDDMXFX_CBCK//销售订单明细分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030613", "011");
            }
        }
        /// <summary>
        /// Module "030614" has print and cost checks.
        /// </summary>
        public static bool XSDDHZFX_DY//销售订单汇总分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030614", "005");
            }
        }
        public static bool XSDDHZFX_CBCK//销售订单汇总分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030614", "011");
            }
        }

        /// <summary>
        /// Modules "041003" to "041008" each have a single print check.
        /// </summary>
        public static bool SPLSZHFX_DY//商品零售综合分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041003", "005");
            }
        }

        public static bool SDSPSQLFX_DY//申得商品授权分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041004", "005");
            }
        }
        public static bool SDLSFX_DY //申得零售分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041005", "005");
            }
        }
        public static bool SDskuDXBFX_DY //申得sku单笔分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041006", "005");
            }
        }
        public static bool LSDBFX_DY//零售对比分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041007", "005");
            }
        }
        public static bool LSDHZFX_DY//零售单汇总分析-打印

        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041008", "005");
            }
        }
        /// <summary>
        /// Module "0413" has print and cost checks.
        /// </summary>
        public static bool JGBQLSTJ_DY//价格保趣零售统计-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0413", "005");
            }
        }

        public static bool JGBQLSTJ_CBCK//价格保趣零售统计-查看成本\进价
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0413", "011");
            }
        }

        /// <summary>
        /// Module "041009" has print and cost checks.
        /// </summary>
        public static bool SPLSFX_DY//商品零售分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041009", "005");
            }
        }
        public static bool SPLSFX_CBCK//商品零售分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("041009", "011");
            }
        }
        /// <summary>
        /// Module "04091706" has a single print check.
        /// </summary>
        public static bool LSSDFX_DY//零售时段分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("04091706", "005");
            }
        }

        /// <summary>
        /// Module "021105" has print and cost checks.
        /// </summary>
        public static bool GSYGSDZB_DY//各上月各上当周表-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021105", "005");
            }
        }

        public static bool GSYGSDZB_CBCK//各上月各上当周表-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021105", "011");
            }
        }

        /// <summary>
        /// Module "030618" is read with "005" and "103".
        /// </summary>
        public static bool XSMSFX_DY//销售明示分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030618", "005");

            }
        }
        public static bool XSMSFX_YSDJ//销售明示分析-以收代缴
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("030618", "103");
            }
        }
        /// <summary>
        /// Module "051009" has print and cost checks.
        /// </summary>
        public static bool KCZZLFX_DY//库存折旧率分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051009", "005");
            }
        }
        public static bool KCZZLFX_CBCK//库存折旧率分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051009", "011");
            }
        }
        /// <summary>
        /// Module "051010" has print and cost checks.
        /// </summary>
        public static bool KLFX_DY//亏率分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051010", "005");
            }
        }
        public static bool KLFX_CBCK//亏率分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051010", "011");
            }
        }
        /// <summary>
        /// Module "060903" has print and cost checks.
        /// </summary>
        public static bool PHDHZFX_DY//配货单汇总分析-打印

        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060903", "005");
            }
        }

        public static bool PHDHZFX_CBCK//配货单汇总分析-查看成本

        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060903", "011");
            }
        }
        /// <summary>
        /// Module "060904" has print and cost checks.
        /// </summary>
        public static bool PHSQDMXFX_DY//配货申请单明细分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060904", "005");
            }
        }
        /// <summary>
        /// Passes "011", the cost action code, whatever its trailing note says.
        /// </summary>
        public static bool PHSQDMXFX_CBCK//配货申请单明细分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("060904", "011");
            }
        }
        /// <summary>
        /// Passes ("021104","005"), the same pair as GSSGHZSFX_DY, so the two properties always
        /// return the same value for a given user.
        /// </summary>
        public static bool GYSGHZSFX_DY// 各商上供货总金额分析-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021104", "005");
            }
        }
        /// <summary>
        /// Same pair as GSSGHZSFX_CBCK, ("021104","011").
        /// </summary>
        public static bool GYSGHZSFX_CBCK//各商上供货总金额分析-查看成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("021104", "011");
            }
        }

        /// <summary>
        /// Module "051206" has a single print check.
        /// </summary>
        public static bool PDZBCX_DY//盘点账本查询-打印
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("051206", "005");
            }
        }


        /// <summary>
        /// Module "1401" is read with "001", "003", "004" and "144".
        /// </summary>
        public static bool FAGL_XZ//方案管理-新增
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1401", "001");
            }
        }
        public static bool FAGL_XG//方案管理-修改
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1401", "003");
            }
        }
        public static bool FAGL_SC//方案管理-删除
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1401", "004");
            }
        }

        /// <summary>
        /// Action "144" here is paired with "1401". DDD_DY passes the same action with "0302",
        /// which is a separate pair.
        /// </summary>
        public static bool FAGL_SZMRFA//方案管理-设置默认方案
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("1401", "144");
            }
        }

        /// <summary>
        /// Action "137" is read with thirteen modules: "0202", "0203", "0302", "0303", "0501",
        /// "0502", "0602", "0603", "0606", "0607", "0608", "0514" and "0513". Each is its own pair.
        /// </summary>
        public static bool CGRKD_JH//采购入库单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0202", "137");
            }
        }

        public static bool CGTHD_JH//采购退货单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0203", "137");
            }
        }

        public static bool XSCKD_JH//销售出库单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0302", "137");
            }
        }

        public static bool XSTHD_JH//销售退货单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0303", "137");
            }
        }

        public static bool TJDBD_JH//调价单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0501", "137");
            }
        }

        public static bool BJDBD_JH//变价单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0502", "137");
            }
        }

        public static bool TJPHD_JH//添加配货单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0602", "137");
            }
        }

        public static bool BJPHD_JH//变价配货单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0603", "137");
            }
        }

        public static bool JMSPHD_JH//加盟商配货单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0606", "137");
            }
        }

        public static bool JMSTHD_JH//加盟店退货单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0607", "137");
            }
        }

        /// <summary>
        /// Completes the "0608" set with "137". PHYS_CBCK below adds "011".
        /// </summary>
        public static bool PHYS_JH//配货验收-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "137");
            }

        }

        /// <summary>
        /// Adds "011" to module "0608", which otherwise carries the "161" and "162" cost-related
        /// checks above.
        /// </summary>
        public static bool PHYS_CBCK//配货验收-查看进价成本
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0608", "011");
            }
        }

        /// <summary>
        /// Adds "137" to module "0514".
        /// </summary>
        public static bool QTRKD_JH//其他入库单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0514", "137");
            }
        }

        /// <summary>
        /// Reads module "0513", the QTCKD_ module, whatever its trailing note says.
        /// </summary>
        public static bool QTCKD_JH//其他入库单-补打记核
        {
            get
            {
                return AppUtils.UserInfo.CheckLimit("0513", "137");
            }
        }

        /// <summary>
        /// The constructor does nothing. An instance holds no state, and every member is static, so
        /// all reads go through the type.
        /// </summary>
        public UserLimit()
        {
        }


    }
}
