/*
 * Feeds a selector page with the typeid, typename and comment of every row in dbo.assisttype,
 * loaded once in Initialize.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PH
{
    public class AssistTypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = GetAssistType();
        }

        #region 获辅助类别
        private IHashObjectList GetAssistType()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select typeid,typename,comment from dbo.assisttype";
                IHashObjectList typename = dbHelper.Select(sql);
                // A null result becomes an empty list, so the page always gets a list.
                if (typename == null)
                {
                    typename = new HashObjectList();
                }
                return typename;

            }
        }
        #endregion
    }
}
