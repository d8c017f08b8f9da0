/*
 * Backs a form-design page. Initialize puts the number-type settings into the page context. Two
 * web methods return Text/Value lists for drop-downs: the display fields of one base-info type,
 * and every business-data name held by the client cache. SaveConfig writes an edited base-info
 * layout to the JSON file store and marks the in-memory config as customized.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using System.Data;
using System.Collections;

namespace Galbenia.Web.UI
{
    public class FormDesignService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["numberTypes"] = new SelfDataLayoutService().GetNumberTypesConfig();
        }

        /// <summary>
        /// An empty or null typeName, or one with no base-info config, gives an empty list rather
        /// than an error. For each display field the caption is the Text. The Value is the custom
        /// DisplayField when the field is custom and has one, otherwise the DataField.
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObjectList GetBaseInfoConfig(string typeName)
        {
            IHashObjectList list = new HashObjectList();
            if (String.IsNullOrEmpty(typeName)) return list;
            XWBaseInfoConfig config = XWSettings.FindBaseInfo(typeName);
            IDictionary<string, XWBaseInfoConfig> dict = new Dictionary<string, XWBaseInfoConfig>();
            XWGridInfoProcessor.LoadCustomConfig(dict, typeName);
            if (config == null) return list;
            IHashObject item;
            foreach (XWDisplayFieldInfo field in config.DisplayFields)
            {
                item = new HashObject();
                item["Text"] = field.Caption;
                if (field.IsCustomField && !String.IsNullOrEmpty(field.DisplayField))
                {
                    item["Value"] = field.DisplayField;
                }
                else
                {
                    item["Value"] = field.DataField;
                }
                list.Add(item);
            }

            return list;
        }

        //获得所有业务数据类型
        [NeedSyncProxy]
        [WebMethod]
        public IHashObjectList GetBusinessDataNames()
        {
            IHashObjectList list = new HashObjectList();
            BusinessDataListClientCacheProvider provider
                  = (BusinessDataListClientCacheProvider)Settings.ClientCacheProviders["__BusinessData"];
            IList<string> businessDatas = (IList<string>)provider.GetData();
            IHashObject item;
            foreach (string businessData in businessDatas)
            {
                item = new HashObject();
                item["Text"] = businessData;
                item["Value"] = businessData;
                list.Add(item);
            }
            return list;
        }

        [WebMethod]
        public void SaveConfig(string typeName, object data)
        {
            UIConfigJsonFileStore store = new UIConfigJsonFileStore("BaseInfo");
            store.SaveData(typeName, data);
            // The customized flag is set only after the store has written the data.
            XWSettings.FindBaseInfo(typeName).IsLoadedCustomConfig = true;
        }
    }
}
