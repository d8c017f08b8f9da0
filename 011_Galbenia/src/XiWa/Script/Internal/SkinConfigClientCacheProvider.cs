/*
 * Loads the "Skin" entry from the "SkinConfig" UI configuration store anew on each call.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;

namespace Galbenia.XiWa.Script.Internal
{
	public class SkinConfigClientCacheProvider: IClientCacheProvider
	{
		public object GetData()
		{
			return new UIConfigJsonFileStore("SkinConfig").LoadData("Skin");
		}
	}
}
