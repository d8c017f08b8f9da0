/*
 * Turns a pick-check message code into an alert and restarts the error sound.
 */
using Galbenia.Windows.Common;

namespace CarpaClient.vch
{
    public class PTypeCheckInAndOutErrorMessageInfo
    {
        public static void ErrorMessage(int msgtype, Galbenia.Windows.Controls.MediaPlayer mp)
        {
            string strMSG = string.Empty;
            // Only codes 0 to 4 have messages. Any other code, such as the -1 used for handled
            // scans, leaves the text empty, so neither alert nor sound follows.
            switch (msgtype)
            {
                case 0:
                    strMSG = "此商品与单据中商品不符，请重新捡货。";
                    break;
                case 1:
                    strMSG = "捡货数量已达到计划量，不能再捡。";
                    break;
                case 2:
                    strMSG = "捡货数量已经为零或删除后数量会出现负数，不能删除。";
                    break;
                case 3:
                    strMSG = "商品信息中未找到当前条码商品";
                    break;
                case 4:
                    strMSG = "商品信息中未找到当前唯一码商品";
                    break;
                default:
                    break;
            }
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(strMSG), strMSG))
            {
                mp.Stop();
                mp.Play();
            }
        }
    }
}
