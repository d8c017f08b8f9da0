/*
 * Builds the extra grid information sent to the client. For each base-info column type the client
 * names, it looks up the registered configuration, may merge custom display fields into it, and
 * collects the fields hidden per permission group. It then adds the number formats and the default
 * allow flag. ProcessGridInfo drives these steps, and LoadCustomConfig rewrites a configuration's
 * DisplayFields list in place. The configurations placed in the result are the same objects
 * XWSettings holds, so changes made here are seen by later requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 表格信息预处理
    /// </summary>
    public class XWGridInfoProcessor : IGridInfoProcessor
    {
        /// <summary>
        /// Runs only when a column permit provider is registered, and clientInfo must then carry
        /// PermitGroupName as a list. Empty group names, and groups whose provider returns null or
        /// an empty array, are left out, so permitConfigs maps each remaining group to its
        /// disallowed field names. The map is stored under permitConfigs in the hash object passed
        /// in, which ProcessGridInfo passes as its own result.
        /// </summary>
        private void ConfigPermitFields(IHashObject clientInfo, ref IHashObject baseInfoConfigs)
        {
            if (XWSettings.ColumnPermitProvider == null)
                return;

            IList groupNames = (IList)clientInfo["PermitGroupName"];
            IHashObject permitConfigs = new HashObject();

            foreach (string groupName in groupNames)
            {
                if (string.IsNullOrEmpty(groupName))
                {
                    continue;
                }
                XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(groupName);
                string[] disallowFields = XWSettings.ColumnPermitProvider.GetDisallowFields(groupName);
                if (disallowFields == null || disallowFields.Length == 0)
                    continue;
                permitConfigs[groupName] = disallowFields;
            }

            baseInfoConfigs["permitConfigs"] = permitConfigs;
        }


        public IHashObject ProcessGridInfo(IHashObject clientInfo)
        {
            IHashObject actionGridInfo = new HashObject(); 
            // Without client information only the number formats are returned, with no
            // baseInfoConfigs, permitConfigs or allowXiWa entries.
            if (clientInfo == null)
            {
                actionGridInfo["numberConfigs"] = XWNumberConfig.NumberTypes;
                return actionGridInfo; 
            }
            IDictionary<string, XWBaseInfoConfig> xwBaseInfoConfigs = new Dictionary<string, XWBaseInfoConfig>();
            // The dictionary goes into the result before it is filled, so entries added below,
            // including those LoadCustomConfig adds, appear in the result.
            actionGridInfo["baseInfoConfigs"] = xwBaseInfoConfigs;

            if (clientInfo.ContainsKey("BaseInfoColumns"))
            {
                IList baseInfoGridInfoList = clientInfo.GetValue<IList>("BaseInfoColumns");
                foreach (HashObject action in baseInfoGridInfoList)
                {
                    string typeName = action.GetValue<string>("TypeName");
                    XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(typeName);
                    if (baseInfoConfig != null)
                    {
                        // A client RootLayerIdLength of 0 keeps the configured value. Any other
                        // value overwrites it on the shared configuration: client 4 over a
                        // configured 2 leaves 4 for every later caller.
                        int rootLayerIdLength = action.GetValue<int>("RootLayerIdLength");
                        baseInfoConfig.RootLayerIdLength = rootLayerIdLength == 0 ? baseInfoConfig.RootLayerIdLength : rootLayerIdLength;
                        // LoadCustomConfig may add configurations for the types that custom fields
                        // link to into the same dictionary, before this type itself is stored.
                        if (baseInfoConfig.IsLoadedCustomConfig)
                            LoadCustomConfig(xwBaseInfoConfigs, typeName);

                        xwBaseInfoConfigs[typeName] = baseInfoConfig;
                    }
                }

            }
            ConfigPermitFields(clientInfo, ref actionGridInfo);

            actionGridInfo["numberConfigs"] = XWNumberConfig.NumberTypes;
            actionGridInfo["allowXiWa"] = XWSettings.GridDefaultAllowXiWa;
            return actionGridInfo;
        }

        /// <summary>
        /// 加载自定义字段
        /// </summary>
        /// <param name="xwBaseInfoConfigs">配置集合</param>
        /// <param name="typeName">基础信息 用于获取正确的基础信息配置文件</param>
        internal static void LoadCustomConfig(IDictionary<string, XWBaseInfoConfig> xwBaseInfoConfigs, string typeName)
        {            
            // Rebuilds the configuration's DisplayFields as its non-custom fields followed by the
            // custom fields from the store, e.g. [Code, Name, OldCustom] with stored [Color]
            // becomes [Code, Name, Color]. It also adds to xwBaseInfoConfigs the configuration of
            // each type a custom field links to.
            IList<XWDisplayFieldInfo> displayFieldList = new List<XWDisplayFieldInfo>();
            XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(typeName);
            if (baseInfoConfig == null || baseInfoConfig.DisplayFields == null || xwBaseInfoConfigs == null)
                return;

            IList<XWDisplayFieldInfo> fields = baseInfoConfig.DisplayFields;
            // The read is done under a lock on the list object itself, the same object the rewrite
            // below locks.
            lock (fields)
            {
                foreach (XWDisplayFieldInfo displayInfo in fields)
                {
                    if (!displayInfo.IsCustomField)
                    {
                        displayFieldList.Add(displayInfo); 
                    }
                }
            }

            IList<XWDisplayFieldInfo> customFieldInfoList = XWSettings.FindCustomFields(typeName) ?? new List<XWDisplayFieldInfo>();
            // Copying into an array first means the loop does not enumerate the list returned by
            // FindCustomFields.
            XWDisplayFieldInfo[] CopyCustomArray = new XWDisplayFieldInfo[customFieldInfoList.Count];
            customFieldInfoList.CopyTo(CopyCustomArray, 0);

            foreach (XWDisplayFieldInfo customFieldInfo in CopyCustomArray)
            {
                displayFieldList.Add(customFieldInfo);
                if (string.IsNullOrEmpty(customFieldInfo.TypeName))
                    continue;
                // A type already in the dictionary is not looked up again, so its existing entry
                // is not replaced.
                if (xwBaseInfoConfigs.Count > 0 && xwBaseInfoConfigs.ContainsKey(customFieldInfo.TypeName))
                    continue;
                {
                    XWBaseInfoConfig extBaseInfoConfig = XWSettings.FindBaseInfo(customFieldInfo.TypeName);
                    if (extBaseInfoConfig != null)
                        xwBaseInfoConfigs[customFieldInfo.TypeName] = extBaseInfoConfig;
                }
            }

            lock (fields)
            {
                // Clearing and refilling, instead of assigning a new list, keeps the same list
                // object that the configuration and any other holder refer to.
                fields.Clear();
                XWDisplayFieldInfo[] CopyArray = new XWDisplayFieldInfo[displayFieldList.Count];
                displayFieldList.CopyTo(CopyArray, 0);
                foreach (XWDisplayFieldInfo displayFieldInfo in CopyArray)
                {
                    fields.Add(displayFieldInfo);
                }
            }
        }

        /// <summary>
        /// Returns the first field whose DataField equals dataField exactly, with case counting, or
        /// null when none matches.
        /// </summary>
        private XWDisplayFieldInfo GetDisplayFieldInfo(
            IList<XWDisplayFieldInfo> FieldInfoList, string dataField)
        {
            foreach (XWDisplayFieldInfo fieldInfo in FieldInfoList)
            {
                if (fieldInfo.DataField == dataField)
                    return fieldInfo;
            }
            return null;
        }

        /// <summary>
        /// 通过命名查找 所属的基础信息 进行过滤
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="displayField"></param>
        private void RemoveDisAllowField(string typeName,string displayField)
        { 
            // Removes only the first field with a matching DataField from the shared
            // configuration; nothing happens when the type is not registered or no field matches.
            XWBaseInfoConfig xwtemp = XWSettings.FindBaseInfo(typeName);
            if (xwtemp == null)
                return;
            int counts = xwtemp.DisplayFields.Count;
            IList<XWDisplayFieldInfo> xwlist = xwtemp.DisplayFields;
            for (int i = 0; i < counts; i++)
            {
                if (xwlist[i].DataField == displayField)
                { 
                    xwtemp.DisplayFields.RemoveAt(i);
                    return; 
                } 
            }
           
        }
    }
}
