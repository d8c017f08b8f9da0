/*
 * Describes a plug-in assembly: its name, version, GUID, the ERP major and minor versions it
 * supports, the supported product versions and a function description. The class only holds
 * values: each property reads and writes its own backing field with no checks. The params
 * constructor fills nothing but supportVersion.
 */
using System;

namespace CommonAttribute
{
    /// <summary>
    /// Targets the assembly itself, so it is written as an assembly-level attribute; AllowMultiple
    /// false permits only one per assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public class PlugInfoAttribute : Attribute
    {
        /// <summary>
        /// 程序集名称
        /// </summary>
        string _plugname;
        /// <summary>
        /// 程序集版本号
        /// </summary>
        string _plugversion;
        /// <summary>
        /// 动态库guid
        /// </summary>
        string _plugGuid;
        /// <summary>
        /// 支持的ERP大版本号
        /// ALL A8  A8TOP
        /// </summary>
        ERPBIGVersion _erpBigVersion;
        /// <summary>
        /// ERP小版本号
        /// 如果大版本是A8，则此版本号为为设置环境变量获取到的URL地址
        /// ERP小版本号
        /// </summary>
        String[] _erpLittleVersion;

        /// <summary>
        /// ERP产品版本支持情况
        /// </summary>
        String[] _supportVersion;

        /// <summary>
        /// 插件功能描述
        /// </summary>
        string _plugfuncdescription;

        public PlugInfoAttribute()
            : base()
        {
        }


        /// <summary>
        /// Lets the supported versions be given positionally: PlugInfo("a", "b") stores a
        /// two-element array in supportVersion. PlugInfo() binds to the parameterless constructor
        /// instead and leaves supportVersion null.
        /// </summary>
        public PlugInfoAttribute(params string[] versions)
            : this()
        {
            supportVersion = versions;
        }

        /// <summary>
        /// 程序集名称
        /// </summary>
        public string plugname
        {
            get
            {
                return _plugname;
            }
            set
            {
                _plugname = value;

            }
        }
        /// <summary>
        /// 程序集版本号
        /// </summary>
        public string plugversion
        {
            get
            {
                return _plugversion;
            }
            set
            {
                _plugversion = value;

            }
        }
        /// <summary>
        /// 动态库guid
        /// </summary>
        public string plugGuid
        {
            get
            {
                return _plugGuid;
            }
            set
            {
                _plugGuid = value;
            }
        }

        /// <summary>
        /// 支持的ERP大版本号
        /// </summary>
        public ERPBIGVersion erpBigVersion
        {
            get
            {
                return _erpBigVersion;
            }
            // ERPBIGVersion is a flags enum, so several major versions can be combined; for
            // example, A8 | A8TOP stores 6. If this is never set, the field holds 0, which matches
            // no named member.
            set
            {
                _erpBigVersion = value;
            }
        }
        /// <summary>
        /// 支持的产品小版本,如果大版本指定了（A8 or A8TOP),此变量就必须指定
        /// </summary>
        public string[] erpLittleVersion
        {
            get
            {
                return _erpLittleVersion;
            }
            // The array is stored as given; no check here ties it to erpBigVersion.
            set
            {
                _erpLittleVersion = value;
            }
        }
        /// <summary>
        /// ERP产品版本支持情况
        /// </summary>
        public String[] supportVersion
        {
            get
            {
                return _supportVersion;
            }
            set
            {
                _supportVersion = value;
            }
        }
        /// <summary>
        /// 插件功能描述
        /// </summary>
        public string plugfuncdescription
        {
            get
            {
                return _plugfuncdescription;
            }
            set
            {
                _plugfuncdescription = value;
            }
        }
    }
}
