/*
 * Backs the color group edit dialog. Initialize loads the record for typeid under mode "CG" into
 * Context, together with two base tables and the OK-button flag. ExistsUserCode checks a barcode
 * for duplicates, and Save passes the selected and new rows to ColorSizePageHelper.SaveGroup.
 */
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    public class ColorGroupEditService : PageService
    {
        // 加载"颜色组编辑框"
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid", "00000");		//父id
            string mode = "CG";
            IHashObject obj = new HashObject();
            string typeid = PageParams.GetValue<string>("typeid", "0");
            // The fetched record replaces the empty object, and typeid, parid, operator and mode
            // are then written over it, so the client always gets the page's own values.
            obj = BaseUtils.GetBaseHashObject(mode, typeid, "");
            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;//操作员
            obj["mode"] = mode;
            Context["obj"] = obj;
            // A typeid of "0" (the default when none is passed) always enables OK; an existing
            // record also needs the YSZ_XG permission.
            Context["btnOkEnabled"] = (typeid == "0" || UserLimit.YSZ_XG);
            // The two tables differ only in the last argument passed to GetBaseTable, 0 or 1.
            Context["dataSource"] = BaseUtils.GetBaseTable(typeid, mode, 0);
            Context["dataSource1"] = BaseUtils.GetBaseTable(typeid, mode, 1);
        }

        // 校验颜色组编码
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                //检验是否用相同的值
                var result = BaseUtils.ExistsUserCode(db, obj["dbname"].ToString(), "barcode", obj["barcode"].ToString(), 0);
                return result;
            }
        }

        // 保存
        [WebMethod] public int /*0正确保存，2：保存失败返回*/
            Save(IHashObject[] listdata/*选中的数据*/, IHashObject data/*要插入的数据*/)
        {
            int result = ColorSizePageHelper.SaveGroup(listdata, data);
            return result;
        }
    }
}
