/*
 * Declares a page service proxy subclass whose only code passes one fixed ajax service path to
 * PageServiceProxy.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;

namespace ZalmeZa.Account.Proxy
{
    public class ArapHistoryCx_ListServiceProxy : PageServiceProxy {
        /// <summary>
        /// Every instance uses this same path string.
        /// </summary>
        public ArapHistoryCx_ListServiceProxy() : base("CarpaServer/CarpaServer.Account.ArapHistoryCx_ListService.ajax") {}
	}
}
