namespace CarpaClient.Common
{
    /// <summary>
    /// Picks an asset category on Common/AssetsCategorySelector.gaml (App's assetscategory), as
    /// R_AssetsCategorySelector does for the reports (r_assetscategory), without its report mark
    /// ("confrom" r).
    /// </summary>
    public class AssetsCategorySelector : R_AssetsCategorySelector
    {
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
            OwningEdit.SelectorPageParams.Remove("confrom");
        }
    }
}
