using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class MainFrame : Page
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["__MAC"] = this.RequestParams["__MAC"] ?? "";
        }
    }
}
