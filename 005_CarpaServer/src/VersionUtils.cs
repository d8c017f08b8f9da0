/*
 * Works out, once per process, which edition code and banner text apply to the running
 * installation, and caches them in a static VersionInfo. The Config getter builds the object on
 * first use and passes it through three product-specific fillers. Each filler returns at once
 * unless AppUtils.productName matches its product, so at most one of them writes values. If none
 * matches, both fields stay empty. ClearVersionInfo drops the cache, and the next Config read
 * rebuilds it from the current settings.
 */
using System.Collections.Generic;
using CarpaServer.Service;
using System.Web;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer
{
    public class VersionUtils
    {
        /// <summary>
        /// This one field is shared by every caller. Because it is public, it can also be read or
        /// replaced directly, without going through Config.
        /// </summary>
        public static VersionInfo _versionInfo = null;
        public static void ClearVersionInfo()
        {
            _versionInfo = null;
        }
        /// <summary>
        /// 连机版本信息
        /// </summary>
        public static VersionInfo Config
        {
            get
            {
                // The filler order does not matter, since the productName checks let at most one
                // filler write.
                if (_versionInfo == null)
                {
                    _versionInfo = new VersionInfo();
                    GetQPVersion(ref _versionInfo);
                    GetV3Version(ref _versionInfo);
                    GetA8Version(ref _versionInfo);
                }
                return _versionInfo;
            }
        }

        /// <summary>
        /// 获得总部信息
        /// </summary>
        /// <returns></returns>
        public static string GetBtypeFullName()
        {
            // Reads the FullName of the btype row whose typeId is '00000'. The using block
            // disposes the helper even when the query throws. A DBNull FullName would make the
            // string cast fail.
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT FullName FROM btype WHERE typeId = '00000'";
                return (string)db.SelectFirstRow(sql)["fullname"];
            }
        }
        /// <summary>
        /// 获取QP版本
        /// </summary>
        /// <returns></returns>
        public static void GetQPVersion(ref VersionInfo ver)
        {
            if (AppUtils.productName != "QP") return;

            //默认取为汽配2S
            string cruV = string.IsNullOrEmpty(SysData.QPEdition) ? "2" : SysData.QPEdition;
            // Each edition code maps to a pair: element 0 is the display name for the banner,
            // element 1 is the code stored in CruVer. For example, an empty QPEdition is treated
            // as "2" and gives "Qp_2s". An unlisted code such as "7" leaves dr null, so both
            // fields keep their empty defaults.
            Dictionary<string, string[]> vdic = new Dictionary<string, string[]>();
            vdic.Add("1", new string[] { "汽配汽修普及版", "Qp_Pj" });
            vdic.Add("2", new string[] { "汽配汽修2S版", "Qp_2s" });
            vdic.Add("3", new string[] { "美容快修版", "Qp_Mr" });
            vdic.Add("4", new string[] { "汽配汽修3S版", "Qp_3s" });
            vdic.Add("5", new string[] { "汽配汽修4S版", "Qp_4s" });
            string[] dr;
            vdic.TryGetValue(cruV, out dr);
            if (dr != null)
            {
                ver.CruVer = dr[1];
                // When SysData1.OffLine is "0" the banner text is empty. Any other OffLine value
                // produces text containing the edition's display name.
                ver.CruText = SysData1.OffLine == "0" ? string.Empty : string.Format("　| 管家婆{0} {1} 用户", dr[0], 5);
            }
        }
        public static void GetV3Version(ref VersionInfo ver)
        {
            if (AppUtils.productName != "V3") return;
            // The edition matters only in the "4"/"5" branch. There, "2" selects V3_Tx and any
            // other edition selects V3_Dn.
            string cruV = AppUtils.GetEdition();
            // Cases come in pairs. The first value of each pair gives empty CruText, the second
            // gives banner text, and both set the same CruVer. Any value not listed, including
            // null and "6" or "7", falls to default. Default always sets V3_Tx with banner text.
            switch (SysData1.OffLine)
            {

                case "4"://行业通讯
                case "5":
                    if (cruV == "2")
                    {
                        ver.CruText = SysData1.OffLine == "4" ? string.Empty : string.Format("　| 通讯行业解决方案 {0} 用户", 5);
                        ver.CruVer = "V3_Tx";
                    }
                    else
                    {
                        ver.CruText = SysData1.OffLine == "4" ? string.Empty : string.Format("　| 电脑行业解决方案 {0} 用户", 5);
                        ver.CruVer = "V3_Dn";
                    }
                    break;
                case "8"://行业食品
                case "9":
                    ver.CruText = SysData1.OffLine == "8" ? string.Empty : string.Format("　| 食品行业解决方案 {0} 用户", 5);
                    ver.CruVer = "V3_Sp";
                    break;
                case "0"://行业基础
                case "2":
                    ver.CruText = SysData1.OffLine == "0" ? string.Empty : string.Format("　| 基础解决方案 {0} 用户", 5);
                    ver.CruVer = "V3_Jc";
                    break;
                default://进销存通讯专业版
                    ver.CruText = string.Format("　| 通讯行业解决方案 {0} 用户", 5);
                    ver.CruVer = "V3_Tx";
                    break;
            }
        }
        public static void GetA8Version(ref VersionInfo ver)
        {
            if (AppUtils.productName != "A8") return;
            // Uses the same pairing rule as GetV3Version, with A8_ codes and two extra pairs. For
            // example, "10" sets A8_Dc with empty text and "11" sets A8_Dc with banner text.
            // Unlisted values fall to A8_Tx with text.
            switch (SysData1.OffLine)
            {
                //行业基础 、通用 0 2
                //行业通讯 4 5
                //行业电脑 6 7
                //行业食品 8 9
                //DC版  10  11
                case "0"://行业基础
                case "2":
                    ver.CruText = SysData1.OffLine == "0" ? string.Empty : string.Format("　| 基础解决方案 {0} 用户", 5);
                    ver.CruVer = "A8_Jc";
                    break;
                case "4"://行业通讯
                case "5":
                    ver.CruText = SysData1.OffLine == "4" ? string.Empty : string.Format("　| 通讯行业解决方案 {0} 用户", 5);
                    ver.CruVer = "A8_Tx";
                    break;
                case "6"://行业计算机
                case "7":
                    ver.CruText = SysData1.OffLine == "6" ? string.Empty : string.Format("　| 电脑行业解决方案 {0} 用户", 5);
                    ver.CruVer = "A8_Dn";
                    break;
                case "8"://行业食品
                case "9":
                    ver.CruText = SysData1.OffLine == "8" ? string.Empty : string.Format("　| 食品行业解决方案 {0} 用户", 5);
                    ver.CruVer = "A8_Sp";
                    break;
                case "10"://DC版  
                case "11":
                    ver.CruText = SysData1.OffLine == "10" ? string.Empty : string.Format("　| DC解决方案 {0} 用户", 5);
                    ver.CruVer = "A8_Dc";
                    break;
                default://通讯版
                    ver.CruText = string.Format("　| 通讯行业解决方案 {0} 用户", 5);
                    ver.CruVer = "A8_Tx";
                    break;
            }
        }


    }

    /// <summary>
    /// Holds the edition code and banner text. Both start empty, and that is what readers get when
    /// no product filler matched.
    /// </summary>
    public class VersionInfo
    {
        public string CruVer = string.Empty;
        public string CruText = string.Empty;

    }




}
