// Stands in for the AjaxPro library's handler (no registry serves it), mapped in Web.config to
// ajaxpro/*.ashx. For a type that a page registered, a GET returns the script proxy, one function
// per [AjaxMethod] method, <Namespace>.<Type>.<Method>(args..., callback); the proxy POSTs the
// arguments as a JSON object with the method's name in the X-AjaxPro-Method header, and the
// handler calls the method and answers {"value": result} or {"error": message}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;

namespace AjaxPro
{
    public class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            Type type = Utility.FindType(Path.GetFileNameWithoutExtension(context.Request.FilePath));
            if (type == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            string methodName = context.Request.Headers["X-AjaxPro-Method"];
            if (methodName == null)
                WriteProxy(context, type);
            else
                Invoke(context, type, methodName);
        }

        private static IEnumerable<MethodInfo> AjaxMethods(Type type)
        {
            return type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.IsDefined(typeof(AjaxMethodAttribute), true));
        }

        private static void WriteProxy(HttpContext context, Type type)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            StringBuilder js = new StringBuilder();
            js.Append("(function(){var o=window;").Append(serializer.Serialize(type.FullName))
              .Append(".split('.').forEach(function(n){o=o[n]=o[n]||{};});\n")
              .Append("function call(m,a,cb){var x=new XMLHttpRequest();x.open('POST',")
              .Append(serializer.Serialize(context.Request.Path)).Append(",!!cb);")
              .Append("x.setRequestHeader('Content-Type','application/json');x.setRequestHeader('X-AjaxPro-Method',m);")
              .Append("function r(){var v=JSON.parse(x.responseText);if(v.error)throw new Error(v.error);return v.value;}")
              .Append("if(!cb){x.send(JSON.stringify(a));return r();}")
              .Append("x.onload=function(){var res={};try{res.value=r();}catch(e){res.error=e.message;}cb(res);};x.send(JSON.stringify(a));}\n");
            foreach (MethodInfo method in AjaxMethods(type))
            {
                string[] names = method.GetParameters().Select(p => p.Name).ToArray();
                js.Append("o.").Append(method.Name).Append("=function(")
                  .Append(string.Join(",", names.Concat(new[] { "cb" }))).Append("){return call('")
                  .Append(method.Name).Append("',{").Append(string.Join(",", names.Select(n => n + ":" + n)))
                  .Append("},cb);};\n");
            }
            js.Append("})();");
            context.Response.ContentType = "application/x-javascript";
            context.Response.Write(js.ToString());
        }

        private static void Invoke(HttpContext context, Type type, string methodName)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, object> reply = new Dictionary<string, object>();
            try
            {
                MethodInfo method = AjaxMethods(type).FirstOrDefault(m => m.Name == methodName);
                if (method == null)
                    throw new MissingMethodException(type.FullName, methodName);
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                Dictionary<string, object> args = string.IsNullOrWhiteSpace(body)
                    ? new Dictionary<string, object>()
                    : serializer.Deserialize<Dictionary<string, object>>(body);
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    object value;
                    if (!args.TryGetValue(parameters[i].Name, out value))
                        throw new ArgumentException("missing parameter", parameters[i].Name);
                    values[i] = serializer.ConvertToType(value, parameters[i].ParameterType);
                }
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                reply["value"] = method.Invoke(target, values);
            }
            catch (Exception ex)
            {
                Exception error = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                context.Response.StatusCode = 500;
                context.Response.TrySkipIisCustomErrors = true;
                reply["error"] = error.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(serializer.Serialize(reply));
        }
    }
}
