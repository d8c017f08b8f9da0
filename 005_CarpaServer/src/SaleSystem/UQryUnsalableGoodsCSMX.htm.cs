/*
 * Prepares the slow-moving goods detail page. Unlike the list page, it takes the list type from
 * the ListValue page parameter rather than a user setting. It sets the matching IsVisible_ flags
 * and attaches a data source built from the page parameters.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web;
    using System.Data.SqlClient;

    public class UQryUnsalableGoodsCSMXService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // ListValue must be present and non-null here. B and E both show the B group and E
            // adds its own, while N and O show only their own group. Any other value sets no flags
            // at all.
            switch (this.PageParams["ListValue"].ToString())
            {
                case "B":
                    this.Context["IsVisible_B"] = true;
                    this.Context["IsVisible_E"] = false;
                    this.Context["IsVisible_N"] = false;
                    this.Context["IsVisible_O"] = false;
                    break;
                case "E":
                    this.Context["IsVisible_B"] = true;
                    this.Context["IsVisible_E"] = true;
                    this.Context["IsVisible_N"] = false;
                    this.Context["IsVisible_O"] = false;
                    break;
                case "N":
                    this.Context["IsVisible_B"] = false;
                    this.Context["IsVisible_E"] = false;
                    this.Context["IsVisible_N"] = true;
                    this.Context["IsVisible_O"] = false;
                    break;
                case "O":
                    this.Context["IsVisible_B"] = false;
                    this.Context["IsVisible_E"] = false;
                    this.Context["IsVisible_N"] = false;
                    this.Context["IsVisible_O"] = true;
                    break;
            }
            this.Context["UQryUnsalableGoodsCSMXSource"] = new UQryUnsalableGoodsCSMXSource(this.PageParams);
            AppUtils.GetDigits(this.Context);
        }
    }
}
