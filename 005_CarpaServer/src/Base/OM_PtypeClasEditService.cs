/*
 * Page service for product categories: Initialize passes the page parameters to the view as obj,
 * and Save runs the insert procedure and returns the procedure's return value.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    /// <summary>
    /// 商品类别
    /// </summary>
    [NeedLogin]
    public class OM_PtypeClasEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            base.Context["obj"] = base.PageParams;
        }

        [WebMethod]
        public int Save(HashObject obj)
        {
           
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Sets DbName on the caller's object to a fixed table name before it becomes the
                // procedure's parameter set.
                obj["DbName"] = "OM_PtypeClass";
               return db.ExecuteReturnValueProcedure("GP_InsertOm_PytpeClass", obj);
            }


        }

    }
}
