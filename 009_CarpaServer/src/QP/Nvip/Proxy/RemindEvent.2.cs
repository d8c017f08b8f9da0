/*
 * Data holder on ObjectHashMapper that carries three string fields for one reminder; vipCard keeps
 * a list of these.
 */
namespace CarpaServer.QP.Nvip.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    using CarpaServer.Common.Proxy;

    /// <summary>
    /// Each property reads and writes its own backing field with no check or conversion, so null or
    /// any text is kept exactly as given.
    /// </summary>
    public class RemindEvent : ObjectHashMapper
    {
        #region 私有属性
        private string remindcontent_value;
        private string reminddate_value;
        private string comment_value;
        #endregion

        #region 公共属性
        /// <summary>
        /// 提醒事项
        /// </summary>
        public string remindcontent
        {
            get
            {
                return remindcontent_value;
            }
            set
            {
                remindcontent_value=value;
            }
        }

        /// <summary>
        /// 提醒日期
        /// </summary>
        public string reminddate
        {
            get
            {
                // The date is held as text, so this class does no date parsing or range check.
                return reminddate_value;
            }
            set
            {
                reminddate_value=value;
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
        #endregion

    }
}
