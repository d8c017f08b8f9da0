/*
 * Holds one work-reminder message about a bill: bill code, internal bill id, prompt text, bill
 * type, sender and receiver ids, and optional sender IP, receiver IP and port. Values enter
 * through one of the two constructors or through the property setters, and are read back through
 * the properties. Every string property turns a null field into string.Empty on read, so a reader
 * never sees null, even for fields a constructor skipped.
 */
namespace AlsaLix
{
    /// <summary>
    /// 工作提醒单据消息实体类：负责消息内容的定义和转换
    /// </summary>
    public class BillMessage
    {
        private string billcode; //单据编号
        private string billnumberid; //单据内码
        private string message; //提示信息
        /// <summary>
        /// No constructor sets the sender IP; only the SenderIP setter fills it, so it reads as
        /// empty until then.
        /// </summary>
        private string senderip; //发送端IP
        private string reciverip; //接收端IP
        /// <summary>
        /// The port is kept as text, not a number, and nothing here checks that it parses.
        /// </summary>
        private string port; //服务端口
        /// <summary>
        /// An int with no null mapping, so an unset bill type reads as 0.
        /// </summary>
        private int billtype; //单据类型
        private string senderid; //发送者ID
        private string reciverid; //接收着ID


        #region 构造

        /// <summary>
        /// Leaves every string field null and the bill type 0; the getters report the strings as
        /// empty.
        /// </summary>
        public BillMessage()
        { 
        }

        /// <summary>
        /// 初始化工作提醒消息
        /// </summary>
        /// <param name="billcode">单据编号</param>
        /// <param name="billnumberid">单据内码</param>
        /// <param name="message">提示信息</param>
        /// <param name="reciverip">接收方IP</param>
        /// <param name="port">端口</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="senderid">发送者ID</param>
        /// <param name="reciverid">接收者ID</param>
        public BillMessage(string billcode,string billnumberid,string message,string reciverip,string port,int billtype,string senderid,string reciverid)
        {
            // Sets every field except the sender IP.
            this.billcode = billcode;
            this.billnumberid = billnumberid;
            this.message = message;
            this.reciverip = reciverip;
            this.port = port;
            this.billtype = billtype;
            this.senderid = senderid;
            this.reciverid = reciverid;
        }

        /// <summary>
        /// 初始化工作提醒消息（不包含IP信息）
        /// </summary>
        /// <param name="billnumberid">单据内码</param>
        /// <param name="message">提示信息</param>
        /// <param name="reciverid">接收者ID</param>
        /// <param name="senderid">发送者ID</param>
        /// <param name="billtype">单据类型</param>
        public BillMessage(string billnumberid, string message, string reciverid,string senderid,int billtype)
        {
            // This shorter form leaves bill code, sender IP, receiver IP and port null, and the
            // getters return them as empty strings.
            this.billnumberid = billnumberid;
            this.message = message;
            this.reciverid = reciverid;
            this.senderid = senderid;
            this.billtype = billtype;
        }
        #endregion
        /// <summary>
        /// 发送者Id
        /// </summary>
        public string SenderID
        {
            set { this.senderid = value; }
            // Null maps to string.Empty here and in every other string getter; the setter stores
            // null as given, so the mapping happens only on read.
            get { return this.senderid==null?string.Empty:this.senderid; }
        }
        /// <summary>
        /// 接收者Id
        /// </summary>
        public string ReciverID
        {
            set { this.reciverid = value; }
            get { return this.reciverid == null ? string.Empty : this.reciverid; }
        }
        /// <summary>
        /// 单据类型
        /// </summary>
        public int BillType
        {
            set{ this.billtype = value; }
            get { return this.billtype; }
        }

        /// <summary>
        /// 单据内码
        /// </summary>
        public string BillNumberID
        {
            get { return this.billnumberid==null?string.Empty:this.billnumberid; }
            set { this.billnumberid = value; }
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillCode
        {
            get { return this.billcode==null?string.Empty:this.billcode; }
            set { this.billcode = value; }
        }
        

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Message
        {
            get { return this.message==null?string.Empty:this.message; }
            set { this.message = value; }
        }


        /// <summary>
        /// 发送端IP
        /// </summary>
        public string SenderIP
        {
            get { return this.senderip==null?string.Empty:this.senderip; }
            set { this.senderip = value; }
        }

        /// <summary>
        /// 接收端IP
        /// </summary>
        public string ReciverIP
        {
            get { return this.reciverip==null?string.Empty:this.reciverip; }
            set { this.reciverip = value; }
        }


        /// <summary>
        /// 端口
        /// </summary>
        public string Port
        {
            get { return this.port==null?string.Empty:this.port; }
            set { this.port = value; }
        }
    }
}
