/*
 * Sets up a sale plan batch configuration page with two context values: a fixed two-row grid and
 * the SaleTime rows that belong to one plan total.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SalePlan
{
    [NeedLogin]
    public class BatchCongigAllPlanService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            Context["timegrid"] = databind();
            Context["TimeDivide"] = getTimeDivide();
        }

        /// <summary>
        /// Also exposed as a web method, it builds a new list on each call with two rows whose
        /// shareobject values are the fixed labels, in that order.
        /// </summary>
        [WebMethod]
        public IHashObjectList databind()
        {
            IHashObjectList billItems = new HashObjectList();
            IHashObject e = new HashObject();
            e["shareobject"] = "额定";
            IHashObject p = new HashObject();
            p["shareobject"] = "计划";

            billItems.Add(e);
            billItems.Add(p);

            return billItems;
        }
        private IHashObjectList getTimeDivide()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The timeid page parameter is passed as a SQL parameter rather than joined into
                // the text, and the helper is disposed after Select returns.
                dbHelper.AddParameter("@TotalID", PageParams["timeid"].ToString());
                return dbHelper.Select("select *from SaleTime where TotalID=@TotalID");
            }
        }
    }
}
