/*
 * Writes Cuid.Info and ten newly generated Cuid values as HTML, with caching disabled by the base
 * Initialize, then ends.
 */
using System.Web;
using Galbenia.Web.Handlers;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace Galbenia.Web.Admin {
	public class CuidInfo : BinaryContent {
		public override void Initialize() {
			base.Initialize();
			Response.Write(Cuid.Info + "<br></br>生成10个Cuid：<br>");
			for(int i = 0; i < 10; i++) {
				Response.Write(Cuid.NewCuid() + "<br>");
			}
			End();
		}
	}
}
