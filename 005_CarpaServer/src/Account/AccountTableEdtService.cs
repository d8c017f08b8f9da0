/*
 * Edit page for one account table. Initialize loads the row for the acid page parameter through
 * WEB_QueryACTable, or starts a blank record stamped with the current time. It derives two
 * read-only flags for the view. SaveAcTable runs GP_SaveAcTable and reports success when the
 * procedure returns 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTableEdtService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject dataobj = GetFormData(PageParams.GetValue<int>("acid"));
            // Null means no row matched the acid, so the page is treated as a new record.
            if (dataobj == null)
            {
                dataobj = new HashObject();                
                dataobj["createdatetime"] = DateTime.Now;
            }
            
            Context["formdata"] = dataobj;
            // A table marked isused is locked. The flag defaults to false when the column is
            // absent, as on a new record.
            Context["tablereadonly"] = dataobj.GetValue<bool>("isused", false);//账表是否自动生成
            Context["gridreadonly"] = GetGridReadOnly(PageParams.GetValue<int>("acid",0));//账表key是否只读
        }

        [WebMethod]
        public bool SaveAcTable(IHashObject hashObject)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteReturnValueProcedure("GP_SaveAcTable",hashObject) == 0;
            }
        }

        /// <summary>
        /// 获取账表信息
        /// </summary>
        /// <param name="acid"></param>
        /// <returns></returns>
        public IHashObject GetFormData(int acid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject hoWhereStatement = new HashObject();
                hoWhereStatement["acid"] = acid;
                IHashObjectList dataList = dbHelper.ProcedureSelect("WEB_QueryACTable", hoWhereStatement);
                // Only the first matching row is used. An empty result gives null.
                return (dataList != null && dataList.Count > 0) ? dataList[0] : null;
            }
        }

        /// <summary>
        /// 判断如果说已经经过修改后，grid里面的账户代码无法再次修改
        /// </summary>
        /// <param name="acid"></param>
        /// <returns></returns>
        public bool GetGridReadOnly(int acid)
        {
            // Without an acid parameter the grid stays editable. With one, it locks as soon as any
            // Ac_Account row has leveal > 1, whatever the acid. For example, a count of 3 gives
            // true.
            if(this.PageParams.ContainsKey("acid"))//如果是查看则没有从表
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    object deleteAcouID = dbHelper.ExecuteScalerSQL("select count(1) from Ac_Account where leveal > 1");
                    return int.Parse(deleteAcouID.ToString()) > 0;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
