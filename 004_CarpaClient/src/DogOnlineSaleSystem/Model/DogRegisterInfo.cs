/*
 * Holds one dog-tag registration record as a plain mutable data object, with no constructor,
 * methods or checks of its own. Each private field is read and written by exactly one public
 * property, so a caller fills in the record field by field and later reads it back. A new instance
 * has null in every field, and each field stays null until its property is set.
 */
namespace DogOnlineSaleSystem.Model
{
    /// <summary>
    /// 会员注册详细信息登记类
    /// </summary>
    public class DogRegisterInfo
    {
        /// <summary>
        /// The property getters and setters pass values straight through, so nothing is trimmed,
        /// validated or defaulted here; any cleaning of input must happen before a value is
        /// assigned.
        /// </summary>
        private string _DogNo;
        private string _VerificaCode;
        private string _AgentCode;
        private string _AgentName;
        private string _CompanyName;
        /// <summary>
        /// The int? type lets null mean that no value was set, kept apart from an explicit 0; the
        /// IDs are stored as given, with no range or lookup check.
        /// </summary>
        private int? _IndustryID;
        private int? _AreaID;
        private int? _CityID;
        private string _Address;
        /// <summary>
        /// The string fields accept null, empty or any text; for example, an Email value with no
        /// '@' is stored unchanged.
        /// </summary>
        private string _UserName;
        private string _PostCode;
        private string _Email;
        private string _MobileTel;
        private string _Tel;
        private string _Tel2;
        private string _Tel3;
        /// <summary>
        /// The field stores the customer source as a numeric code, not as text.
        /// </summary>
        private int? _CustResource;
        /// <summary>
        /// _IsWWW, _IsExistBranchs and _IsInternetConnected are int? rather than bool, so any
        /// integer or null can be stored; the class does not limit them to two values.
        /// </summary>
        private int? _IsWWW;
        /// <summary>
        /// No lower bound is checked, so a negative count is kept as given.
        /// </summary>
        private int? _ComputersCount;
        /// <summary>
        /// The contact position is stored as a numeric code; the lowercase name matches its
        /// property linkManPosition.
        /// </summary>
        private int? _linkManPosition;
        private int? _IsExistBranchs;
        private int? _IsInternetConnected;
        /// <summary>
        /// The property documentation describes this value as an instant-messaging account, but the
        /// code treats it as a free-form string like the other contact fields.
        /// </summary>
        private string _homeTel;

        /// <summary>
        /// 狗牌号
        /// </summary>
        public string DogNo { get { return _DogNo; } set { _DogNo = value; } }
        /// <summary>
        /// 狗牌验证条码
        /// </summary>
        public string VerificaCode { get { return _VerificaCode; } set { _VerificaCode = value; } }
        /// <summary>
        /// 狗牌业务员条码
        /// </summary>
        public string AgentCode { get { return _AgentCode; } set { _AgentCode = value; } }
        /// <summary>
        /// 业务员姓名
        /// </summary>
        public string AgentName { get { return _AgentName; } set { _AgentName = value; } }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get { return _CompanyName; } set { _CompanyName = value; } }
        /// <summary>
        /// 行业类别
        /// </summary>
        public int? IndustryID { get { return _IndustryID; } set { _IndustryID = value; } }
        /// <summary>
        /// 所在地区
        /// </summary>
        public int? AreaID { get { return _AreaID; } set { _AreaID = value; } }
        /// <summary>
        /// 所在城市
        /// </summary>
        public int? CityID { get { return _CityID; } set { _CityID = value; } }
        /// <summary>
        /// 公司地址
        /// </summary>
        public string Address { get { return _Address; } set { _Address = value; } }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostCode { get { return _PostCode; } set { _PostCode = value; } }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get { return _Email; } set { _Email = value; } }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string MobileTel { get { return _MobileTel; } set { _MobileTel = value; } }
        /// <summary>
        /// 固定电话一
        /// </summary>
        public string Tel { get { return _Tel; } set { _Tel = value; } }
        /// <summary>
        /// 固定电话二
        /// </summary>
        public string Tel2 { get { return _Tel2; } set { _Tel2 = value; } }
        /// <summary>
        /// 传真
        /// </summary>
        public string Tel3 { get { return _Tel3; } set { _Tel3 = value; } }
        /// <summary>
        /// 客户来源
        /// </summary>
        public int? CustResource { get { return _CustResource; } set { _CustResource = value; } }
        /// <summary>
        /// 是否有网站
        /// </summary>
        public int? IsWWW { get { return _IsWWW; } set { _IsWWW = value; } }
        /// <summary>
        /// 计算机数量
        /// </summary>
        public int? ComputersCount { get { return _ComputersCount; } set { _ComputersCount = value; } }
        /// <summary>
        /// 联系人职位
        /// </summary>
        public int? linkManPosition { get { return _linkManPosition; } set { _linkManPosition = value; } }
        /// <summary>
        /// 是否有分支机构
        /// </summary>
        public int? IsExistBranchs { get { return _IsExistBranchs; } set { _IsExistBranchs = value; } }
        /// <summary>
        /// 是否已经联网
        /// </summary>
        public int? IsInternetConnected { get { return _IsInternetConnected; } set { _IsInternetConnected = value; } }
        /// <summary>
        /// QQ帐号或者msn帐号
        /// </summary>
        public string homeTel { get { return _homeTel; } set { _homeTel = value; } }
    }
}
