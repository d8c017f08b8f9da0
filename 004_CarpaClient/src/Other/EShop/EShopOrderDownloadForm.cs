/*
 * Supplies the download form's constructor; InitializeAction binds its controls and handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.Other.EShop
{
    public partial class EShopOrderDownloadForm
    {
        /// <summary>
        /// Only chains to the base Form constructor.
        /// </summary>
        public EShopOrderDownloadForm() :
            base()
        {
        }
    }
}
