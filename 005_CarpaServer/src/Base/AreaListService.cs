namespace CarpaServer.Base
{
    using System.Web;
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    /// <summary>
    /// Does nothing beyond what the base page service already does.
    /// </summary>
    public class AreaListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
