using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// This page only runs the base initialization and adds no behaviour of its own.
    /// </summary>
    public class CarpaClient : Page
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
