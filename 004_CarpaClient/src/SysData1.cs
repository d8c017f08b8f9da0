/*
 * Keeps one process-wide key/value table loaded from a client cache and exposes each entry as a
 * static read-only property. The cache layer calls SetData on a consumer instance, and that call
 * replaces the shared static table. Every instance and every static getter therefore reads the
 * same data. Each getter lowercases its property-style key before the lookup, so the table is
 * searched only by the lowercase form of each name.
 */
using System;
using Carpa.Collections;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public class SysData1 : IClientCacheConsumer
    {
        public const string CacheName = "sysdata1";
        
        /// <summary>
        /// Static field shared by all instances. It starts as an empty table so the getters have
        /// something to read before any cache value arrives.
        /// </summary>
        static IHashObject data = new HashObject();
        public static IHashObject Data
        {
            get { return data; }
            // A null assignment is turned into a fresh empty table, which keeps data non-null
            // through this setter.
            set
            {
                if (value == null)
                    data = new HashObject();
                else
                    data = value;
            }
        }

        /// <summary>
        /// Entry point for the cache layer. Unlike the Data setter, a null value fails the is test
        /// and throws instead of clearing the table, so only a real IHashObject is ever stored
        /// here.
        /// </summary>
        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                // The format string has no placeholder, so the empty argument is ignored and the
                // message is always the same fixed text.
                throw new Exception(string.Format("不可预期的缓存值", ""));
            }
            // Overwrites the static field, so loading through any one instance changes what every
            // static property returns from then on.
            data = value as IHashObject;
        }

        public static string OffLine
        {
            get
            {
                // Every string getter follows this pattern: for example "OffLine".ToLower() yields
                // "offline", and that lowercase key is what GetValue looks up in the current
                // table.
                return SysData1.Data.GetValue<string>("OffLine".ToLower());
            }
        }
        public static string Validate
        {
            get
            {
                return SysData1.Data.GetValue<string>("Validate".ToLower());
            }
        }

        public static string OPCounter
        {
            get
            {
                return SysData1.Data.GetValue<string>("OPCounter".ToLower());
            }
        }
        public static string LanSign
        {
            get
            {
                return SysData1.Data.GetValue<string>("LanSign".ToLower());
            }
        }

        public static string AccountNum
        {
            get
            {
                return SysData1.Data.GetValue<string>("AccountNum".ToLower());
            }
        }
        public static string ZCFlag
        {
            get
            {
                return SysData1.Data.GetValue<string>("ZCFlag".ToLower());
            }
        }
        public static string UseDate
        {
            get
            {
                return SysData1.Data.GetValue<string>("UseDate".ToLower());
            }
        }
        public static string IfNewDog
        {
            get
            {
                return SysData1.Data.GetValue<string>("IfNewDog".ToLower());
            }
        }

        public static string Company
        {
            get
            {
                return SysData1.Data.GetValue<string>("Company".ToLower());
            }
        }
        public static string DogNo
        {
            get
            {
                return SysData1.Data.GetValue<string>("DogNo".ToLower());
            }
        }
        public static string AreaName
        {
            get
            {
                return SysData1.Data.GetValue<string>("AreaName".ToLower());
            }
        }
        public static string SeriaNo
        {
            get
            {
                return SysData1.Data.GetValue<string>("SeriaNo".ToLower());
            }
        }
        public static string ZCDate
        {
            get
            {
                return SysData1.Data.GetValue<string>("ZCDate".ToLower());
            }
        }
        
        public static string QPEdition
        {
            get
            {
                return SysData1.Data.GetValue<string>("QPEdition".ToLower());
            }
        }

        public static string newOffLine
        {
            get
            {
                return SysData1.Data.GetValue<string>("newOffLine".ToLower());
            }
        }

        public static string CentificateNo
        {
            get
            {
                return SysData1.Data.GetValue<string>("CentificateNo".ToLower());
            }
        }

        public static string CentificateNum
        {
            get
            {
                return SysData1.Data.GetValue<string>("CentificateNum".ToLower());
            }
        }

        public static string isTopDog
        {
            get
            {
                // This is the only getter that passes an explicit fallback. "0" is supplied to
                // GetValue as the default for the "istopdog" lookup.
                return SysData1.Data.GetValue<string>("isTopDog".ToLower(),"0");
            }
        }

        public static string curinfo
        {
            get
            {
                return SysData1.Data.GetValue<string>("curinfo".ToLower());
            }
        }

        public static string CorpTel
        {
            get
            {
                return SysData1.Data.GetValue<string>("CorpTel".ToLower());
            }
        }

        public static string Mobil
        {
            get
            {
                return SysData1.Data.GetValue<string>("Mobil".ToLower());
            }
        }

        public static string  EMail
        {
            get
            {
                return SysData1.Data.GetValue<string>("EMail".ToLower());
            }
        }

        public static string OmValid
        {
            get
            {
                return SysData1.Data.GetValue<string>("OmValid".ToLower());
            }
        }

        public static string PosValid
        {
            get
            {
                return SysData1.Data.GetValue<string>("PosValid".ToLower());
            }
        }

        public static bool isSstages
        {
            get
            {
                // This is the only getter that reads its entry as bool rather than string, so the
                // stored value must suit GetValue<bool> for this key.
                return SysData1.Data.GetValue<bool>("isSstages".ToLower());
            }
        }

        public static string isSstagesEndDate
        {
            get
            {
                return SysData1.Data.GetValue<string>("isSstagesEndDate".ToLower());
            }
        }

        public static string PosUserCount
        {
            get
            {
                // The key literal is written "posuserCount" instead of matching the property
                // name's casing, but both lowercase to "posusercount", so the lookup is
                // unaffected.
                return SysData1.Data.GetValue<string>("posuserCount".ToLower());
            }
        }

        public static string VerificaDate
        {
            get
            {
                return SysData1.Data.GetValue<string>("VerificaDate".ToLower());
            }
        }


    }
}
