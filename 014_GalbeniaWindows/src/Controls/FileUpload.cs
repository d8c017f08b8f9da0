using System;
using System.IO;
using System.Net;
using System.Text;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Web.Ajax;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A file editor that sends the file picked to its form's page service: Submit posts it, as
    /// multipart form data, to the service's Method with the form's data beside it (the field
    /// "_dataField", as JSON), the file under the control's DataField (else its name); the server
    /// hands both to the method as its one parameter, and the method's answer to onSuccess.
    /// </summary>
    public class FileUpload : FileEdit
    {
        static readonly JavaScriptSerializer serializer = new JavaScriptSerializer();

        /// <summary>The method of the form's page service that receives the file.</summary>
        public string Method { get; set; }

        public void Submit<T>(WebServiceSucceedEventHandler<T> onSuccess)
        {
            UIUtils.CheckError(File == null, "请先选择要上传的文件");
            Form form = Form;
            PageServiceProxy service = form == null ? null : form.Service;
            UIUtils.CheckError(service == null || string.IsNullOrEmpty(Method), "上传控件“{0}”没有接收文件的服务方法", Name);

            string boundary = "----" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            WritePart(body, boundary, "Content-Disposition: form-data; name=\"_dataField\"", Encoding.UTF8.GetBytes(serializer.Serialize(form.SaveData(true))));
            WritePart(body, boundary, string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream",
                string.IsNullOrEmpty(DataField) ? Name : DataField, File.Name), System.IO.File.ReadAllBytes(File.FullName));
            byte[] end = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
            body.Write(end, 0, end.Length);

            WebClient client = new SessionWebClient();
            client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
            client.Headers[HttpRequestHeader.UserAgent] = "Mozilla/5.0 (compatible; Silverlight)";
            client.UploadDataCompleted += delegate(object sender, UploadDataCompletedEventArgs e)
            {
                T result;
                try
                {
                    if (e.Error != null) throw e.Error;
                    string reply = Encoding.UTF8.GetString(e.Result);
                    object value = string.IsNullOrEmpty(reply) ? null : WebServiceProxy.ToClient(serializer.DeserializeObject(reply));
                    result = value is T ? (T)value : serializer.ConvertToType<T>(value);
                }
                catch (Exception ex)
                {
                    WebServiceProxy.HandleError(ex);
                    return;
                }
                if (onSuccess != null) onSuccess(result);
            };
            client.UploadDataAsync(new Uri(BrowserUtils.ConvertUrl(service.ServicePath + "/" + Method)), "POST", body.ToArray());
        }

        static void WritePart(Stream body, string boundary, string headers, byte[] content)
        {
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\n" + headers + "\r\n\r\n");
            body.Write(head, 0, head.Length);
            body.Write(content, 0, content.Length);
            body.WriteByte((byte)'\r');
            body.WriteByte((byte)'\n');
        }
    }
}
