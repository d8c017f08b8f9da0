using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using IHashObject = Carpa.Collections.IHashObject;
using HashObject = Carpa.Collections.HashObject;
using HashObjectList = Carpa.Collections.HashObjectList;

namespace Carpa.Net
{
    public delegate void WebServiceSucceedEventHandler();

    public delegate void WebServiceSucceedEventHandler<T>(T result);

    public delegate void WebServiceFailedEventHandler(Exception ex);

    /// <summary>
    /// An error that the server's page service raised; Message is the server's message.
    /// </summary>
    public class ServiceException : Exception
    {
        public ServiceException(string message, string exceptionType, string serverStackTrace)
            : base(message)
        {
            ExceptionType = exceptionType;
            ServerStackTrace = serverStackTrace;
        }

        public string ExceptionType { get; private set; }

        public string ServerStackTrace { get; private set; }
    }

    /// <summary>
    /// Calls the methods of a server page service ("Path/Namespace.Service.ajax"): each call POSTs
    /// its named parameters as a JSON object to &lt;server root&gt;/&lt;path&gt;/&lt;Method&gt;, and the
    /// reply is the JSON of the method's result. The async form reports to onSuccess or onFailure
    /// on the caller's synchronization context; the blocking form returns the result.
    /// </summary>
    public class WebServiceProxy
    {
        const string JsonContentType = "application/json; charset=utf-8";
        static readonly JavaScriptSerializer serializer = new JavaScriptSerializer();
        readonly string servicePath;

        public WebServiceProxy(string servicePath)
        {
            if (string.IsNullOrEmpty(servicePath)) throw new ArgumentNullException("servicePath");
            this.servicePath = servicePath;
            EnableShowWaiting = true;
        }

        int callsInFlight;
        string waitingText;

        /// <summary>
        /// Whether a call asked for with ShowWaiting shows its waiting box (on by default).
        /// </summary>
        public bool EnableShowWaiting { get; set; }

        /// <summary>
        /// Set before a call: the form that owns the proxy (its page's form) is disabled until the
        /// call has answered.
        /// </summary>
        public bool AutoDisableOwningForm { get; set; }

        /// <summary>
        /// The seconds a call may wait for its answer (0: the default of the web request).
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// The id the server gave the page's request (its context's "__RequestId"); pages hand it
        /// on to the proxies they create for the same page.
        /// </summary>
        public ulong RequestId { get; set; }

        /// <summary>
        /// The report of a failed async call that passes no onFailure (else HandleError).
        /// </summary>
        public WebServiceFailedEventHandler FailedCallback { get; set; }

        /// <summary>
        /// Whether a call of this proxy is waiting for its answer.
        /// </summary>
        public bool IsBusy
        {
            get { return callsInFlight > 0; }
        }

        /// <summary>
        /// The page action that created this proxy; its form is the owning form.
        /// </summary>
        internal PageAction OwningAction { get; set; }

        /// <summary>
        /// The next call shows a waiting box (without text) until it has answered.
        /// </summary>
        public void ShowWaiting(System.Windows.UIElement waitingParentElement)
        {
            ShowWaiting(waitingParentElement, null);
        }

        /// <summary>
        /// The next call shows waitingText in a waiting box until it has answered.
        /// </summary>
        public void ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText)
        {
            this.waitingText = waitingText ?? string.Empty;
        }

        /// <summary>
        /// Starts a call: counts it, shows the waiting box and disables the owning form as asked;
        /// the returned action undoes that when the call has answered.
        /// </summary>
        Action BeginCall()
        {
            callsInFlight++;
            IWaitingProgressor waiting = EnableShowWaiting && waitingText != null ? ShowWaitingBox(waitingText) : null;
            Action enableForm = AutoDisableOwningForm && OwningAction != null ? DisableOwningForm() : null;
            waitingText = null;
            AutoDisableOwningForm = false;
            return delegate
            {
                callsInFlight--;
                if (waiting != null) waiting.Hide();
                if (enableForm != null) enableForm();
            };
        }

        // ShowWaitingBox and DisableOwningForm stand apart from BeginCall, so that a call without a
        // waiting box or an owning form touches no System.Windows type.
        static IWaitingProgressor ShowWaitingBox(string text)
        {
            return UIUtils.ShowWaitingProgressor(text);
        }

        /// <summary>
        /// Disables the owning form until the returned action runs.
        /// </summary>
        Action DisableOwningForm()
        {
            Form form = OwningAction.Form;
            if (form == null) return null;
            form.IsEnabled = false;
            return delegate { form.IsEnabled = true; };
        }

        public string ServicePath
        {
            get { return servicePath; }
        }

        protected void Invoke(string methodName, IHashObject parameters, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke(methodName, parameters, onSuccess, null);
        }

        protected void Invoke(string methodName, IHashObject parameters, WebServiceSucceedEventHandler onSuccess, WebServiceFailedEventHandler onFailure)
        {
            Invoke<object>(methodName, parameters, delegate(object result)
            {
                if (onSuccess != null) onSuccess();
            }, onFailure);
        }

        protected void Invoke<T>(string methodName, IHashObject parameters, WebServiceSucceedEventHandler<T> onSuccess)
        {
            Invoke(methodName, parameters, onSuccess, null);
        }

        /// <summary>
        /// Without onFailure, a failure goes to FailedCallback, else to HandleError.
        /// </summary>
        protected void Invoke<T>(string methodName, IHashObject parameters, WebServiceSucceedEventHandler<T> onSuccess, WebServiceFailedEventHandler onFailure)
        {
            WebClient client = CreateClient();
            Action endCall = BeginCall();
            client.UploadStringCompleted += delegate(object sender, UploadStringCompletedEventArgs e)
            {
                endCall();
                T result;
                try
                {
                    if (e.Error != null) throw ReadError(e.Error);
                    result = ReadResult<T>(e.Result);
                }
                catch (Exception ex)
                {
                    if (onFailure != null) onFailure(ex);
                    else if (FailedCallback != null) FailedCallback(ex);
                    else HandleError(ex);
                    return;
                }
                if (onSuccess != null) onSuccess(result);
            };
            client.UploadStringAsync(GetMethodUri(methodName), "POST", serializer.Serialize(parameters));
        }

        /// <summary>
        /// The form that reports success and failure alike to onCompleted.
        /// </summary>
        protected void Invoke<T>(string methodName, IHashObject parameters, EventHandler<WebServiceEventArgs<T>> onCompleted)
        {
            Invoke<T>(methodName, parameters, delegate(T result)
            {
                if (onCompleted != null) onCompleted(this, new WebServiceEventArgs<T>(result));
            }, delegate(Exception ex)
            {
                if (onCompleted != null) onCompleted(this, new WebServiceEventArgs<T>(ex));
            });
        }

        /// <summary>
        /// The forms that take the parameters' names and values paired by position.
        /// </summary>
        protected void Invoke(string methodName, string[] names, object[] values, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke(methodName, new HashObject(names, values), onSuccess, null);
        }

        protected void Invoke<T>(string methodName, string[] names, object[] values, WebServiceSucceedEventHandler<T> onSuccess)
        {
            Invoke(methodName, new HashObject(names, values), onSuccess, null);
        }

        protected T Invoke<T>(string methodName, string[] names, object[] values)
        {
            return Invoke<T>(methodName, new HashObject(names, values));
        }

        protected void Invoke(string methodName, IHashObject parameters)
        {
            Invoke<object>(methodName, parameters);
        }

        protected T Invoke<T>(string methodName, IHashObject parameters)
        {
            string reply;
            Action endCall = BeginCall();
            try
            {
                reply = CreateClient().UploadString(GetMethodUri(methodName), "POST", serializer.Serialize(parameters));
            }
            catch (WebException ex)
            {
                throw ReadError(ex);
            }
            finally
            {
                endCall();
            }
            return ReadResult<T>(reply);
        }

        /// <summary>
        /// The default report of a failed call: an AbortException's message, or the error, to the
        /// user.
        /// </summary>
        public static void HandleError(Exception ex)
        {
            UIUtils.ShowException(ex.Message);
            if (!(ex is AbortException)) UIUtils.LogException(ex);
        }

        Uri GetMethodUri(string methodName)
        {
            return new Uri(BrowserUtils.ConvertUrl(servicePath + "/" + methodName));
        }

        WebClient CreateClient()
        {
            WebClient client = new SessionWebClient { Timeout = Timeout };
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = JsonContentType;
            return client;
        }

        /// <summary>
        /// The server answers a failed call with status 500, the header "jsonerror" and the error
        /// as JSON (Message, StackTrace, ExceptionType).
        /// </summary>
        static Exception ReadError(Exception error)
        {
            WebException webError = error as WebException;
            HttpWebResponse response = webError == null ? null : webError.Response as HttpWebResponse;
            if (response == null || response.Headers["jsonerror"] != "true") return error;
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                IHashObject data = ToClient(serializer.DeserializeObject(reader.ReadToEnd())) as IHashObject;
                if (data == null) return error;
                return new ServiceException(data.GetValue<string>("Message"), data.GetValue<string>("ExceptionType"), data.GetValue<string>("StackTrace"));
            }
        }

        static T ReadResult<T>(string reply)
        {
            object value = string.IsNullOrEmpty(reply) ? null : ToClient(serializer.DeserializeObject(reply));
            if (value is T) return (T)value;
            if (value is IList && typeof(T).IsAssignableFrom(typeof(HashObjectList)))
            {
                HashObjectList list = new HashObjectList();
                foreach (object item in (IList)value) list.Add((IHashObject)item);
                return (T)(object)list;
            }
            return serializer.ConvertToType<T>(value);
        }

        /// <summary>
        /// JSON objects read back as the client's HashObject, arrays as lists, at every depth.
        /// </summary>
        internal static object ToClient(object value)
        {
            IDictionary<string, object> dictionary = value as IDictionary<string, object>;
            if (dictionary != null)
            {
                HashObject result = new HashObject();
                foreach (KeyValuePair<string, object> pair in dictionary) result[pair.Key] = ToClient(pair.Value);
                return result;
            }
            if (value is IList && !(value is string))
            {
                List<object> result = new List<object>();
                foreach (object item in (IList)value) result.Add(ToClient(item));
                return result;
            }
            return value;
        }
    }

    /// <summary>
    /// Every call carries the cookies the server set (its session), as the browser that hosted
    /// the client did.
    /// </summary>
    sealed class SessionWebClient : WebClient
    {
        static readonly CookieContainer cookies = new CookieContainer();

        /// <summary>
        /// The proxy's Timeout, in seconds (0: the request's default).
        /// </summary>
        public int Timeout { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            HttpWebRequest httpRequest = request as HttpWebRequest;
            if (httpRequest != null) httpRequest.CookieContainer = cookies;
            if (Timeout > 0) request.Timeout = (int)Math.Min(int.MaxValue, Timeout * 1000L);
            return request;
        }
    }

    /// <summary>
    /// The proxy of one server page service.
    /// </summary>
    public class PageServiceProxy : WebServiceProxy
    {
        public PageServiceProxy(string servicePath)
            : base(servicePath)
        {
        }

        /// <summary>
        /// The page service's _GetServerContextData: the values a form receives when it loads.
        /// </summary>
        internal void GetServerContextData(string formId, IHashObject clientInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("_GetServerContextData", new HashObject(new[] { "formId", "clientInfo" }, formId, clientInfo), delegate(IHashObject data)
            {
                if (data != null && data.ContainsKey("__RequestId")) RequestId = Convert.ToUInt64(data["__RequestId"]);
                onSuccess(data);
            });
        }
    }
}
