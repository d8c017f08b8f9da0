using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Configuration;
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

        [Fact]
        public void TheSectionsPanelStylesAreReadByIndex()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "panelStyles.config");
            File.WriteAllText(file, "<configuration><configSections><section name=\"galbenia.web\" type=\"Galbenia.Web.Configuration.GalbeniaWebSection, Galbenia.Web\" /></configSections>" +
                "<galbenia.web><panelStyles><add name=\"blue\" cssClass=\"BluePanel\" /></panelStyles></galbenia.web></configuration>");
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = file };
            GalbeniaWebSection section = (GalbeniaWebSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("galbenia.web");

            Assert.Equal("blue", section.PanelStyles[0].Name);
        }
    }
}
