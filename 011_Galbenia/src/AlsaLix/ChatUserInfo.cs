/*
 * Holds a chat user's details and converts them to and from a flat byte record. The record is the
 * id (50 bytes), the name (50), the state (1), the IPv4 address (4), the port (2) and then the
 * connection string, which fills the rest, so the fixed part is 107 bytes. GetBytes writes the
 * fields in that order, and ToUserInfo reads them back at offsets 0, 50, 100, 101, 105 and 107.
 * UserName, UserCode and EtypeID are plain properties and are not part of the record. The string
 * properties convert text to and from UTF-8 byte buffers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace AlsaLix {
    public class ChatUserInfo {
        private string username;

        public string UserName {
            get { return username; }
            set { username = value; }
        }
        private string usercode;

        public string UserCode {
            get { return usercode; }
            set { usercode = value; }
        }

        private string etypeid;

        public string EtypeID {
            get { return etypeid; }
            set { etypeid = value; }
        }

        public override string ToString() {
            return username;
        }

        private byte state;

        /// <summary>
        /// The state is stored as one byte, so the UserStatus value is cast to byte and back.
        /// </summary>
        public CarpaClient.IM.UserStatus State {
            get { return (CarpaClient.IM.UserStatus)state; }
            set { state = (byte)value; }
        }

        private byte[] id = new byte[50];

        public string ID {
            get {
                // All 50 bytes are decoded, so an id shorter than 50 bytes comes back with
                // trailing NUL characters.
                return id != null ? Encoding.UTF8.GetString(id, 0, id.Length) : string.Empty;
            }
            set {
                // The encoded bytes overwrite the buffer from index 0. Bytes past them keep their
                // earlier contents, and more than 50 bytes makes CopyTo throw.
                Encoding.UTF8.GetBytes(value).CopyTo(id, 0);
            }
        }

        private byte[] name = new byte[50];

        public string Name {
            get {
                return name != null ? Encoding.UTF8.GetString(name, 0, name.Length) : string.Empty;
            }
            set {
                Encoding.UTF8.GetBytes(value).CopyTo(name, 0);
            }
        }

        private byte[] ip = new byte[4];
        private byte[] port = new byte[2];

        public string IPAndPort {
            get {
                string sIP = ip != null ? IPBytesToString(ip) : string.Empty;
                // BitConverter uses the machine's byte order, the same order the setter's GetBytes
                // call produces.
                string sPort = port != null ? BitConverter.ToUInt16(port, 0).ToString() : string.Empty;
                return sIP + ":" + sPort;
            }
            set {
                ip = IPStringToBytes(value.Substring(0, value.IndexOf(':')));
                port = BitConverter.GetBytes(UInt16.Parse(value.Substring(value.IndexOf(':') + 1, value.Length - value.Substring(0, value.IndexOf(':')).Length - 1)));
            }
        }

        private byte[] connectionString;

        public string ConnectionString {
            get {
                return connectionString != null ? Encoding.UTF8.GetString(connectionString, 0, connectionString.Length) : string.Empty;
            }
            set {
                connectionString = Encoding.UTF8.GetBytes(value);
            }
        }

        public byte[] GetBytes() {
            List<byte> bytes = new List<byte>();
            try {
                bytes.AddRange(id);
                bytes.AddRange(name);
                bytes.Add(state);
                bytes.AddRange(ip);
                bytes.AddRange(port);
                // A null connectionString, as after the parameterless constructor, makes AddRange
                // throw; the catch then returns the 107 bytes gathered so far.
                bytes.AddRange(connectionString);
                return bytes.ToArray();
            }
            catch (Exception) {
                return bytes.ToArray();
            }
        }

        public static ChatUserInfo ToUserInfo(byte[] data) {
            try {
                List<byte> bytes = new List<byte>(data);
                // Data shorter than 107 bytes makes GetRange throw, and the exception is thrown
                // again. Exactly 107 bytes gives an empty connection string.
                return new ChatUserInfo(bytes.GetRange(0, 50).ToArray(), bytes.GetRange(50, 50).ToArray(), bytes[100], bytes.GetRange(101, 4).ToArray(), bytes.GetRange(105, 2).ToArray(), bytes.GetRange(107, bytes.Count - 107).ToArray());
            }
            catch (Exception e) {
                throw e;
            }
        }

        public ChatUserInfo(string id, string name, string connectionString) {
            Encoding.UTF8.GetBytes(id).CopyTo(this.id, 0);
            Encoding.UTF8.GetBytes(name).CopyTo(this.name, 0);
            this.connectionString = Encoding.UTF8.GetBytes(connectionString);
        }

        /// <summary>
        /// Each array is copied into its fixed buffer from index 0, so a shorter array leaves zero
        /// padding and a longer one throws. connectionString is kept as the same array reference.
        /// </summary>
        public ChatUserInfo(byte[] id, byte[] name, byte state, byte[] ip, byte[] port, byte[] connectionString) {
            id.CopyTo(this.id, 0);
            name.CopyTo(this.name, 0);
            this.state = state;
            ip.CopyTo(this.ip, 0);
            port.CopyTo(this.port, 0);
            this.connectionString = connectionString;
        }

        public ChatUserInfo() { }

        private string IPBytesToString(byte[] data) {
            string ip = "";
            foreach (var item in data) {
                ip += item.ToString();
                ip += ".";
            }
            ip = ip.Remove(ip.Length - 1);
            return ip;
        }

        private byte[] IPStringToBytes(string ip) {
            byte[] data = new byte[4];
            string[] szTemp = ip.Split('.');
            for (int i = 0; i < szTemp.Length; i++) {
                // A fifth part throws IndexOutOfRangeException and missing parts stay 0. In an
                // unchecked context the byte cast keeps only the low 8 bits, so "256" becomes 0.
                data[i] = (byte)int.Parse(szTemp[i].ToString());
            }
            return data;
        }
    }
}
