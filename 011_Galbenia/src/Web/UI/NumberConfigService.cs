/*
 * Prepares a number-type settings page and saves its edits. Initialize turns every configured
 * number type into a drop-down item that pairs its display name with the whole type info object.
 * SaveNumberTypesInfo writes each submitted entry back under its NumberTypeName.
 */
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.UI
{
    public class NumberConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IDictionary<string, XWNumberTypeInfo> infos = XWNumberConfig.NumberTypes;

            IHashObjectList dropDownItems = new HashObjectList();
            XWNumberTypeInfo typeInfo;

            foreach (KeyValuePair<string, XWNumberTypeInfo> p in infos)
            {
                typeInfo = p.Value;

                dropDownItems.Add(new HashObject(
                                              new string[]{"numberTypeName", "numberType"},
                                              new object[]{typeInfo.DisplayName, p.Value}));
                // Only the first type in the dictionary's enumeration sets the default digits.
                // With no types, digits is never set.
                if (dropDownItems.Count == 1)
                {
                    Context["digits"] = typeInfo.Digits;
                }

            }
            Context["numberTypes"] = dropDownItems;
        }

        [NeedSyncProxy]
        [WebMethod]
        public void SaveNumberTypesInfo(XWNumberTypeInfo[] numberTypesInfos)
        {
            foreach (XWNumberTypeInfo info in numberTypesInfos)
            {
                XWNumberConfig.SaveInfo(info.NumberTypeName, info);
            }
        }
    }
}
