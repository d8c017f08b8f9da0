/*
 * Backs the size base-data page. Initialize places a ColorSizePagerSource, the pstype permission
 * settings and an operator object holding a configuration flag into Context. The web methods hand
 * off deletion, path lookup and ordering to BaseUtils and ColorSizePageHelper. UpdateBaseInfo
 * clears the ptype, pctype and pstype base-info caches. BranchType decides whether a type id
 * counts as a branch type.
 */
using System.Web;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class SizeService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new ColorSizePagerSource(PageParams);
            BaseUtils.InitPstypeLimits(Context);
            IHashObject obj = new HashObject();
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            // Reads the "iniover" setting under "sysdata", with "0" as the default.
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = obj;
        }


        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }


        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Deletes the record named by the "sizeid" entry of obj as a "size" base item under
            // "pstype".
            return BaseUtils.DeleteBase(obj["sizeid"].ToString(),"size", "pstype", "");
        }


        [WebMethod]
        public int SaveOrder(IHashObject[] data, string mode)
        {
            // A DbHelper is created and disposed around the save, even though it is not passed to
            // SaveOrder.
            using (AppUtils.CreateDbHelper())
            {
                return ColorSizePageHelper.SaveOrder(data, mode);
            }
        }

        [WebMethod]
        public void UpdateBaseInfo()
        {
            XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pctype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pstype");
        }

        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool isBranchType = false;
            // Base types outside K, B, BC, E, D and A are always treated as branch types.
            if (!(BaseType == "K" || BaseType == "B" || BaseType == "BC" || BaseType == "E" || BaseType == "D" || BaseType == "A"))
            {
                return true;
            }
            // This one id is accepted without a lookup.
            if (typeid == "0000100001")
            {
                isBranchType = true;
            }
            else
            {
                IHashObject value = BaseUtils.GetBaseHashObject("bc", typeid, "");
                // An id with no base record is not a branch type.
                if (value.Count == 0) return false;
                // A missing branchtype reads as -1 and gives false; only 3, 4 and 7 give true. For
                // example, a branchtype of 4 returns true and 5 returns false.
                switch (value.GetValue<int>("branchtype", -1))
                {
                    case 3:
                    case 4:
                    case 7:
                        isBranchType = true;
                        break;

                }
            }
            return isBranchType;
        }  
    }
}
