/*
 * Three path-only proxies for SaleSystem services: UQueryRetailSaleService,
 * UQryOperaterReportPictureService and UGoodsCountForDetailService. None declares methods, so
 * callers use what PageServiceProxy provides, and each instance targets only the path given in its
 * own constructor.
 */
namespace CarpaServer.SaleSystem.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class UQueryRetailSaleServiceProxy : PageServiceProxy { 
		public UQueryRetailSaleServiceProxy():
				base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailSaleService.ajax") {
		}
	}

	public class UQryOperaterReportPictureServiceProxy : PageServiceProxy { 
		public UQryOperaterReportPictureServiceProxy():
				base("CarpaServer/CarpaServer.SaleSystem.UQryOperaterReportPictureService.ajax") {
		}
	}

	public class UGoodsCountForDetailServiceProxy : PageServiceProxy { 
		public UGoodsCountForDetailServiceProxy():
				base("CarpaServer/CarpaServer.SaleSystem.UGoodsCountForDetailService.ajax") {
		}
	}
}
