/*
 * Backs the fee edit page: Initialize loads the edit data for the requested fee type into Context,
 * and the web methods hand saves, adds and the fee-type and user-code existence checks straight to
 * FeeTypePageHelper, returning their results unchanged.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.CarMgr
{
    [NeedLogin]
    public class FeeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // GetEditData receives the whole PageParams, so the helper reads whichever request
            // keys it needs.
            Context["obj"] = FeeTypePageHelper.GetEditData(PageParams);
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            return FeeTypePageHelper.Save(obj);         
        }

        [WebMethod]
        public bool Add(HashObject obj)
        {
            return FeeTypePageHelper.Add(obj);
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IsExistsFeeType(IHashObject data, string typeid)
        {
            return FeeTypePageHelper.IsExistsFeeType(data, typeid);            
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IsExistsFeeUsercode(IHashObject data, string typeid)
        {
            return FeeTypePageHelper.IsExistsFeeUsercode(data, typeid);            
        }
    }
}
