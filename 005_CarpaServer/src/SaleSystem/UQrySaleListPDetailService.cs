/*
 * Sets up the sales detail page with its data source and a print switch from user rights. It also
 * sets "****" as the replacement text when UserLimit.SPXSPXB_CBCK is false.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQrySaleListPDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["PDetalDataSource"] = new UQrySaleListPDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.SPXSPXB_DY;
            Context["ReplaceText"] = UserLimit.SPXSPXB_CBCK ? "" : "****";
          
        }
    }
}
