/*
 * Page service that, after base initialization, sets the context entries "type" and "typeid" both
 * to "ptype".
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.UI
{
	public class DataTypeSelctorService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Context["type"] = "ptype";
			this.Context["typeid"] = "ptype";
		}
	}
}
