/*
 * Serves script calls to web service methods. A factory picks a handler variant from the session
 * needs and the X-ServerAsync header. The handler then checks login, reads POST parameters from a
 * JSON body (optionally gzip) or from a multipart form with files, invokes the method by
 * reflection and writes the serialized result. Any exception on that path becomes an error object
 * in the response, with status 500 and extra headers for JSON callers. Client type headers decide
 * UTF-8 response encoding and whether large results are gzip-compressed, against a threshold read
 * once from app settings in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Web.SessionState;
using System.Globalization;
using Galbenia.Web.Script;
using Galbenia.Web.Common;
using Galbenia.Web.Handlers;
using System.Configuration;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// 负责处理包括页面和Web服务调用客户端请求的HTTP Handler
    /// </summary>
    internal class AjaxHandler : IHttpHandler
    {
        /// <summary>
        /// Matched as a prefix of request content types, so a value with a charset suffix still
        /// counts as JSON.
        /// </summary>
        private const string JsonContentType = "application/json";

        /// <summary>
        /// Set only by the factory right after construction; ProcessRequest relies on it to know
        /// which method to run.
        /// </summary>
        private WebServiceMethodData _webServiceMethodData;

        /// <summary>
        /// 处理web service调用的工厂方法
        /// </summary>
        /// <param name="context">HttpContext</param>
        /// <returns>IHttpHandler</returns>
        internal static IHttpHandler CreateHandler(HttpContext context)
        {
            //读取调用的服务名
            if (context.Request.PathInfo.Length < 2 || context.Request.PathInfo[0] != '/')
                throw new InvalidOperationException("Invalid web service call, expected path info of /js/<Method>.");
            // The service path is the app-relative file path with its first two characters
            // removed, e.g. "~/svc/Orders.asmx" gives "svc/Orders.asmx".
            string servicePath = context.Request.AppRelativeCurrentExecutionFilePath.Substring(2);

            WebServiceData wsdata = WebServiceData.GetWebServiceData(servicePath);
            // Path info "/Save" gives method name "Save"; the check above guarantees at least one
            // character after the slash.
            string methodName = context.Request.PathInfo.Substring(1);

            // Only the exact header value "true" selects an async variant.
            return CreateHandler(wsdata, methodName,
                context.Request.Headers["X-ServerAsync"] == "true");
        }

        private static IHttpHandler CreateHandler(WebServiceData webServiceData,
            string methodName, bool serverAsync)
        {
            WebServiceMethodData methodData = webServiceData.GetMethodData(methodName);
            AjaxHandler result;

            // Session state is needed if either the service or the method asks for it; the async
            // choice is tested first, so an async call never gets the read-only session handler.
            if (webServiceData.RequiresSession || methodData.RequiresSession)
            {
                if (serverAsync)
                    result = new AjaxAsyncHandlerWithSession();
                else if (methodData.ReadOnlySession)
                    result = new AjaxHandlerWithReadOnlySession();
                else
                    result = new AjaxHandlerWithSession();
            }
            else
            {
                result = serverAsync ? new AjaxAsyncHandler() :
                    new AjaxHandler();
            }

            // The result is typed AjaxHandler, so every variant assigned above must derive from it
            // to receive the method data.
            result._webServiceMethodData = methodData;

            return result;
        }

        /// <summary>
        /// Called before each invocation so results are not cached on the server and have a max-age
        /// of zero for clients.
        /// </summary>
        private static void InitializeCachePolicy(HttpContext context)
        {
            context.Response.Cache.SetNoServerCaching();
            context.Response.Cache.SetMaxAge(TimeSpan.Zero);
        }

        #region 读取请求中的参数及调用方法

        /// <summary>
        /// A null content type counts as not JSON.
        /// </summary>
        private static bool IsJsonCall(string contentType)
        {
            return contentType != null && contentType.StartsWith(JsonContentType);
        }

        private static bool IsJsonCall(HttpContext context)
        {
            return IsJsonCall(context.Request.ContentType);
        }

        /// <summary>
        /// Non-JSON calls, such as multipart uploads, are answered as text/html.
        /// </summary>
        private static string GetResponseContentType(bool isJsonCall)
        {
            return isJsonCall ? JsonContentType : "text/html";
        }

        #region GetRawParamsFromPostRequest

        /// <summary>
        /// Returns a map from parameter name to raw value: JSON bodies are deserialized directly,
        /// while a multipart form is folded into one dictionary passed as the method's only
        /// argument.
        /// </summary>
        private static IDictionary<string, object> GetRawParamsFromPostRequest(HttpContext context,
            JavaScriptSerializer serializer, WebServiceMethodData methodData)
        {
            HttpRequest request = context.Request;

            string contentType = request.ContentType;

            if (contentType.StartsWith(JsonContentType))
            {
                string paramString;
                // Tick counts around the body read give the upload time in milliseconds for the
                // log item.
                int tc = Environment.TickCount;
                // Only the exact header value "gzip" triggers decompression, and that branch
                // decodes as UTF-8.
                if (request.Headers["Content-encoding"] == "gzip")
                {
                    GZipStream stream = new GZipStream(request.InputStream,
                        CompressionMode.Decompress);
                    StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                    paramString = reader.ReadToEnd();
                }
                else
                {
                    TextReader reader = new StreamReader(request.InputStream);
                    paramString = reader.ReadToEnd();
                }

                //读取上行流耗时
                int tc2 = Environment.TickCount - tc;
                // Only a WebLogItem receives the network read time; any other item, or none, is
                // skipped.
                LogItem item = LogQueue.GetLogItem(context);
                if (item is WebLogItem)
                {
                    ((WebLogItem)item).ReadNetworkElapsed = tc2;
                }

                // An empty body yields an empty dictionary rather than a deserialization call.
                if (String.IsNullOrEmpty(paramString))
                    return new Dictionary<string, object>();

                return serializer.Deserialize<IDictionary<string, object>>(paramString);
            }
            else if (contentType.StartsWith("multipart/form-data"))
            {
                // Upload methods must have exactly one parameter, which receives the whole form
                // payload.
                if (methodData.ParameterDatas.Count != 1)
                {
                    throw new InvalidOperationException(String.Format(
                        "文件上传的接收方法“{0}”参数只能是一个，现在是 {1} 个",
                        methodData.MethodName, methodData.ParameterDatas.Count));
                }

                //Rokh浏览器不支持UTF8编码，需要特殊处理
                if (request.UserAgent.IndexOf("Rokh") >= 0
                    || request.UserAgent.IndexOf("Dalvik/") >= 0)
                {
                    // Setting the encoding here, before Request.Form is read below, makes the form
                    // fields of these user agents decode as UTF-8.
                    request.ContentEncoding = Encoding.UTF8;
                }

                IDictionary<string, object> p;
                // Non-file fields arrive as JSON text in the "_dataField" form field.
                string json = request.Form["_dataField"];

                if (String.IsNullOrEmpty(json))
                {
                    p = new Dictionary<string, object>();
                }
                else
                {
                    p = serializer.Deserialize<IDictionary<string, object>>(json);
                }

                HttpPostedFile postedFile;
                // Each uploaded file is stored under its form key, replacing any JSON entry with
                // the same name.
                foreach (string key in request.Files.AllKeys)
                {
                    postedFile = request.Files[key];

                    p[key] = postedFile;
                }

                IDictionary<string, object> parameters = new Dictionary<string, object>();

                string parName = null;

                // Takes the name of the first parameter only; the count check above means it is
                // the sole one.
                foreach (WebServiceParameterData d in methodData.ParameterDatas)
                {
                    parName = d.ParameterInfo.Name;
                    break;
                }

                // For example, a method with parameter "data", _dataField {"id":5} and a file
                // under key "doc" gives {"data": {"id":5, "doc": file}}.
                parameters.Add(parName, p);

                return parameters;
            }
            else
            {
                throw new InvalidOperationException("不支持的 ContentType：" + contentType);
            }
        }

        #endregion

        private static IDictionary<string, object> GetRawParams(WebServiceMethodData methodData,
            HttpContext context)
        {
            // Only POST is accepted; any other verb throws, and ExecuteWebServiceCall turns that
            // into an error response.
            if (context.Request.HttpMethod == "POST")
            {
                return GetRawParamsFromPostRequest(context, methodData.Owner.Serializer, methodData);
            }
            else
            {
                //关闭Get来源请求支持
                throw new InvalidOperationException(String.Format(
                    CultureInfo.CurrentCulture,
                    "An attempt was made to call the method '{0}' using a {1} request, which is not allowed.",
                    methodData.MethodName, "GET"));
            }
        }

        private static void InvokeMethod(HttpContext context, WebServiceMethodData methodData,
            IDictionary<string, object> rawParams)
        {
            InitializeCachePolicy(context);

            //反射调用webservice方法
            object webServiceObject = null;
            // Instance methods get a fresh object per call from its parameterless constructor;
            // static methods get a null target.
            if (!methodData.IsStatic)
                webServiceObject = Activator.CreateInstance(methodData.Owner.TypeData.Type);

            LogItem item = LogQueue.GetLogItem(context);

            // Starts at -1 when there is no log item and at 0 otherwise; it is passed by ref so
            // the call can report execution time, stored only when a log item exists.
            long execElapsedTime = item == null ? -1 : 0;

            object returnValue;

            try
            {
                returnValue = methodData.CallMethodFromRawParams(webServiceObject,
                    rawParams, ref execElapsedTime);
            }
            finally
            {
                // Runs in finally so the created instance is checked for disposal even when the
                // method throws.
                if (webServiceObject != null)
                {
                    InternalUtils.CheckDispose(webServiceObject, methodData.MethodName);
                }
            }

            if (item != null)
            {
                item.BusinessElapsedMilliseconds = execElapsedTime;
            }

            //返回结果

            context.Response.ContentType = GetResponseContentType(IsJsonCall(context));

#pragma warning disable 612
            JavaScriptSerializer.SerializationFormat format = context.Request.Headers["X-JSONFormat"] == "true"
                ? JavaScriptSerializer.SerializationFormat.SimpleJson
                : JavaScriptSerializer.SerializationFormat.Json;
#pragma warning restore 612

            string returnString = methodData.Owner.Serializer.Serialize(returnValue, format);

            // A null serialization result writes no body at all.
            if (returnString != null)
            {
                bool isSilverlightClient, isV5Client;
                InitResponseEncoding(context, out isSilverlightClient, out isV5Client);

                HttpResponse response = context.Response;

                // Gzip is used only for SLJson or V5 clients, with compression enabled, a result
                // longer than the threshold in characters and the ResourceHandler check passing;
                // with the default 1024, a 1500-character result is compressed and a
                // 1024-character one is not.
                if ((isSilverlightClient || isV5Client) && compressionEnabled
                    && returnString.Length > dataCompressThreshold
                    && ResourceHandler.IsCompressionEnabled(context, true))
                {
                    response.AddHeader("Content-encoding", "gzip");
                    
                    // The true flag leaves the response stream open when the gzip stream is closed
                    // to flush its trailer.
                    Stream stream = new GZipStream(response.OutputStream, CompressionMode.Compress, true);

                    // Bytes use the response encoding, which InitResponseEncoding has just set to
                    // UTF-8 for these client types.
                    byte[] bytes = response.ContentEncoding.GetBytes(returnString);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                else
                {
                    response.Write(returnString);
                }
            }
        }

        internal static void InitResponseEncoding(HttpContext context,
            out bool isSilverlightClient, out bool isV5Client)
        {
            // "SLJson" marks a Silverlight client and "V5" a V5 client; either forces UTF-8, and
            // any other value leaves the encoding untouched.
            string clientType = context.Request.Headers["X-ClientType"];

            isSilverlightClient = clientType == "SLJson";
            isV5Client = clientType == "V5";

            if (isSilverlightClient || isV5Client)
            {
                context.Response.ContentEncoding = Encoding.UTF8;
            }
        }

        /// <summary>
        /// 压数据到响应流
        /// </summary>
        /// <param name="context"></param>
        /// <param name="methodData"></param>
        internal static void ExecuteWebServiceCall(HttpContext context, WebServiceMethodData methodData)
        {
            // Failures from the login check, parameter parsing and invocation all reach
            // WriteExceptionJsonString, so the client gets an error payload instead of an
            // unhandled exception.
            try
            {
                //检测是否登入
                if (!LoginPageInfo.CheckHasLogin(context, 
                    methodData.Owner.NeedLogin && methodData.NeedLogin))
                {
                    // Login is demanded only when both the service and the method require it; this
                    // exception is caught below like any other.
                    throw new Exception("会话已失效，请重新登录！");
                }

                //读请求参数
                IDictionary<string, object> rawParams = GetRawParams(methodData, context);
                // Re-resolves the method data using the names of the supplied parameters, and the
                // invocation uses the returned data.
                methodData = methodData.Owner.GetMethodData(methodData, rawParams.Keys);

                //序列化结果到响应流
                InvokeMethod(context, methodData, rawParams);
            }
            catch (Exception ex)
            {
                WriteExceptionJsonString(context, ex);
            }
        }

        #endregion

        /// <summary>
        /// 写出异常信息到响应流
        /// </summary>
        /// <param name="context"></param>
        /// <param name="ex"></param>
        internal static void WriteExceptionJsonString(HttpContext context, Exception ex)
        {
            // Clearing discards any partial output, including a gzip Content-encoding header added
            // before the failure.
            context.Response.ClearHeaders();
            context.Response.ClearContent();
            context.Response.Clear();

            bool asJson = IsJsonCall(context);
            context.Response.ContentType = GetResponseContentType(asJson);

            bool isSilverlightClient, isV5Client;

            InitResponseEncoding(context, out isSilverlightClient, out isV5Client);

            // Reflection wraps the method's exception in TargetInvocationException; unwrapping one
            // level reports the method's own exception.
            if (ex is TargetInvocationException)
            {
                ex = ex.InnerException;
            }

            string message = ex.Message;
            
            if (ex is OutOfMemoryException)
            {
                message = "服务器内存不够，请关掉部分窗口后重试！";
            }

            object error;

            // V5 clients get only the message; others also get the stack trace and exception type
            // name.
            if (!isV5Client)
            {
                error = new _ScriptWebServiceError(message, ex.StackTrace, ex.GetType().FullName);
            }
            else
            {
                error = new HashObject(new string[] { @"Message" }, new object[] { message });
            }

            string serializeString = JavaScriptSerializer.SerializeInternal(error);

            // JSON callers other than Silverlight get status 500 plus jsonerror and jsonmessage
            // headers; Silverlight and non-JSON callers get the body without a status change.
            if (asJson && !isSilverlightClient)
            {
                context.Response.StatusCode = 500;
                context.Response.StatusDescription = HttpWorkerRequest.GetStatusDescription(500);
                context.Response.AddHeader("jsonerror", "true");

                // The header message for out-of-memory differs from the one already serialized
                // into the body.
                if (ex is OutOfMemoryException)
                {
                    message = "结果记录数太大，请调整查询条件后重试";
                }

                context.Response.AddHeader("jsonmessage", message);
                context.Response.ContentType = context.Response.ContentType + "; charset=utf-8";
                // The writer encodes UTF-8 without a byte order mark, matching the charset
                // appended above.
                StreamWriter writer = new StreamWriter(context.Response.OutputStream,
                    new UTF8Encoding(false));
                using (writer)
                {
                    writer.Write(serializeString);
                    writer.Flush();
                }
            }
            else
            {
                context.Response.Write(serializeString);
            }

            // Logging happens after the response is written, and only for exceptions NeedLog
            // selects.
            if (InternalUtils.NeedLog(ex))
            {
                InternalUtils.LogError("WebService调用出错", ex, context.Request, context.Session);
            }
        }

        #region IHttpHandler 成员

        /// <summary>
        /// Virtual so the handler variants can run the call their own way.
        /// </summary>
        public virtual void ProcessRequest(HttpContext context)
        {
            ExecuteWebServiceCall(context, _webServiceMethodData);
        }

        public bool IsReusable
        {
            // Each instance carries per-call method data, so it is never reused.
            get { return false; }
        }

        #endregion

        #region Compression

        private static bool compressionEnabled = true;
        /// <summary>
        /// Defaults apply unless the static constructor reads a setting.
        /// </summary>
        private static int dataCompressThreshold = 1024;

        static AjaxHandler()
        {
            // A missing or empty setting keeps the defaults; a non-negative integer replaces the
            // threshold (0 compresses any non-empty result); anything else, such as "-1" or "abc",
            // turns compression off.
            string val = ConfigurationManager.AppSettings["Silverlight.DataCompressThreshold"];

            if (!String.IsNullOrEmpty(val))
            {
                int tmp;

                if (Int32.TryParse(val, out tmp) && tmp >= 0)
                {
                    dataCompressThreshold = tmp;
                }
                else
                {
                    compressionEnabled = false;
                }
            }
        }

        #endregion
    }
}
