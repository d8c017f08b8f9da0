/*
 * Turns optional page parameters into context values for a report sort selector. Each parameter is
 * read as a string that defaults to empty when absent, then mapped to a show flag and a value. The
 * comma-separated values and texts lists are paired by position into the radio options.
 */
using System;
using System.Web;
using CarpaServer;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// SortSelector 的摘要说明
    /// </summary>
    [NeedLogin]
    public class SortSelectorForReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string values = "";
            if (PageParams.ContainsKey("values"))
                values = PageParams["values"].ToString();
            string texts = "";
            if (PageParams.ContainsKey("texts"))
                texts = PageParams["texts"].ToString();

            string sorttype = "";
            if (PageParams.ContainsKey("sorttype"))
                sorttype = PageParams["sorttype"].ToString();
            // The sort type is shown only when a non-empty sorttype was passed.
            if (string.IsNullOrEmpty(sorttype))
            {
                base.Context["showsorttype"] = false;
                base.Context["sorttype"] = "";
            }
            else
            {
                base.Context["showsorttype"] = true;
                base.Context["sorttype"] = sorttype;
            }

            string sortvalue = "";
            if (PageParams.ContainsKey("sortvalue"))
                sortvalue = PageParams["sortvalue"].ToString();
            // sortvalue is false when it is empty or "0", and true for any other text, for example
            // "1".
            if (string.IsNullOrEmpty(sortvalue))
            {
                base.Context["sortvalue"] = false;
            }
            else
            {
                if (sortvalue == "0")
                    base.Context["sortvalue"] = false;
                else
                    base.Context["sortvalue"] = true;
            }

            String showredword = "";
            if (PageParams.ContainsKey("showredword"))
                showredword = PageParams["showredword"].ToString();
            // The literal text "null" is treated the same as a missing value.
            if (string.IsNullOrEmpty(showredword) || showredword == "null")
            {
                base.Context["showredbill"] = false;
                base.Context["showredword"] = "";
            }
            else
            {
                base.Context["showredbill"] = true;
                base.Context["showredword"] = showredword;
            }

            String showredwordvalue = "";
            if (PageParams.ContainsKey("showredwordvalue"))
                showredwordvalue = PageParams["showredwordvalue"].ToString();
            // This follows the same rule as sortvalue: empty, "null" or "0" gives false, and
            // anything else gives true.
            if (string.IsNullOrEmpty(showredwordvalue) || showredwordvalue == "null")
                base.Context["showredwordvalue"] = false;
            else
            {
                if (showredwordvalue == "0")
                    base.Context["showredwordvalue"] = false;
                else
                    base.Context["showredwordvalue"] = true;
            }
            // When values and texts are both absent, each splits to one empty item, which yields a
            // single empty radio option.
            base.Context["commonRadios"] = GetRadioDataSource(values, texts);
        }
        /// <summary>
        /// Builds one option per index, pairing v[i] as datafields with t[i] as datatexts.
        /// </summary>
        private IHashObjectList GetRadioDataSource(string dataValues, string dataTexts)
        {
            string[] v = dataValues.Split(',');

            string[] t = dataTexts.Split(',');
            // The two lists must have the same length. For example, "a,b" against "x" gives 2 and
            // 1 and throws with both counts in the message.
            if (v.Length != t.Length)
                throw new Exception("输入参数错误！V="+v.Length+";T="+t.Length);

            IHashObjectList h = new HashObjectList();
            for (int i = 0; i < v.Length; i++)
            {
                IHashObject o = new HashObject();
                o["datafields"] = v[i];
                o["datatexts"] = t[i];
                h.Add(o);
            }
            return h;
        }

    }
}
