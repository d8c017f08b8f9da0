using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's home page (NavigatePage) and of its icon layout
    /// dialog (NavSetting).
    /// </summary>
    public class NavPageServiceProxy : PageServiceProxy
    {
        public NavPageServiceProxy()
            : base("CarpaServer/CarpaServer.NavPageService.ajax")
        {
        }

        /// <summary>
        /// The icon layout of the home page tab navName for the user userId.
        /// </summary>
        public IList GetIconConfig(string userId, string navName, int traDevVersion)
        {
            return Invoke<IList>("GetIconConfig", new HashObject(new string[] { "userId", "navName", "traDevVersion" }, new object[] { userId, navName, traDevVersion }));
        }

        /// <summary>
        /// Stores the icon layout buttons of the home page tab navName for the user userId.
        /// </summary>
        public void SaveIconConfig(string navName, string userId, string traDevVersion, IList buttons)
        {
            Invoke("SaveIconConfig", new HashObject(new string[] { "navName", "userId", "traDevVersion", "buttons" }, new object[] { navName, userId, traDevVersion, buttons }));
        }

        /// <summary>
        /// The functions an icon may open (each with its "navigateurl").
        /// </summary>
        public IList GetIconFunction()
        {
            return Invoke<IList>("GetIconFunction", new HashObject());
        }

        /// <summary>
        /// The employees a layout may be copied to (each with its "etypeid").
        /// </summary>
        public IList GetUser()
        {
            return Invoke<IList>("GetUser", new HashObject());
        }

        /// <summary>
        /// The address of the company logo shown on the home page.
        /// </summary>
        public string GetLoge()
        {
            return Invoke<string>("GetLoge", new HashObject());
        }

        /// <summary>
        /// The month's figures of the home page captions (saletotal, buytotal, stocktotal, ...).
        /// </summary>
        public IHashObject GetMainPageCaption()
        {
            return Invoke<IHashObject>("GetMainPageCaption", new HashObject());
        }

        /// <summary>
        /// The rows of home page grid flag (0 sale, 1 buy, ...), handed to onSuccess.
        /// </summary>
        public void GetMainPageGrid(int flag, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetMainPageGrid", new HashObject(new string[] { "flag" }, new object[] { flag }), onSuccess);
        }

        /// <summary>
        /// The monthly chart data of home page chart flag (0 sale, 1 buy, ...).
        /// </summary>
        public IList GetMainPageData(int flag)
        {
            return Invoke<IList>("GetMainPageData", new HashObject(new string[] { "flag" }, new object[] { flag }));
        }
    }
}
