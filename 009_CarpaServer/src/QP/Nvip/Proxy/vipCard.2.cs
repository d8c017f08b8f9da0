/*
 * Data holder on ObjectHashMapper for one VIP card. It has a long list of scalar properties
 * covering the car, the holder, balances, wash counts and where the card applies, plus two child
 * lists of ServiceLimit and RemindEvent entries. Every scalar property is a plain pass-through to
 * its private field, with no checks or conversions. Both lists are created with the object and
 * exposed only as references, so callers fill them by adding items rather than by assigning new
 * lists.
 */
namespace CarpaServer.QP.Nvip.Proxy
{
    using System.Collections.Generic;
    using System.Collections;

    using Carpa.Collections;
    using Carpa.Net;

    using CarpaServer.Common.Proxy;

    public class vipCard : ObjectHashMapper
    {
        /// <summary>
        /// Created when the card is constructed and never reassigned in this class, so Servicelimit
        /// never returns null.
        /// </summary>
        private List<ServiceLimit> servicelimit = new List<ServiceLimit>();
        /// <summary>
        /// Returns the live List typed as IList: adding or removing through this property changes
        /// the card's own entries, and there is no setter to swap the list out.
        /// </summary>
        public IList<ServiceLimit> Servicelimit
        {
            get { return servicelimit; }
        }
        /// <summary>
        /// Same pattern as servicelimit: built with the card and not reassigned here.
        /// </summary>
        private List<RemindEvent> remindevent = new List<RemindEvent>();
        public IList<RemindEvent> Remindevent
        {
            // Hands out the internal list itself, so two callers reading Remindevent see and
            // change the same entries.
            get { return remindevent; }
        }

        #region 私有属性
        /// <summary>
        /// Until assigned, string fields are null, int and decimal fields are 0, and bool fields
        /// are false; these defaults are what the getters return on a fresh card.
        /// </summary>
        private string keyword_value;
        private int vipcardid_value;
        private string platenumber_value;
        private string ratypeid_value;
        private string btypeid_value;
        /// <summary>
        /// Stored as a plain int, so values outside the three codes listed in the property comment
        /// are not rejected.
        /// </summary>
        private int cartype_value;
        private string vipcardcode_value;
        private string vipcardtypeid_value;
        /// <summary>
        /// Rates and amounts use decimal, so currency values such as 12.50 stay exact.
        /// </summary>
        private decimal discounttype_value;
        private decimal repairitemsdiscount_value;
        private decimal carwashprice_value;
        private string bname_value;
        private string pycode_value;
        private int bsex_value;
        /// <summary>
        /// Dates such as bbirthday, createdate and enddate are strings, so their format is whatever
        /// the caller supplies.
        /// </summary>
        private string bbirthday_value;
        private string btel_value;
        private string baddr_value;
        private string bpostcode_value;
        private string btrade_value;
        private string bidcard_value;
        private string etypeid_value;
        private string createdate_value;
        private string enddate_value;
        /// <summary>
        /// This flag is held as an int rather than a bool, so any integer can be stored here.
        /// </summary>
        private int deleted_value;
        private string comment_value;
        private decimal beginmoney_value;
        private decimal begincent_value;
        /// <summary>
        /// Unlike deleted and the isapplyall flags, these two switches are real bools.
        /// </summary>
        private bool iscz_value;
        private decimal qcczmoney_value;
        private decimal ljczmoney_value;
        private decimal czyemoney_value;
        private bool iswashtimes_value;
        private int canwashtimes00_value;
        private int canwashtimes_value;
        /// <summary>
        /// efullname is separate from bname; the two names are stored independently.
        /// </summary>
        private string efullname_value;
        private string action_value;
        private string jkstypeid_value;
        /// <summary>
        /// Only the int is stored. Nothing here ties it to applicablestoreid, so both fields can be
        /// set independently of what the flag says.
        /// </summary>
        private int isapplyallstype_value;
        private int isapplyallpos_value;
        private string applicablestoreid_value;
        private string applicablestypeid_value;
        /// <summary>
        /// Last private field; like the others, it backs exactly one public property whose name is
        /// the field name without the _value suffix.
        /// </summary>
        private string cardpassword_value;
        #endregion

        #region 公共属性
        /// <summary>
        /// 搜索字段
        /// </summary>
        public string keyword
        {
            get
            {
                // The getter returns the stored value unchanged, with no trimming or case change.
                return keyword_value;
            }
            set
            {
                keyword_value=value;
            }
        }

        /// <summary>
        /// VIP卡ID
        /// </summary>
        public int vipcardid
        {
            get
            {
                // An int identifier, so a card that was never given an id reports 0.
                return vipcardid_value;
            }
            set
            {
                vipcardid_value=value;
            }
        }

        /// <summary>
        /// 车牌号码
        /// </summary>
        public string platenumber
        {
            get
            {
                // Held as free text; no format is imposed on the plate number.
                return platenumber_value;
            }
            set
            {
                platenumber_value=value;
            }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public string ratypeid
        {
            get
            {
                return ratypeid_value;
            }
            set
            {
                ratypeid_value=value;
            }
        }

        /// <summary>
        /// 品牌型号
        /// </summary>
        public string btypeid
        {
            get
            {
                return btypeid_value;
            }
            set
            {
                btypeid_value=value;
            }
        }

        /// <summary>
        /// 0会员、1个人单卡、2集团子卡
        /// </summary>
        public int cartype
        {
            get
            {
                // Example: setting cartype = 2 stores 2, and reading it gives 2; setting 5 also
                // stores 5, because the setter applies no range.
                return cartype_value;
            }
            set
            {
                cartype_value=value;
            }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string vipcardcode
        {
            get
            {
                // The card number is kept as a string, so leading zeros survive.
                return vipcardcode_value;
            }
            set
            {
                vipcardcode_value=value;
            }
        }

        /// <summary>
        /// VIP类型
        /// </summary>
        public string vipcardtypeid
        {
            get
            {
                return vipcardtypeid_value;
            }
            set
            {
                vipcardtypeid_value=value;
            }
        }

        /// <summary>
        /// 折扣系数
        /// </summary>
        public decimal discounttype
        {
            get
            {
                // No bounds: 0.85 and 85 are both stored as given, so callers have to agree on the
                // scale used.
                return discounttype_value;
            }
            set
            {
                discounttype_value=value;
            }
        }

        /// <summary>
        /// 配件折扣
        /// </summary>
        public decimal repairitemsdiscount
        {
            get
            {
                // Independent of discounttype; setting one leaves the other unchanged.
                return repairitemsdiscount_value;
            }
            set
            {
                repairitemsdiscount_value=value;
            }
        }

        /// <summary>
        /// 洗车服务费
        /// </summary>
        public decimal carwashprice
        {
            get
            {
                return carwashprice_value;
            }
            set
            {
                carwashprice_value=value;
            }
        }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string bname
        {
            get
            {
                return bname_value;
            }
            set
            {
                bname_value=value;
            }
        }

        /// <summary>
        /// 拼音码
        /// </summary>
        public string pycode
        {
            get
            {
                return pycode_value;
            }
            set
            {
                pycode_value=value;
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public int bsex
        {
            get
            {
                // Held as an int code; this class does not define which number means which sex.
                return bsex_value;
            }
            set
            {
                bsex_value=value;
            }
        }

        /// <summary>
        /// 生日
        /// </summary>
        public string bbirthday
        {
            get
            {
                // Kept as text, with no parsing or validation here.
                return bbirthday_value;
            }
            set
            {
                bbirthday_value=value;
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string btel
        {
            get
            {
                return btel_value;
            }
            set
            {
                btel_value=value;
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string baddr
        {
            get
            {
                return baddr_value;
            }
            set
            {
                baddr_value=value;
            }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        public string bpostcode
        {
            get
            {
                return bpostcode_value;
            }
            set
            {
                bpostcode_value=value;
            }
        }

        /// <summary>
        /// 行业类型
        /// </summary>
        public string btrade
        {
            get
            {
                return btrade_value;
            }
            set
            {
                // Free text; no lookup against a list of trades happens here.
                btrade_value=value;
            }
        }

        /// <summary>
        /// 身份证
        /// </summary>
        public string bidcard
        {
            get
            {
                // Held as a string, so long digit runs keep every digit, including any leading
                // zero.
                return bidcard_value;
            }
            set
            {
                bidcard_value=value;
            }
        }

        /// <summary>
        /// 会员级别
        /// </summary>
        public string etypeid
        {
            get
            {
                return etypeid_value;
            }
            set
            {
                etypeid_value=value;
            }
        }

        /// <summary>
        /// 开卡日期
        /// </summary>
        public string createdate
        {
            get
            {
                // Because these dates are strings, comparing createdate and enddate as text orders
                // them correctly only if both use the same fixed-width format.
                return createdate_value;
            }
            set
            {
                createdate_value=value;
            }
        }

        /// <summary>
        /// 有效日截止
        /// </summary>
        public string enddate
        {
            get
            {
                // Nothing in this class checks that enddate falls after createdate.
                return enddate_value;
            }
            set
            {
                enddate_value=value;
            }
        }

        /// <summary>
        /// 删除标识
        /// </summary>
        public int deleted
        {
            get
            {
                // Stored as an int; the setter accepts any value, not only 0 and 1.
                return deleted_value;
            }
            set
            {
                deleted_value=value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string comment
        {
            get
            {
                return comment_value;
            }
            set
            {
                comment_value=value;
            }
        }

        /// <summary>
        /// 预存金额(元)
        /// </summary>
        public decimal beginmoney
        {
            get
            {
                // beginmoney and begincent are independent fields; setting one does not update the
                // other.
                return beginmoney_value;
            }
            set
            {
                beginmoney_value=value;
            }
        }

        /// <summary>
        /// 预存分数(元)
        /// </summary>
        public decimal begincent
        {
            get
            {
                return begincent_value;
            }
            set
            {
                begincent_value=value;
            }
        }

        /// <summary>
        /// 是否可充值充次
        /// </summary>
        public bool iscz
        {
            get
            {
                // A bool that defaults to false, so a fresh card reports false until it is set.
                return iscz_value;
            }
            set
            {
                iscz_value=value;
            }
        }

        /// <summary>
        /// 期初充值金额(元)
        /// </summary>
        public decimal qcczmoney
        {
            get
            {
                // qcczmoney, ljczmoney and czyemoney are stored separately. This class does not
                // derive the balance from the opening and cumulative amounts, so the caller has to
                // set all three.
                return qcczmoney_value;
            }
            set
            {
                qcczmoney_value=value;
            }
        }

        /// <summary>
        /// 累计充值金额(元)
        /// </summary>
        public decimal ljczmoney
        {
            get
            {
                return ljczmoney_value;
            }
            set
            {
                ljczmoney_value=value;
            }
        }

        /// <summary>
        /// 期末余额(元)
        /// </summary>
        public decimal czyemoney
        {
            get
            {
                return czyemoney_value;
            }
            set
            {
                czyemoney_value=value;
            }
        }

        /// <summary>
        /// 是否启用次数控制
        /// </summary>
        public bool iswashtimes
        {
            get
            {
                // Defaults to false; the two wash-count fields are kept whatever value this flag
                // holds.
                return iswashtimes_value;
            }
            set
            {
                iswashtimes_value=value;
            }
        }

        /// <summary>
        /// 初始
        /// </summary>
        public int canwashtimes00
        {
            get
            {
                // canwashtimes00 and canwashtimes are separate ints. Nothing here decrements the
                // remaining count or keeps it at or below the initial one.
                return canwashtimes00_value;
            }
            set
            {
                canwashtimes00_value=value;
            }
        }

        /// <summary>
        /// 洗车剩余
        /// </summary>
        public int canwashtimes
        {
            get
            {
                // Example: with canwashtimes00 = 10 and canwashtimes = 3, both values are kept as
                // set; nothing here computes the 7 washes used.
                return canwashtimes_value;
            }
            set
            {
                canwashtimes_value=value;
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string efullname
        {
            get
            {
                return efullname_value;
            }
            set
            {
                efullname_value=value;
            }
        }

        /// <summary>
        /// 保存动作
        /// </summary>
        public string action
        {
            get
            {
                // Free text; the class attaches no meaning to particular values.
                return action_value;
            }
            set
            {
                action_value=value;
            }
        }

        /// <summary>
        /// 会员商品库存方案编号(JKSTYPEID)
        /// </summary>
        public string jkstypeid
        {
            get
            {
                // A plain string id, with no check that it names an existing scheme.
                return jkstypeid_value;
            }
            set
            {
                jkstypeid_value=value;
            }
        }

        /// <summary>
        /// 标识位，全部仓库为1，1时启用applicablestoreid字段，0不启用applicablestoreid字段
        /// </summary>
        public int isapplyallstype
        {
            get
            {
                // The setter stores any int, not only 0 or 1.
                return isapplyallstype_value;
            }
            set
            {
                isapplyallstype_value=value;
            }
        }

        /// <summary>
        /// 标识位，全部收训台为1，1时启用applicablestypeid字段，0不启用applicablestypeid字段
        /// </summary>
        public int isapplyallpos
        {
            get
            {
                return isapplyallpos_value;
            }
            set
            {
                isapplyallpos_value=value;
            }
        }

        /// <summary>
        /// 会员卡适用仓库
        /// </summary>
        public string applicablestoreid
        {
            get
            {
                // Held as a single string, with no parsing here.
                return applicablestoreid_value;
            }
            set
            {
                applicablestoreid_value=value;
            }
        }

        /// <summary>
        /// 会员卡适用收款台
        /// </summary>
        public string applicablestypeid
        {
            get
            {
                // Like applicablestoreid, this is a single string stored without parsing, and
                // isapplyallpos does not gate it in this class.
                return applicablestypeid_value;
            }
            set
            {
                applicablestypeid_value=value;
            }
        }

        /// <summary>
        /// 会员卡密码
        /// </summary>
        public string cardpassword
        {
            get
            {
                // Returned exactly as stored; the class does not transform the value.
                return cardpassword_value;
            }
            set
            {
                cardpassword_value=value;
            }
        }
        #endregion

    }
}
