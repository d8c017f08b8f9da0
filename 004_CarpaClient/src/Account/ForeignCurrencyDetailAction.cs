/*
 * A paged report of foreign currency details whose export and print permissions depend on the flag
 * page parameter, which switches between the gathering and the pay permission sets.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class ForeignCurrencyDetailAction : ReportBasePager<ForeignCurrencyDetailForm, ForeignCurrencyDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
       //导出 
        public override bool ExportLimit()
        {
            // Only the exact value a selects the gathering permission; any other flag, including a
            // missing one, falls through to the pay permission.
            if (PageParams.GetValue<string>("flag") == "a")

                return Limit.LIMIT_GATHERING_SEARCH_EXPORT;
            else
                return Limit.LIMIT_PAY_SEARCH_EXPORT;

        }


        //打印 
        public override bool PrintLimit()
        {
            // Uses the same flag rule as ExportLimit, so export and print are always governed by
            // the same permission set.
            if (PageParams.GetValue<string>("flag") == "a")

                return Limit.LIMIT_GATHERING_SEARCH_PRINT;
            else
                return Limit.LIMIT_PAY_SEARCH_PRINT;
        }

        public ForeignCurrencyDetailAction(ForeignCurrencyDetailForm form) : base(form) { }
        public ForeignCurrencyDetailAction() { }
        protected override ForeignCurrencyDetailForm CreateForm()
        {
            ForeignCurrencyDetailForm form = GamlReader.LoadForm<ForeignCurrencyDetailForm>("Account/ForeignCurrencyDetail.gaml");
            return form;
        }
    }
}
