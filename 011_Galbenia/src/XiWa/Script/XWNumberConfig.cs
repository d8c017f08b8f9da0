/*
 * Registry of number display types, holding digits, format, decimal precision and rounding. A
 * global set is filled by RegisterNumberType. A separate set may exist per profile, keyed by a
 * hash of the session's profile value. User settings from a store provider are loaded lazily
 * whenever an entry's HaveLoad is false. When a profile is active, the loaded values go into the
 * profile's set, whose entry is created as a Clone of the global one. A profile provider can also
 * seed whole profile sets. Every lookup reads HttpContext.Current.Session, so it needs a request
 * with a session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Web;
using Galbenia.Common;

namespace Galbenia.XiWa.Script
{
    public static class XWNumberConfig
    {
        /// <summary>
        /// The global set. It is the only set RegisterNumberType writes to, and profile entries are
        /// cloned from it.
        /// </summary>
        private static XWNumberTypes numberTypes = new XWNumberTypes();
        /// <summary>
        /// The key is StringUtils.GetHashCode of the profile string. This is a plain Dictionary,
        /// and it is locked only while LoadNumberTypeInfo creates entries.
        /// </summary>
        private static IDictionary<string, XWNumberTypes> profileNumberTypes = new Dictionary<string, XWNumberTypes>();
        
        /// <summary>
        /// Returns the profile's set when one exists, otherwise the global set, and first loads
        /// every entry not yet loaded. When a profile is in session but has no set yet, the global
        /// set is returned, while the loading creates the profile's set and writes the values
        /// there.
        /// </summary>
        public static XWNumberTypes NumberTypes 
        {
            get
            {
                XWNumberTypes types = numberTypes;
                object obj = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
                if(obj != null)
                {
                    string key = StringUtils.GetHashCode(obj.ToString());
                    if(profileNumberTypes.ContainsKey(key))
                    {
                        types = profileNumberTypes[key];
                    }
                }
                foreach (KeyValuePair<string, XWNumberTypeInfo> pair in types )
                {
                    if(!pair.Value.HaveLoad)
                    {
                        LoadNumberTypeInfo(pair.Key);
                    }
                }
                return types;
            }
            // Replaces only the global set. Existing profile sets are kept.
            set
            {
                numberTypes = value;
            }
        }
        
        /// <summary>
        /// Throws for a type unknown to NumberTypes, and reading NumberTypes loads pending entries
        /// first. Clearing HaveLoad makes the next access reload from the store. With a profile
        /// whose set lacks the type, nothing is marked.
        /// </summary>
        public static void InvalidateNumberTypeInfo(string typeName)
        {
            if(!NumberTypes.ContainsKey(typeName))
            {
                throw new InvalidOperationException(string.Format("数值类型【{0}】未注册",typeName));
            }
            string key = typeName;
            object obj = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
            if(obj != null)
            {
                string profileKey = StringUtils.GetHashCode(obj.ToString());
                if(profileNumberTypes.ContainsKey(profileKey) && profileNumberTypes[profileKey].ContainsKey(typeName))
                {
                    profileNumberTypes[profileKey][typeName].HaveLoad = false;
                    return;
                }
            }
            else
            {
                numberTypes[key].HaveLoad = false;
            }
        }
        
        /// <summary>
        /// Does nothing without a store provider, and throws when the store has no settings for the
        /// type. With a profile, it ensures the profile set exists and holds a clone of the global
        /// entry, then copies Digits, NumberFormat and DecimalPrecision into it. Without a profile,
        /// it writes into the global entry. The type must be registered globally, because both
        /// paths read the global entry.
        /// </summary>
        private static void LoadNumberTypeInfo(string typeName)
        {
            if(storeProvider == null)
            {
                return;
            }
            XWNumberTypeStoreInfo storeInfo = storeProvider.LoadInfo(typeName);
            if(storeInfo == null)
            {
                throw new InvalidOperationException(string.Format("没有数值类型为【{0}】的用户设置。",typeName));
            }
            object obj = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
            if(obj != null)
            {
                string profileKey = StringUtils.GetHashCode(obj.ToString());
                XWNumberTypes numberTypes;
                lock(profileNumberTypes)
                {
                    if(!profileNumberTypes.ContainsKey(profileKey))
                    {
                        profileNumberTypes.Add(profileKey,new XWNumberTypes());
                    }
                    numberTypes = profileNumberTypes[profileKey];
                    if(!numberTypes.ContainsKey(typeName))
                    {
                        numberTypes.Add(typeName,XWNumberConfig.numberTypes[typeName].Clone());
                    }
                }
                // These assignments run outside the lock. Only creating the set and the cloned
                // entry is serialized.
                numberTypes[typeName].Digits = storeInfo.Digits;
                numberTypes[typeName].NumberFormat = storeInfo.NumberFormat;
                numberTypes[typeName].DecimalPrecision = storeInfo.DecimalPrecision;
                numberTypes[typeName].HaveLoad = true;
            }
            else
            {
                XWNumberConfig.numberTypes[typeName].Digits = storeInfo.Digits;
                XWNumberConfig.numberTypes[typeName].NumberFormat = storeInfo.NumberFormat;
                XWNumberConfig.numberTypes[typeName].DecimalPrecision = storeInfo.DecimalPrecision;
                XWNumberConfig.numberTypes[typeName].HaveLoad = true;
            }
        }
        
        /// <summary>
        /// The overload chain fills defaults in turn: allowConfigDisplay true, decimalPrecision 0,
        /// allowSummary true, roundMode Normal.
        /// </summary>
        public static void RegisterNumberType(string typeName, string displayName, int defaultDigits, XWNumberFormat numberFormat, bool isMoney)
        {
            RegisterNumberType(typeName, displayName, defaultDigits, numberFormat, isMoney, true);
        }
        
        public static void RegisterNumberType(string typeName, string displayName, int defaultDigits, XWNumberFormat numberFormat, bool isMoney, bool allowConfigDisplay)
        {
            RegisterNumberType(typeName, displayName, defaultDigits, numberFormat, isMoney, allowConfigDisplay, 0);
        }
        
        public static void RegisterNumberType(string typeName, string displayName, int defaultDigits, XWNumberFormat numberFormat, bool isMoney, bool allowConfigDisplay, int decimalPrecision)
        {
            RegisterNumberType(typeName, displayName, defaultDigits, numberFormat, isMoney, allowConfigDisplay, decimalPrecision, true);
        }
        
        public static void RegisterNumberType(string typeName, string displayName, int defaultDigits, XWNumberFormat numberFormat, bool isMoney, bool allowConfigDisplay, int decimalPrecision,bool allowSummary)
        {
            RegisterNumberType(typeName, displayName, defaultDigits, numberFormat, isMoney, allowConfigDisplay, decimalPrecision, allowSummary,NumberRoundMode.Normal);
        }
        
        public static void RegisterNumberType(string typeName, string displayName, int defaultDigits, XWNumberFormat numberFormat, bool isMoney, bool allowConfigDisplay, int decimalPrecision,bool allowSummary,NumberRoundMode roundMode)
        {
            // Only the global set is checked, so registering the same name twice throws.
            if(numberTypes.ContainsKey(typeName))
            {
                throw new Exception(typeName+"已注册");
            }
            XWNumberTypeInfo info = new XWNumberTypeInfo();
            info.DisplayName = displayName;
            info.Digits = defaultDigits;
            info.NumberFormat = numberFormat;
            info.IsMoney = isMoney;
            info.NumberTypeName = typeName;
            info.AllowConfigDisplay = allowConfigDisplay;
            info.DecimalPrecision = decimalPrecision;
            info.AllowSummary = allowSummary;
            info.RoundMode = roundMode;
            numberTypes.Add(typeName,info);
        }
        
        /// <summary>
        /// While this is null, loading and saving user settings are skipped, and entries keep their
        /// registered defaults.
        /// </summary>
        private static IXWNumberTypeConfigStoreProvider storeProvider = null;
        
        public static void RegisterStoreProvider(IXWNumberTypeConfigStoreProvider provider)
        {
            storeProvider = provider;
        }
        
        private static IProfileNumberTypeProvider profileProvider;
        
        /// <summary>
        /// Stores the provider, then replaces each profile's set with clones of the supplied
        /// entries. A null provider, a null result or a null per-profile entry leaves the existing
        /// sets unchanged.
        /// </summary>
        public static void RegisterProfileStoreProvider(IProfileNumberTypeProvider provider)
        {
            profileProvider = provider;
            if(provider == null)
            {
                return ;
            }
            IDictionary<string,XWNumberTypes> types = provider.GetProfileNumberTypeInfo();
            if(types == null)
            {
                return ;
            }
            foreach(string key in types.Keys)
            {
                // Hashed the same way session lookups hash the profile value, so seeded sets match
                // at lookup time.
                string profileKey = StringUtils.GetHashCode(key);
                XWNumberTypes noneType = new XWNumberTypes();
                if(types[key] != null)
                {
                    XWNumberTypes profileTypes = types[key];
                    foreach(string typeName in profileTypes.Keys)
                    {
                        noneType.Add(typeName,profileTypes[typeName].Clone());
                    }
                    if(profileNumberTypes.ContainsKey(profileKey))
                    {
                        profileNumberTypes[profileKey] = noneType;
                    }
                    else
                    {
                        profileNumberTypes.Add(profileKey,noneType);
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads only when the entry is not yet loaded.
        /// </summary>
        private static void LoadNumberTypeInfo(string typeName, XWNumberTypeInfo info)
        {
            if(!info.HaveLoad)
            {
                LoadNumberTypeInfo(typeName);
            }
        }
        
        /// <summary>
        /// Without a profile, the global entry is returned as is and is not loaded. With a profile
        /// set holding the type, that entry is loaded if needed and returned. If the set lacks the
        /// type, loading clones the type into it first. With a profile but no set yet, loading
        /// creates the set, while this call returns the global entry. An unregistered name gives
        /// null.
        /// </summary>
        internal static XWNumberTypeInfo FindInfo(string typeName)
        {
            object profile = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
            if(profile == null)
            {
                if(!numberTypes.ContainsKey(typeName))
                {
                    return null;
                }
                return numberTypes[typeName];
            }
            string profileKey = StringUtils.GetHashCode(profile.ToString());
            if(profileNumberTypes.ContainsKey(profileKey))
            {
                XWNumberTypes profileTypes = profileNumberTypes[profileKey];
                if(profileTypes.ContainsKey(typeName))
                {
                    XWNumberTypeInfo info = profileTypes[typeName];
                    LoadNumberTypeInfo(typeName,info);
                    return profileNumberTypes[profileKey][typeName];
                }
                if(typeName != null && numberTypes.ContainsKey(typeName))
                {
                    LoadNumberTypeInfo(typeName);
                    // Loading normally adds the profile entry. Without a store provider the load
                    // does nothing, so the global entry is returned instead.
                    return profileTypes.ContainsKey(typeName) ? profileTypes[typeName] : numberTypes[typeName];
                }
            }
            else
            {
                if(typeName != null && numberTypes.ContainsKey(typeName))
                {
                    XWNumberTypeInfo info = numberTypes[typeName];
                    LoadNumberTypeInfo(typeName,info);
                    return numberTypes[typeName];
                }
            }
            return null;
        }
        
        /// <summary>
        /// Does nothing without a store provider or for an unknown type. Only Digits is copied into
        /// the in-memory entry, while the store receives the whole info.
        /// </summary>
        internal static void SaveInfo(string typeName, XWNumberTypeInfo info)
        {
            if(storeProvider == null)
            {
                return;
            }
            XWNumberTypeInfo origInfo = XWNumberConfig.FindInfo(typeName);
            if(origInfo == null)
            {
                return;
            }
            origInfo.Digits = info.Digits;
            storeProvider.SaveInfo(typeName,info);
        }
        
        /// <summary>
        /// Walks the global names and resolves each through FindInfo. The result therefore holds
        /// the current profile's entry where one applies, and every registered name appears.
        /// </summary>
        public static IHashObject GetAllInfo()
        {
            IHashObject ret = new HashObject();
            foreach (string key in numberTypes.Keys)
            {
                 XWNumberTypeInfo result = FindInfo(key);
                 ret.Add(key,result);
            }
            return ret;
        }
    }
}
