/*
 * Backs the size group edit page in mode "SG": Initialize builds the record being edited and its
 * two grids, ExistsUserCode checks a barcode against existing codes, and Save passes the edited
 * rows to ColorSizePageHelper.SaveGroup.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class SizeGroupEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string parid = PageParams.GetValue<string>("parid", "00000");
            string mode = "SG";
            IHashObject obj = new HashObject();

            string TypeID = PageParams.GetValue<string>("typeid", "0");
            // The base record comes from BaseUtils, and then typeid, parid, the current user and
            // the mode are written over whatever it held.
            obj = BaseUtils.GetBaseHashObject(mode, TypeID, "");

            obj["typeid"] = TypeID;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["mode"] = mode;

            Context["obj"] = obj;
            // OK is enabled when typeid is "0", including when it was absent, or when the user
            // holds the CMZ_XG permission.
            Context["btnOkEnabled"] = TypeID == "0" || UserLimit.CMZ_XG;

            Context["dataSource"] = BaseUtils.GetBaseTable(TypeID, mode, 0); //尺码
            Context["dataSource1"] = BaseUtils.GetBaseTable(TypeID, mode, 1); //子码
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsUserCode(
                dbHelper, obj["dbname"].ToString(), "barcode", obj["barcode"].ToString(), 0);
            }
        }

        [WebMethod]
        public int Save(IHashObject[] listdata, IHashObject data)
        {
            return ColorSizePageHelper.SaveGroup(listdata, data);
        }
    }
}
