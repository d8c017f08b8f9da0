/*
 * Backs the dialog that adds or edits a custom column name or column content. Initialize builds
 * the title, prompt and byte limit from the AddOrEdit and FieldOrDetail page parameters.
 * SaveNewValue writes the change through the FZSetCustomField procedure inside a transaction.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.BillCodeSet
{
    /// <summary>
    /// 单据备注设置修改模块
    /// </summary>
    public class BillFieldAddEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The title is built in two steps, e.g. AddOrEdit "Add" with FieldOrDetail "Detail"
            // gives 新增列内容; any AddOrEdit other than Add yields 修改.
            Context["title"] = PageParams["AddOrEdit"].ToString() == "Add" ? "新增" : "修改";
            Context["title"] = Context["title"]
                + (PageParams["FieldOrDetail"].ToString() == "Field" ? "列名" : "列内容");
            Context["edittitle"] = (PageParams["FieldOrDetail"].ToString() == "Field" ? "请输入列名" : "请输入列内容");
            // Names get a 25-byte limit and contents 50; any FieldOrDetail other than Field counts
            // as content.
            Context["MaxByteLength"] = (PageParams["FieldOrDetail"].ToString() == "Field" ? 25 : 50);

            Context["szValue"] = PageParams["CustFieldValue"].ToString();
        }

        [WebMethod]
        public int SaveNewValue(string AddOrEdit, string FieldOrDetail, string CustFieldValue, string EditFieldId, string EditDetailValue)
        {
            string SetType;
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (AddOrEdit == "Add")
                {
                    // SetType is A for add and E for anything else, then 1 for Field and 2
                    // otherwise, e.g. Edit with Detail gives E2.
                    SetType = FieldOrDetail == "Field" ? "A1" : "A2";
                }
                else
                {
                    SetType = FieldOrDetail == "Field" ? "E1" : "E2";
                }

                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("SetType", SetType);
                    dbHelper.AddParameter("SetFileValue", CustFieldValue);
                    dbHelper.AddParameter("SetFileId", EditFieldId);
                    dbHelper.AddParameter("ForeFileValue", EditDetailValue);
                    int rtnValue = dbHelper.ExecuteReturnValueProcedure("FZSetCustomField");
                    dbHelper.CommitTransaction();
                    return rtnValue;
                }
                catch (Exception)
                {
                    // On any failure the transaction is rolled back and the exception rethrown, so
                    // the caller gets the error instead of a return value.
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }
    }
}
