using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Galbenia.Web.Script;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// What the .ajax handler knows of one web service class: its [WebMethod] methods by name,
    /// whether it runs with the session, and whether it needs a logged-in user.
    /// The service path is "&lt;path&gt;/&lt;Namespace.Class&gt;.ajax": the class is looked up in the
    /// assembly that the path names (Platform.RegisterPathMap, else the path itself), then in the
    /// loaded assemblies.
    /// </summary>
    internal class WebServiceData
    {
        private static readonly Hashtable cache = Hashtable.Synchronized(new Hashtable(StringComparer.OrdinalIgnoreCase));

        private readonly WebServiceTypeData typeData;
        private readonly Dictionary<string, WebServiceMethodData> methods = new Dictionary<string, WebServiceMethodData>();
        private readonly JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
        private readonly bool requiresSession;
        private readonly bool needLogin;

        internal WebServiceData(Type type)
        {
            typeData = new WebServiceTypeData(type);
            WebServiceAttribute service = (WebServiceAttribute)Attribute.GetCustomAttribute(type, typeof(WebServiceAttribute), true);
            requiresSession = service != null && service.EnableSession;
            needLogin = type.IsDefined(typeof(NeedLoginAttribute), true) && !type.IsDefined(typeof(NoNeedLoginAttribute), true);

            foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                WebMethodAttribute attribute = (WebMethodAttribute)Attribute.GetCustomAttribute(method, typeof(WebMethodAttribute), true);
                if (attribute == null) continue;
                WebServiceMethodData existing;
                // A method hidden with "new" in a derived class wins over the base class's.
                if (methods.TryGetValue(method.Name, out existing)
                    && !existing.MethodInfo.DeclaringType.IsAssignableFrom(method.DeclaringType))
                {
                    continue;
                }
                WebServiceMethodData data = new WebServiceMethodData(this, method, attribute);
                if (existing != null && existing.MethodInfo.DeclaringType == method.DeclaringType) overloads.Add(data);
                else methods[method.Name] = data;
            }
        }

        private readonly List<WebServiceMethodData> overloads = new List<WebServiceMethodData>();

        /// <summary>
        /// Of the overloads of methodData's name, the first whose parameters the request names.
        /// </summary>
        internal WebServiceMethodData GetMethodData(WebServiceMethodData methodData, ICollection<string> names)
        {
            foreach (WebServiceMethodData data in overloads)
                if (data.MethodName == methodData.MethodName && !methodData.ParameterDataDictionary.Keys.All(names.Contains) && data.ParameterDataDictionary.Keys.All(names.Contains)) return data;
            return methodData;
        }

        internal WebServiceTypeData TypeData { get { return typeData; } }

        internal JavaScriptSerializer Serializer { get { return serializer; } }

        internal bool RequiresSession { get { return requiresSession; } }

        internal bool NeedLogin { get { return needLogin; } }

        internal int MethodCount { get { return methods.Count; } }

        internal WebServiceMethodData GetMethodData(string methodName)
        {
            WebServiceMethodData data;
            if (!methods.TryGetValue(methodName, out data))
            {
                throw new ArgumentException(String.Format("Unknown web method {0} of {1}.", methodName, typeData.Type.FullName));
            }
            return data;
        }

        /// <summary>
        /// servicePath is application relative, without "~/": "CarpaServer/CarpaServer.Vip.FzService.ajax".
        /// </summary>
        internal static WebServiceData GetWebServiceData(string servicePath)
        {
            WebServiceData data = (WebServiceData)cache[servicePath];
            if (data == null)
            {
                data = new WebServiceData(FindServiceType(servicePath));
                cache[servicePath] = data;
            }
            return data;
        }

        private static Type FindServiceType(string servicePath)
        {
            string path = servicePath.Replace('\\', '/');
            int slash = path.LastIndexOf('/');
            string fileName = slash >= 0 ? path.Substring(slash + 1) : path;
            if (!fileName.EndsWith(".ajax", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Invalid web service path: " + servicePath);
            }
            string typeName = fileName.Substring(0, fileName.Length - ".ajax".Length);

            Type type = null;
            if (slash > 0)
            {
                string pathName = path.Substring(0, slash);
                int first = pathName.LastIndexOf('/');
                pathName = first >= 0 ? pathName.Substring(first + 1) : pathName;
                string assemblyName = (string)Configuration.GalbeniaWebSection.ApplicationSettings.PathMap[pathName] ?? pathName;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (String.Equals(assembly.GetName().Name, assemblyName, StringComparison.OrdinalIgnoreCase))
                    {
                        type = assembly.GetType(typeName, false, true);
                        break;
                    }
                }
            }
            if (type == null)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(typeName, false, true);
                    if (type != null) break;
                }
            }
            if (type == null || !(typeof(WebServiceBase).IsAssignableFrom(type) || typeof(Controller).IsAssignableFrom(type)))
            {
                throw new InvalidOperationException("Web service not found: " + servicePath);
            }
            return type;
        }
    }

    internal sealed class WebServiceTypeData
    {
        private readonly Type type;

        internal WebServiceTypeData(Type type)
        {
            this.type = type;
        }

        internal Type Type { get { return type; } }
    }

    /// <summary>
    /// A parameter of a web method and its position in the call.
    /// </summary>
    internal sealed class WebServiceParameterData
    {
        private readonly ParameterInfo parameterInfo;
        private readonly int index;

        internal WebServiceParameterData(ParameterInfo parameterInfo, int index)
        {
            this.parameterInfo = parameterInfo;
            this.index = index;
        }

        internal ParameterInfo ParameterInfo { get { return parameterInfo; } }

        internal int Index { get { return index; } }
    }
}
