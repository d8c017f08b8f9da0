/*
 * Binds the base proxy to the StatTypePTypeCategoryListBase page service path and adds no calls of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy {
	public class StatTypePTypeCategoryListBaseServiceProxy : Carpa.Net.PageServiceProxy {
		public StatTypePTypeCategoryListBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypePTypeCategoryListBaseService.ajax") { }
	}
}
