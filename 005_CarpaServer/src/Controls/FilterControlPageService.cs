/*
 * Prepares a filter control. It copies the caller's "namelist" parameter into the context as text
 * and supplies a fixed list of comparison options.
 */
using Carpa;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Controls
{
    [NeedLogin]
    public class FilterControlPageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // prop
            Context["namelist"] = PageParams["namelist"].ToString();

            //文字符号
            Context["serachlist"] = "相似,<,>,等于";
        }
    }
}
