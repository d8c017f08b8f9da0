using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Handlers;
using Xunit;

namespace Tests.ServerFramework
{
    public class ResourceHandlerTests
    {
        [Fact]
        public void TheHostPagesResourcesAreServed()
        {
            // What PageTag and the Silverlight tag write into Default.gspx and MainFrame.gspx
            // (R.axd?v=...&r=<path>; no skin name is set, so the skin's folder is "skins//").
            string[] paths =
            {
                "Galbenia.Web/js/galbenia.js", "Galbenia.Web/js/controls.js",
                "Galbenia.Web/skins//skin.css", "Galbenia.Web/skins//skin.js",
                "Galbenia.Web/UI/Silverlight/Silverlight.js", "Galbenia.Web/UI/Silverlight/InstallSilverlight.gif"
            };
            foreach (string path in paths)
            {
                FakeRequest request = new FakeRequest("/R.axd", "", "GET", null, null);
                HttpContext context = request.CreateContext((SessionStateItemCollection)null);
                ResourceHandler.ProcessRequest(context, path, true);
                context.Response.Flush();

                Assert.True(request.Status == 200 && request.ResponseText.Length > 0, path);
            }
        }
    }
}
