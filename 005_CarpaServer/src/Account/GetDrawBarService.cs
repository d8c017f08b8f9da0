/*
 * Sets up the monthly comparison chart page. Initialize derives display names from the page
 * parameters and picks the title and type label from the cPublib mode. It then creates the data
 * source and lets an optional LimitType narrow the print permission and the masking text. The
 * LimitType switch runs last, so it overwrites the defaults set just before it.
 */
namespace CarpaServer.Account
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System;
    using Galbenia.XiWa.Script;
    using Galbenia.Web;

    public class GetDrawBarService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each name starts as the given TypeName. The checks below replace it with an
            // all-items label when the matching id means no selection.
            string str = base.PageParams["TypeName"].ToString().Trim();
            string str2 = base.PageParams["TypeName"].ToString().Trim();
            string str3 = base.PageParams["TypeName"].ToString().Trim();
            string str4 = base.PageParams["TypeName"].ToString().Trim();
            string str5 = base.PageParams["TypeName"].ToString().Trim();
            // Both 00000 and an empty string count as no selection.
            if (((base.PageParams["AtypeId"].ToString() == "00000") || (base.PageParams["AtypeId"].ToString() == "")))
                str = "全部科目";
            if (((base.PageParams["PtypeId"].ToString() == "00000") || (base.PageParams["PtypeId"].ToString() == "")))
                str2 = "全部商品";
            if (((base.PageParams["BtypeId"].ToString() == "00000") || (base.PageParams["BtypeId"].ToString() == "")))
                str3 = "全部单位";
            if (((base.PageParams["EtypeId"].ToString() == "00000") || (base.PageParams["EtypeId"].ToString() == "")))
                str4 = "全部职员";
            if ((base.PageParams["KtypeId"].ToString() == "00000") || (base.PageParams["KtypeId"].ToString() == ""))
            {
                str5 = "全部仓库";
            }
            string seletedType = base.PageParams["cPublib"].ToString();
            switch (seletedType)
            {
                case "S":
                    base.Context["title"] = "每月比较-销售数据";
                    base.Context["TypeLabel"] = "商品";
                    base.Context["TypeName"] = str2;
                    break;
                case "B":
                    base.Context["title"] = "每月比较-采购数据";
                    base.Context["TypeLabel"] = "商品";
                    base.Context["TypeName"] = str2;
                    break;
                case "I":
                    base.Context["title"] = "每月比较-采购数据";
                    base.Context["TypeLabel"] = "单位";
                    base.Context["TypeName"] = str3;
                    break;
                case "O":
                    base.Context["title"] = "每月比较-销售数据";
                    base.Context["TypeLabel"] = "单位";
                    base.Context["TypeName"] = str3;
                    break;
                case "A":
                    base.Context["title"] = "每月比较-会计科目";
                    base.Context["TypeLabel"] = "会计科目";
                    base.Context["TypeName"] = str;
                    break;
            }
            base.Context["GetDrawBarDataSource"] = new GetDrawBarDataSource(base.PageParams);
            // Printing is allowed and there is no replacement text by default; this stays so when
            // LimitType is absent or not one of the listed cases.
            base.Context["enablePrint"] = true;
            base.Context["ReplaceText"] = "";
            if (base.PageParams.ContainsKey("LimitType"))
            {
                seletedType = base.PageParams["LimitType"].ToString();
                switch (seletedType)
                {
                    case "_SPCGTJ":
                        base.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
                        // ReplaceText becomes **** when the second permission flag is false and
                        // stays empty otherwise; only _SPCGTJ and _CGHZFX set it.
                        base.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****";
                        break;
                    case "_CGHZFX":
                        base.Context["enablePrint"] = UserLimit.CGHZFX_DY;
                        base.Context["ReplaceText"] = UserLimit.CGHZFX_CBCK ? "" : "****";
                        break;
                    // The remaining cases change only enablePrint.
                    case "_XJYXCX_DY":
                        base.Context["enablePrint"] = UserLimit.XJYXCX_DY;
                        break;
                    case "_FYZC_DY":
                        base.Context["enablePrint"] = UserLimit.FYZC_DY;
                        break;
                    case "_QTSRCX_DY":
                        base.Context["enablePrint"] = UserLimit.QTSRCX_DY;
                        break;
                    case "_GDZCCX_DY":
                        base.Context["enablePrint"] = UserLimit.GDZCCX_DY;
                        break;
                    case "_SYB_DY":
                        base.Context["enablePrint"] = UserLimit.SYB_DY;
                        break;
                }
            }
            
        }
    }
}
