/*
 * When SysData.IfSType is set, adds the "sfullname" field to the base-info display fields of
 * etype, ktype, ktype1 and ktype2; otherwise it changes nothing.
 */
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public class STypeUtils
    {
        public static void RegisterSFullname()
        {
            if (!SysData.IfSType) return;
            XWClientSettings.AddBaseInfoDisplayFields("etype", "sfullname");
            XWClientSettings.AddBaseInfoDisplayFields("ktype", "sfullname");
            XWClientSettings.AddBaseInfoDisplayFields("ktype1", "sfullname");
            XWClientSettings.AddBaseInfoDisplayFields("ktype2", "sfullname");
        }

    }
}
