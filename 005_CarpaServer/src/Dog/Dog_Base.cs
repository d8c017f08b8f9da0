/*
 * Declares an abstract base whose subclasses implement ReadGog and expose results through the
 * public dogInfo field. It also gives them a helper that decodes a zero-terminated byte region
 * with the system default encoding.
 */
using System.Text;

namespace CarpaServer.Dog
{
    /// <summary>
    /// 获取信息基类
    /// </summary>
    abstract class Dog_Base
    {

        #region  获取加密狗信息

        public DogInfo dogInfo;

        protected abstract int ReadGog();

        /// <summary>
        /// 把Buffer中存的字符串转换成正常的C#字符串
        /// </summary>
        /// <param name="btBuffer">源</param>
        /// <param name="intOffset">偏移量</param>
        /// <param name="intLength">指定长度</param>
        /// <returns></returns>
        protected string BufferToString(byte[] btBuffer, int intOffset, int intLength)
        {
            byte[] bytes = new byte[intLength];
            int n = 0;
            for (int i = intOffset; i < intOffset + intLength; i++)
            {
                // Decoding stops at the first zero byte. For example, with intLength 8 and a zero
                // as the third byte, only the first two bytes become text. Reading needs intOffset
                // + intLength to lie within btBuffer, or indexing throws.
                if (btBuffer[i] == 0x0) break;
                bytes[n++] = btBuffer[i];
            }
            string strResult = System.Text.Encoding.Default.GetString(bytes, 0, n);
            return strResult;
        }



        #endregion
    }
}
