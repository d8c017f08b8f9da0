/*
 * Binds a proxy to the BBS_ArticleDetailTemplateService endpoint, with only a constructor and no
 * methods of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.NewOA.Proxy {
	public class BBS_ArticleDetailTemplateServiceProxy : Carpa.Net.PageServiceProxy {
		public BBS_ArticleDetailTemplateServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ArticleDetailTemplateService.ajax") {
		}
	}
}
