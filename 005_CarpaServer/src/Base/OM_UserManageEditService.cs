/*
 * Login-required user editor: Save and EditData pass the whole posted object as parameters to the
 * insert or update login-user procedure and return that procedure's return value to the page.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using CarpaServer.Common;
namespace CarpaServer.Base
{
   [NeedLogin]
    public class OM_UserManageEditService: PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        [WebMethod]
        public int Save(HashObject obj)

        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteReturnValueProcedure("Gp_InsertOM_LoginUsers", obj);
               
            }
        }

         [WebMethod]
        public int EditData(HashObject obj)

        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteReturnValueProcedure( "Gp_UpdateOM_LoginUsers", obj );

            }
        }

                 
    }
}
