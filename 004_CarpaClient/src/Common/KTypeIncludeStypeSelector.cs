/*
 * Two KTypeSelector variants that keep the parent's request parameters and add an include flag.
 * The first sends include 1 with base info type "4"; the second sends include 0 with base info
 * type "16".
 */
using Carpa.Collections;
namespace CarpaClient.Common
{
    public class KTypeIncludeStypeSelector : KTypeSelector
    {

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            // The parent's parameters are added first, then the include flag.
            base.SetOtherRequestParams(Params);
            Params["include"] = 1;
        }
        protected override string RequireBaseInfoType()
        {
            return "4";
        }
    }

    public class KTypeExcludeStypeSelector : KTypeSelector
    {

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            base.SetOtherRequestParams(Params);
            Params["include"] = 0;
        }
        protected override string RequireBaseInfoType()
        {
            return "16";
        }
    }
}
