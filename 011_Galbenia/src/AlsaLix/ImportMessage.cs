/*
 * Defines two message types. ChatMessage keeps the sender and receiver IPs, port, type and UTF-8
 * text in byte fields it inherits from MessageBase, and ToChatMessage rebuilds one from a
 * delimited packet. BillMessage holds bill data and sender and receiver details, and its string
 * properties read null as empty.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;




namespace AlsaLix
{
    /// <summary>
    /// 聊天消息类
    /// </summary>
    public class ChatMessage : MessageBase
    {
        /// <summary>
        /// Kept as plain text; nothing in this class sets or parses it apart from the property.
        /// </summary>
        string messageDate;
        /// <summary>
        /// 消息发送时间
        /// </summary>
        public string MessageDate
        {
            get { return messageDate; }
            set { messageDate = value; }
        }

        /// <summary>
        /// 发送字符消息名称
        /// </summary>
        public string Message
        {
            get
            {

                // Decodes the whole body as UTF-8; the setter stores the UTF-8 bytes of the given
                // text.
                return System.Text.Encoding.UTF8.GetString(this.body, 0, body.Length);

            }
            set
            {
                this.body = System.Text.Encoding.UTF8.GetBytes(value);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChatMessage()
        {

        }
        /// <summary>
        /// 字符聊天消息
        /// </summary>
        /// <param name="senderIP"></param>
        /// <param name="reciverIP"></param>
        /// <param name="port"></param>
        /// <param name="chatMsgType"></param>
        /// <param name="content"></param>
        public ChatMessage(string senderIP, string reciverIP, string port, ChatMsgType chatMsgType, string content)
        {
            // A null or empty senderIP falls back to the receiver's address, so both IP fields
            // then hold the same bytes.
            if (string.IsNullOrEmpty(senderIP))
                this.senderIP = this.IPStringToBytes(reciverIP);
            else
                this.senderIP = this.IPStringToBytes(senderIP);
            this.reciverIP = this.IPStringToBytes(reciverIP);
            
            // ushort.Parse accepts 0 to 65535 and throws on other text. BitConverter yields two
            // bytes in the machine's byte order: "8080" becomes 0x1F90, stored low byte first on a
            // little-endian machine.
            this.port = BitConverter.GetBytes(ushort.Parse(port));
            this.type = (byte)chatMsgType;

            

            this.body = System.Text.Encoding.UTF8.GetBytes(content);
            
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="senderIP"></param>
        /// <param name="reciverIP"></param>
        /// <param name="port"></param>
        /// <param name="chatMsgType"></param>
        /// <param name="content"></param>
        public ChatMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte chatMsgType, byte[] content)
        {

            // Takes the arrays as given, with no length checks.
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = chatMsgType;
            this.body = content;
        }
        /// <summary>
        /// 转换成聊天消息类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ChatMessage ToChatMessage(byte[] data)
        {
            try
            {
                // The packet is laid out as a delimiter, then the sender IP in bytes 1-4, the
                // receiver IP in 5-8, the port in 9-10, the type in byte 11, the body from byte
                // 12, and a closing delimiter. Both ends must equal SPLIT_CHAR. For a 20-byte
                // packet the body is GetRange(12, 19 - 12), bytes 12 to 18. An empty array, or one
                // under 13 bytes, throws.
                if (data[data.Length - 1] != ConstParameter.SPLIT_CHAR || data[0] != ConstParameter.SPLIT_CHAR)
                    throw new Exception("聊天消息包异常！");
                List<byte> temp = new List<byte>(data);
                return new ChatMessage(temp.GetRange(1, 4).ToArray(), temp.GetRange(5, 4).ToArray(), temp.GetRange(9, 2).ToArray(), temp[11], temp.GetRange(12, (temp.Count - 1) - 12).ToArray());

            }
            catch (Exception ex)
            {
                // Exceptions, including the bad-packet one, are passed back to the caller.
                throw ex;
            }
        }

    }
    /// <summary>
    /// 保存消息类
    /// </summary>
    public class BillMessage
    {
        private string billcode;//单据编号
        private string billnumberid;//单据Id
        private string message;//消息
        private string senderip;//本机Ip地址
        private string reciverip;//接收端Ip地址
        private string port;//ip端口
        private int billtype;//单据类型
        private string senderid;
        private string reciverid;

        /// <summary>
        /// 构造
        /// </summary>
        public BillMessage()
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="billcode"></param>
        /// <param name="billnumberid"></param>
        /// <param name="message"></param>
        /// <param name="reciverip"></param>
        /// <param name="port"></param>
        /// <param name="billtype"></param>
        /// <param name="senderid"></param>
        /// <param name="reciverid"></param>
        public BillMessage(string billcode, string billnumberid, string message, string reciverip, string port, int billtype,string senderid,string reciverid)
        {
            // Stores every argument. senderip is left null, so SenderIP reads as empty.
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
        /// Leaves billcode, both IPs and port null, so their properties read as empty strings.
        /// </summary>
        public BillMessage(string billnumberid, string message,string reciverid,string senderid, int billtype)
        {
            this.billnumberid = billnumberid;
            this.message = message;
            this.reciverid = reciverid;
            this.senderid = senderid;
            this.billtype = billtype;
        }

        /// <summary>
        /// 发送人Id
        /// </summary>
        public string SenderID
        {
            // Reads null as an empty string, as the other string properties below do; BillType
            // defaults to 0 instead.
            get { return senderid ?? string.Empty; }
            set { senderid = value; }
        }

        /// <summary>
        /// 接收人
        /// </summary>
        public string ReciverID
        {
            get { return reciverid ?? string.Empty; }
            set { reciverid = value; }
        }


        /// <summary>
        /// 消息类型
        /// </summary>
        public int BillType
        {
            get { return billtype; }
            set { billtype = value; }
        }

        public string BillNumberID
        {
            get { return billnumberid ?? string.Empty; }
            set { billnumberid = value; }
        }

        public string BillCode
        {
            get { return billcode ?? string.Empty; }
            set { billcode = value; }
        }
        /// <summary>
        /// 文本消息
        /// </summary>
        public string Message
        {
            get { return message ?? string.Empty; }
            set { message = value; }
        }
        /// <summary>
        /// 发送者的Ip
        /// </summary>
        public string SenderIP
        {
            get { return senderip ?? string.Empty; }
            set { senderip = value; }
        }
        /// <summary>
        /// 接收者Ip
        /// </summary>
        public string ReciverIP
        {
            get { return reciverip ?? string.Empty; }
            set { reciverip = value; }
        }
        /// <summary>
        /// 传输端口
        /// </summary>
        public string Port
        {
            get { return port ?? string.Empty; }
            set { port = value; }
        }
    }

   
}
