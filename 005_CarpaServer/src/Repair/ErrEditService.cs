/*
 * Edits one repair fault description. Initialize derives the page title from errorID and viewFlag:
 * empty id means new, viewFlag "1" means view, anything else means edit. For an existing id it
 * loads the row from wx_ErrDescription. It exposes the id, the row, the title and an enabled flag,
 * which is false only in view mode. Add saves through an update procedure when an id is present
 * and an insert procedure otherwise, then maps the return code to true or an error.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;

namespace CarpaServer.Repair {
    [NeedLogin]
    public class ErrEditService : PageService {
        public override void Initialize() {
            base.Initialize();

            // For a new record the page receives this empty object rather than a loaded row.
            IHashObject obj = new HashObject();

            string errorID = base.PageParams.GetValue<string>("errorID",string.Empty);

            string viewFlag = base.PageParams.GetValue<string>("viewFlag", string.Empty);

            string title = "";

            if (string.IsNullOrEmpty(errorID))
            {
                title = "新增";
            }
            else
            {
                if (viewFlag == "1")
                {
                    title = "查看";
                }
                else
                {
                    title = "修改";
                }
            }

            using (DbHelper dbHelper=AppUtils.CreateDbHelper())
            {
                if (!string.IsNullOrEmpty(errorID))
                {
                    dbHelper.AddParameter("@id", errorID);
                    // The loaded row replaces the empty object only when an id was given.
                    obj = dbHelper.SelectFirstRow("select * from wx_ErrDescription where id=@id");
                }
            }

            Context["errorID"] = errorID;
            Context["obj"] = obj;
            Context["title"] = title;
            Context["enabled"] = viewFlag == "1" ? false : true;
        }

        [WebMethod]
        public bool Add(HashObject data)
        {
            // A missing total is sent to the procedure as 0.
            if (data["total"] == null)
            {
                
                data["total"] = 0;
            }
            
            
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            { 
            int ret = 0;
            // A non-empty id selects the update procedure, which takes the same fields plus the id
            // last. The arguments are positional and must follow the procedure's parameter order.
            if (!string.IsNullOrEmpty(data.GetValue<string>("id", string.Empty)))
                ret = dbHelper.ExecuteReturnValueProcedure("GP_UpdateErrDes", data["errcode"], data["errname"], data["errpycode"], data["errdes"], data["errdeal"],
                                                                data["errcomment"], data["total"], data["id"]);
            else
                ret = dbHelper.ExecuteReturnValueProcedure("GP_InsertErrDes", data["errcode"], data["errname"], data["errpycode"], data["errdes"], data["errdeal"],
                                                                data["errcomment"], data["total"]);
           
            // A return code of 0 means saved. A code of -2 reports a duplicate fault code or short
            // name. Any other code reports a generic save failure.
            switch (ret)
            {
                case 0:
                    return true;
                case -2:
                    AppUtils.CheckError(true,"故障编号或简称重复，请修改后再保存！");
                    break;
                default:
                    AppUtils.CheckError(true, "故障保存失败！");
                    break;
            }
            }
            // Reached after the error branches, when AppUtils.CheckError has returned without
            // throwing.
            return false;
        }
        
    }
}
