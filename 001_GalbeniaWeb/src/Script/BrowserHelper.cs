/*
 * Classifies the requesting client from ASP.NET's HttpBrowserCapabilities and the raw user-agent
 * string. The browser-family checks read the capabilities object, the device checks search the
 * user-agent text, and the combined properties are built from those. With a null request both
 * sources stay unset: every check gives false except IsStandard and IsPC, which give true.
 */
#region Import Namespaces

using System;
using System.Web;

#endregion

namespace Galbenia.Web.Script
{
    public class BrowserHelper
    {
        HttpBrowserCapabilities browser;
        /// <summary>
        /// Binds to the request through HttpContext.Current, so this overload needs an active
        /// ASP.NET request.
        /// </summary>
        public BrowserHelper() : this(HttpContext.Current.Request) { }

        private string userAgent = string.Empty;
        public BrowserHelper(HttpRequest request)
        {
            if (request == null) return;
            browser = request.Browser;
            userAgent = request.UserAgent;
        }

        public bool IsIE
        {
            get
            {
                return browser != null && browser.IsBrowser("IE");
            }
        }

        public bool IsStandard
        {
            get
            {
                if (IsIE)
                {
                    // Internet Explorer counts as standard only from major version 8. For example,
                    // version 7 gives false, while every non-IE client gives true.
                    return browser.MajorVersion >= 8;
                }

                return true;
            }
        }

        public bool IsFirefox
        {
            get
            {
                return browser != null && browser.Browser == "Firefox";
            }
        }

        public bool IsSafari
        {
            get
            {
                return browser != null && browser.Browser == "AppleMAC-Safari";
            }
        }

        public bool IsChrome
        {
            get
            {
                // Reports exactly the IsSafari result, which tests the capabilities name
                // "AppleMAC-Safari".
                return IsSafari;
            }
        }

        public bool IsIPad
        {
            get
            {
                return userAgent != null && userAgent.IndexOf("iPad") > -1;
            }
        }

        public bool IsIPhone
        {
            get
            {
                return userAgent != null && userAgent.IndexOf("iPhone") > -1;
            }
        }

        public string UserAgent
        {
            get
            {
                return userAgent ?? string.Empty;
            }
        }

        public bool IsAndroid
        {
            get
            {
                return userAgent != null && userAgent.IndexOf("; Android") > -1;
            }
        }

        public bool IsIOSRokh
        {
            get
            {
                if (IsIPad || IsIPhone)
                {
                    // An iPad or iPhone user agent without the " Safari/" token gives true. IsIPad
                    // or IsIPhone has already ensured userAgent is not null here.
                    return userAgent.IndexOf(" Safari/") < 0;
                }

                return false;
            }
        }

        public bool IsAndroidRokh
        {
            get
            {
                return IsAndroid;
            }
        }

        public bool IsPC
        {
            get
            {
                // True for any user agent that matches none of the iPad, iPhone or Android checks,
                // including an empty one.
                return !IsIPad && !IsIPhone && !IsAndroid;
            }
        }
    }
}
