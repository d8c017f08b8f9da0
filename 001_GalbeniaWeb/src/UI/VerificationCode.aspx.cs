/*
 * Renders a captcha image. It builds a random digit string and draws it over random lines and
 * noise dots. The image is written as PNG when SL=true and as GIF otherwise. The digits are then
 * stored in session under the request's ID, so a later check can compare them with the user's
 * input. Len sets the number of digits.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI
{
    public class VerificationCode : BinaryContent
    {
        public override void Initialize()
        {
            base.Initialize();
            // The ID keeps the codes of several captchas in one session apart; a request without
            // it fails.
            string id = Request.QueryString["ID"];
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("ID");
            }

            // A missing, unparseable or zero Len gives 4 digits, and anything above 32 is capped
            // at 32.
            int len = 0;
            string size = Request.QueryString["Len"];
            if (!string.IsNullOrEmpty(size))
            {
                int.TryParse(size, out len);
            }
            if (len == 0) len = 4;
            if (len > 32) len = 32;

            string validateCode = GenCode(len);
            // Each digit gets 11 pixels of width; for example, 4 digits give a 44×21 image.
            Bitmap image = new Bitmap(len*11, 21);
            Graphics g = Graphics.FromImage(image);
            try
            {
                //生成随机数生成器
                Random random = new Random(DateTime.Now.Millisecond);

                //白色背景
                g.Clear(Color.White);

                //画 8 条随机线
                for (int i = 0; i < 8; i++)
                {
                    int x1 = random.Next(image.Width);
                    int y1 = random.Next(image.Height);
                    int x2 = random.Next(image.Width);
                    int y2 = random.Next(image.Height);
                    // random.Next() is never negative, so the alpha byte is at most 127 and the
                    // lines are at most half opaque.
                    g.DrawLine(new Pen(Color.FromArgb(random.Next())), x1, y1, x2, y2);
                }

                //验证码字体和颜色
                g.DrawString(validateCode, new Font("Arial", 12), new LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Blue, Color.Red, 1.2f), 2, 2);

                //添加噪点
                for (int i = 0; i < 32; i++)
                {
                    int x = random.Next(image.Width);
                    int y = random.Next(image.Height);
                    image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                #region 输出图像
                HttpResponse response = Response;
                response.Clear();
                MemoryStream ms = new MemoryStream();
                if (Request.QueryString["SL"] == "true")
                {//Silverlight 不支持 Gif（只能显示压缩处理后的）
                    image.Save(ms, ImageFormat.Png);
                    response.ContentType = "image/x-png";
                }
                else
                {
                    image.Save(ms, ImageFormat.Gif);
                    response.ContentType = "image/gif";
                }
                response.BinaryWrite(ms.ToArray());

                // The code is stored in session only after the image has been written to the
                // response.
                Script.UI.VerificationCode.SetLastValue(Session, id, validateCode);

                //这句比较关键。不然会抛出异常...
                End();
                #endregion
            }
            finally
            {
                g.Dispose();
                image.Dispose();
            }
        }

        /// <summary>
        /// 生成验证码
        /// </summary>
        /// <param name="length">验证码长度</param>
        /// <returns>验证码</returns>
        private static string GenCode(int length)
        {
            string seed = string.Empty;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] b = new byte[1];
                for (int i = 0; i < length; i++)
                {
                    do
                    {
                        rng.GetBytes(b);
                    } while (b[0] >= 250);
                    seed += (b[0] % 10).ToString();
                }
            }
            return seed;
        }
    }
}
