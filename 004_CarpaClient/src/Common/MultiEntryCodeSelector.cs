namespace CarpaClient.Common
{
    /// <summary>
    /// Picks several goods, the typed entry code as the filter (App's multientrycode, registered
    /// among the goods report selectors rmptype, rsptype and rtptype): ReportTypeSelector's lookup on
    /// the several-records page that it opens for rmptype.
    /// </summary>
    public class MultiEntryCodeSelector : ReportTypeSelector
    {
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
            OwningEdit.SelectorPageParams["strflag"] = "P";
            OwningEdit.SelectorPage = "~/Common/SearchMoreInfo.gaml";
        }
    }
}
