/*
 * Converts strings to and from Base64 through their UTF-8 bytes, so "é" encodes as "w6k=".
 */
using System;
using System.Text;

namespace CarpaClient.Help
{
    public   class ScratchPadBase64
    {
        public string EncodeBase64(string strs)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(strs);
            string result = Convert.ToBase64String(bytes); ;
            return result;
        }
        public string DecodeBase64(string strs)
        {
            // FromBase64String throws a FormatException when the input is not valid Base64.
            byte[] base64_byte = Convert.FromBase64String(strs);
            string result = Encoding.UTF8.GetString(base64_byte, 0, base64_byte.Length);
            return result;
        }
    }
}
