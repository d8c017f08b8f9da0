/*
 * A page service that gives the column editor a list of number types.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
    public class UserColumnEditService : PageService 
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Returns a map from each registered number type name to its display name. The values are
        /// resolved through GetAllInfo, so they reflect the current profile's entries. The result
        /// is empty when GetAllInfo returns null.
        /// </summary>
        [WebMethod]
        public IHashObject GetNumberConfig()
        {
            IHashObject ret = new HashObject();
            IHashObject typs = XWNumberConfig.GetAllInfo();
            if (typs == null)
            {
                return ret;
            }
            foreach (string key in typs.Keys)
            {
                 XWNumberTypeInfo result = (XWNumberTypeInfo)typs[key];
                 ret.Add(key,result.DisplayName);
            }
            return ret;
        }
    }
}
