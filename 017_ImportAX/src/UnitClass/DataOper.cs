/*
 * Posts a form-encoded string to the address in uri and reads the whole reply as text, encoding
 * and decoding both sides with the system default encoding. The request is kept in a field so that
 * Dispose can abort the most recent one.
 */
using System.Text;
using System.IO;
using System.Net;

namespace ImportAX.UnitClass {
    public class DataOper {
        private System.Net.HttpWebRequest hwr;

        public string uri { get; set; }
        public int timeOut { get; set; }
       

        /// <summary>
        /// http请求
        /// </summary>
        public DataOper() {
            
        }

        public void SendData(string sendData, out string receiveData) {
            receiveData = "";
            // uri must be set before this call, because the request is created from it here.
            hwr = WebRequest.Create(uri) as System.Net.HttpWebRequest;
            hwr.Method = "POST";
            hwr.ContentType = "application/x-www-form-urlencoded";
            // Timeout is in milliseconds, so 1,200,000 gives 20 minutes.
            hwr.Timeout = 1200000;
            hwr.Proxy = null;//先关闭系统代理

            using(Stream myRequestStream = hwr.GetRequestStream()) {
                using(StreamWriter myStreamWriter = new StreamWriter(myRequestStream, Encoding.Default)) {
                    myStreamWriter.Write(sendData);
                    myStreamWriter.Flush();
                }
            }
            // GetResponse throws for error statuses and timeouts, and the exception reaches the
            // caller.
            using(HttpWebResponse response = (HttpWebResponse)hwr.GetResponse()) {
                Stream myResponseStream = response.GetResponseStream();
                using(StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.Default)) {
                    receiveData = myStreamReader.ReadToEnd();
                }
            }
        }
        public void Dispose() {
            if(hwr != null)
                hwr.Abort();
        }
        /// <summary>
        /// Overload for callers that don't need the reply: it is read in full and then dropped.
        /// </summary>
        public void SendData(string sendData) {
            string reData = "";
            this.SendData(sendData, out reData);
        }
    }
}
