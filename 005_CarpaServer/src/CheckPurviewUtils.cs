/*
 * Evaluates operator rights into a page's context. Each entry of LimitArry is stored under its
 * enum name and each SplitItems entry under its own key, both holding the result of
 * Limit.CheckLimit. Set the page and the lists, by constructor or properties, before calling
 * CheckPurview.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class CheckPurviewUtils
    {
        private PageService _currPager;

        /// <summary>
        /// 检查权限数组，如： new[]{Limit.LIMIT_REPORT_TYPECOST,Limit.LIMIT_CONTROL_COSTPRICE};
        /// </summary>
        public Common.OperatorLimit[] LimitArry { get; set; }

        /// <summary>
        /// 不检查权限部分 new HashObject {{"asd", Limit.LIMIT_REPORT_TYPECOST }};
        /// </summary>
        public IHashObject SplitItems { get; set; }

        /// <summary>
        /// 设置当前PageService
        /// </summary>
        public PageService CurrPage { set { _currPager = value; } }

        public CheckPurviewUtils(PageService page)
        {
            _currPager = page;

        }

        public CheckPurviewUtils(PageService page, Common.OperatorLimit[] limitItems, IHashObject split)
        {
            _currPager = page;

            LimitArry = limitItems;

            SplitItems = split;

        }
        public void CheckPurview()
        {
            if (null != LimitArry)
            {
                foreach (var item in LimitArry)
                {
                    _currPager.Context[item.ToString()] = Limit.CheckLimit(item);
                }
            }

            if (null == SplitItems) return;
            // SplitItems runs after LimitArry, so a key equal to an enum name overwrites that
            // value. A value that is not an OperatorLimit makes the cast throw.
            foreach (var item in SplitItems)
            {
                _currPager.Context[item.Key] = Limit.CheckLimit((Common.OperatorLimit)item.Value);
            }
        }
    }
}
