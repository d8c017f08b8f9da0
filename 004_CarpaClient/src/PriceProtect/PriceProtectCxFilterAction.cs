/*
 * Page action for the price protection extraction query filter page. It adds no behaviour beyond
 * the PageAction base: its constructors and Initialize pass straight through, and CreateForm
 * supplies the form loaded from a gaml layout.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 价格保护抽取查询页面处理流程
    /// </summary>
    public class PriceProtectCxFilterAction : PageAction<PriceProtectCxFilterForm, PriceProtectCxFilterServiceProxy> 
    {      
        /// <summary>
        /// 初使化
        /// </summary>
        public override void Initialize()
        {
            // Any page setup added here should come after this base initialization.
            base.Initialize();
        }

        /// <summary>
        /// 初使化
        /// </summary>
        public PriceProtectCxFilterAction(PriceProtectCxFilterForm form)
            : base(form)
        {}

        /// <summary>
        /// 场景创建方法
        /// </summary>
        public PriceProtectCxFilterAction(): base(){}

        /// <summary>
        /// 进行实际的页面创建
        /// </summary>
        protected override PriceProtectCxFilterForm CreateForm()
        {
            // The layout is read from this gaml path, which must match the file's location.
            return GamlReader.LoadForm<PriceProtectCxFilterForm>("PriceProtect/PriceProtectCxFilter.gaml");
        }               
    }
}
