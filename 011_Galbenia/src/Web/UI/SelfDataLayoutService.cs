/*
 * Supplies the client with the list of numeric display types when the page initializes. Each
 * configured number type becomes a Text/Value pair whose value carries the type key and its
 * digits, and a final "none" choice is appended.
 */
namespace Galbenia.Web.UI {
    using System;
    using System.Collections.Generic;
    using System.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.Web.Script.UI;
    using Galbenia.XiWa.Script;

    /// <summary>
    /// 基本功能的设置服务
    /// </summary>
    public class SelfDataLayoutService : PageService {
        /// <summary>
        /// 初始化时加载数字类型配置
        /// </summary>
        public override void Initialize() {
            base.Initialize();

            this.Context["numberTypes"] = this.GetNumberTypesConfig();
        }
        /// <summary>
        /// 取数字配置信息
        /// </summary>
        internal IHashObjectList GetNumberTypesConfig() {
            IHashObjectList list = new HashObjectList();
            IHashObject value;
            foreach (KeyValuePair<string, XWNumberTypeInfo> kvp in XWNumberConfig.NumberTypes) {
                // 剔除所有在金额处不现实的
                if (!kvp.Key.Equals("billtax")) {
                    value = new HashObject();
                    value["key"] = kvp.Key;
                    value["digits"] = kvp.Value.Digits;
                    list.Add(this.GetItem(kvp.Value.DisplayName, value));
                }
            }

            // Appended last, "none" with 0 digits is always present, even when no types are
            // configured.
            value = new HashObject();
            value["key"] = "none";
            value["digits"] = 0;
            list.Add(this.GetItem("无", value));
            return list;
        }

        /// <summary>
        /// Wraps a display text and a value in the Text/Value shape the list items use.
        /// </summary>
        private IHashObject GetItem(object text, object value) {
            IHashObject result = new HashObject();
            result["Text"] = text;
            result["Value"] = value;
            return result;
        }
    }
}
