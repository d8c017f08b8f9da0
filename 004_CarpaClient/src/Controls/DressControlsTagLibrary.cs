/*
 * Registers three grid tags under the "dc" prefix for use in GAML forms.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Collections;

namespace CarpaClient.Controls
{
	/// <summary>
	/// 服装业务控件集的标签库。
	/// </summary>
	public class DressControlsTagLibrary : TagLibrary
	{
		/// <summary>
		/// 初始化服装业务控件集的标签库的新实例。
		/// </summary>
		public DressControlsTagLibrary()
			: base("dc")
		{
			// DressGrid, DrpGrid and FzNetGrid are set up the same way. Each binds its server
			// context to PagerDataSource and is marked as a UI object container, so a change to
			// one setting should be made to all three.
			TagInfo dressGridTag = new TagInfo();
			dressGridTag.ServerContextPropName = "PagerDataSource";
			dressGridTag.IsUIObjectContainer = true;
			RegisterTag("DressGrid", dressGridTag);
			TagInfo drpGridTag = new TagInfo();
			drpGridTag.ServerContextPropName = "PagerDataSource";
			drpGridTag.IsUIObjectContainer = true;
			RegisterTag("DrpGrid", drpGridTag);
			TagInfo gridTag = new TagInfo();
			gridTag.ServerContextPropName = "PagerDataSource";
			gridTag.IsUIObjectContainer = true;
			RegisterTag("FzNetGrid", gridTag);
		}
	}
}
