/*
 * Binds a page service proxy to the CouponConsumeReportService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponConsumeReportServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponConsumeReportServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponConsumeReportService.ajax")
		{
		}
	}
}
