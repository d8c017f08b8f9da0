using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Microsoft.CSharp;

namespace EvteVex.SysUtils
{
    /// <summary>
    /// 动态调用 Web 服务：按服务地址取得 WSDL，生成并编译代理类，以反射调用其方法。
    /// 代理类按地址、类名和缓存键缓存，缓存键变化时重新生成。
    /// </summary>
    public static class WebServiceHelper
    {
        private const string ProxyNamespace = "EvteVex.WebServiceProxy";

        private static readonly Hashtable proxyTypes = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 调用服务地址上 WSDL 所述的第一个服务的方法
        /// </summary>
        public static object InvokeWebService(string url, string methodName, object[] args, string cacheKey = null)
        {
            return InvokeWebService(url, null, methodName, args, cacheKey);
        }

        /// <summary>
        /// 调用服务地址上名为 className 的服务的方法
        /// </summary>
        public static object InvokeWebService(string url, string className, string methodName, object[] args, string cacheKey)
        {
            Type proxyType = GetProxyType(url, className, cacheKey);
            SoapHttpClientProtocol proxy = (SoapHttpClientProtocol)Activator.CreateInstance(proxyType);
            proxy.Url = url;
            MethodInfo method = proxyType.GetMethod(methodName);
            if (method == null)
                throw new MissingMethodException(proxyType.Name, methodName);
            try
            {
                return method.Invoke(proxy, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static Type GetProxyType(string url, string className, string cacheKey)
        {
            string key = url + "|" + className + "|" + cacheKey;
            Type proxyType = (Type)proxyTypes[key];
            if (proxyType != null)
                return proxyType;

            ServiceDescription description;
            using (WebClient client = new WebClient())
            using (Stream stream = client.OpenRead(url + "?WSDL"))
            {
                description = ServiceDescription.Read(stream);
            }
            if (string.IsNullOrEmpty(className))
                className = description.Services[0].Name;

            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
            importer.ProtocolName = "Soap";
            importer.AddServiceDescription(description, null, null);
            CodeNamespace codeNamespace = new CodeNamespace(ProxyNamespace);
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(codeNamespace);
            importer.Import(codeNamespace, unit);

            CompilerParameters parameters = new CompilerParameters(new string[] {
                "System.dll", "System.Xml.dll", "System.Web.Services.dll", "System.Data.dll" });
            parameters.GenerateInMemory = true;
            CompilerResults results;
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                results = provider.CompileAssemblyFromDom(parameters, unit);
            }
            if (results.Errors.HasErrors)
                throw new InvalidOperationException("不能生成 Web 服务代理：" + results.Errors[0].ErrorText);

            proxyType = results.CompiledAssembly.GetType(ProxyNamespace + "." + className, true, true);
            proxyTypes[key] = proxyType;
            return proxyType;
        }
    }
}
