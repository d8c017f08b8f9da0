// Stands in for the AjaxPro library (no registry serves it): the attribute that marks the methods
// a page's script may call, and Utility.RegisterTypeForAjax, which records the type and adds to
// the page the script tag of its proxy, served by AjaxHandler (ajaxpro/<Type>,<Assembly>.ashx).
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace AjaxPro
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public static class Utility
    {
        // The types that pages registered, by the name that their proxy's URL carries.
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static void RegisterTypeForAjax(Type type)
        {
            string name = type.FullName + "," + type.Assembly.GetName().Name;
            lock (types)
                types[name] = type;
            Page page = HttpContext.Current.Handler as Page;
            if (page != null)
                page.ClientScript.RegisterClientScriptInclude(typeof(Utility), name, VirtualPathUtility.ToAbsolute("~/ajaxpro/" + name + ".ashx"));
        }

        internal static Type FindType(string name)
        {
            Type type;
            lock (types)
                return types.TryGetValue(name, out type) ? type : null;
        }
    }
}
