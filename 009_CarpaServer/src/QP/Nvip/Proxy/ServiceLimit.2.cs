/*
 * Data holder on ObjectHashMapper that describes one service entry with its price and usage terms;
 * vipCard keeps a list of these. Every property is a plain pass-through to its private field with
 * no validation, so values come back exactly as they were set.
 */
namespace CarpaServer.QP.Nvip.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    using CarpaServer.Common.Proxy;

    public class ServiceLimit : ObjectHashMapper
    {
        #region 私有属性
        /// <summary>
        /// String fields stay null until they are assigned.
        /// </summary>
        private string typeid_value;
        private string usercode_value;
        private string fullname_value;
        /// <summary>
        /// Decimal fields start at 0, so an unset discount or vipprice reads as 0 rather than as
        /// missing.
        /// </summary>
        private decimal manhour_value;
        private decimal discount_value;
        private decimal vipprice_value;
        /// <summary>
        /// Being an int, the count cannot carry fractions; it starts at 0 until set.
        /// </summary>
        private int allowusedtimes_value;
        private string comment_value;
        #endregion

        #region 公共属性
        /// <summary>
        /// 服务ID
        /// </summary>
        public string typeid
        {
            get
            {
                // The getter returns the identifier exactly as stored, without trimming.
                return typeid_value;
            }
            set
            {
                typeid_value=value;
            }
        }

        /// <summary>
        /// 服务代码
        /// </summary>
        public string usercode
        {
            get
            {
                return usercode_value;
            }
            set
            {
                usercode_value=value;
            }
        }

        /// <summary>
        /// 服务名称
        /// </summary>
        public string fullname
        {
            get
            {
                return fullname_value;
            }
            set
            {
                fullname_value=value;
            }
        }

        /// <summary>
        /// 工时
        /// </summary>
        public decimal manhour
        {
            get
            {
                // decimal holds base-10 values such as 1.5 hours exactly, unlike double.
                return manhour_value;
            }
            set
            {
                manhour_value=value;
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount
        {
            get
            {
                // No range check is applied: a value above 1 or below 0 is stored as given.
                return discount_value;
            }
            set
            {
                discount_value=value;
            }
        }

        /// <summary>
        /// VIP价
        /// </summary>
        public decimal vipprice
        {
            get
            {
                return vipprice_value;
            }
            set
            {
                vipprice_value=value;
            }
        }

        /// <summary>
        /// 允许使用次数
        /// </summary>
        public int allowusedtimes
        {
            get
            {
                // Negative values are accepted; nothing in this class prevents them.
                return allowusedtimes_value;
            }
            set
            {
                allowusedtimes_value=value;
            }
        }

        /// <summary>
        /// 未使用原因及其他用途
        /// </summary>
        public string comment
        {
            get
            {
                // Any text, including empty or null, is stored unchanged.
                return comment_value;
            }
            set
            {
                comment_value=value;
            }
        }
        #endregion

    }
}
