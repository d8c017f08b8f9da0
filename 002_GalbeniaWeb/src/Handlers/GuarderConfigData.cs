/*
 * Stores the guarder settings as keys of a HashObject so GuarderManager can serialize the whole
 * object to and from JSON. Typed properties read and write those keys, and the count, expiry and
 * hour setters raise any value below 1 to 1.
 */
using Galbenia.Web.Script;
namespace Galbenia.Web.Handlers{
    /// <summary>
    /// web.guarder配置数据
    /// </summary>
    public class GuarderConfigData : HashObject
    {
        #region 字段

        internal long DangerousCount
        {
            get { return GetValue<long>("DangerousCount"); }
            set
            {
                // Example: assigning 0 or -5 stores 1, so a zero or negative limit set through
                // this property ends up as 1.
                if (value < 1) value = 1;
                this["DangerousCount"] = value;
            }
        }

        internal int ExpireSeconds
        {
            get { return GetValue<int>("ExpireSeconds"); }
            set
            {
                if (value < 1) value = 1;
                this["ExpireSeconds"] = value;
            }
        }

        internal long BlackListExpireHour{
            get { return GetValue<long>("BlackListExpireHour"); }
            set
            {
                if (value < 1) value = 1;
                this["BlackListExpireHour"] = value;
            }
        }

        /// <summary>
        /// GuarderManager.HasConfig treats a null or empty ServerIp as no configuration, which
        /// switches the guarder module off.
        /// </summary>
        internal string ServerIp
        {
            get { return GetValue<string>("ServerIp"); }
            set { this["ServerIp"] = value; }
        }

        internal int Port
        {
            get { return GetValue<int>("Port"); }
            set { this["Port"] = value; }
        }

        internal string Password
        {
            get { return GetValue<string>("Password"); }
            set { this["Password"] = value; }
        }
        #endregion
    }
}
