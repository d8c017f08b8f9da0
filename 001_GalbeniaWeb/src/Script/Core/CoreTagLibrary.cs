/*
 * Maps each tag name usable in scripts to the Tag type that handles it, all within the
 * constructor.
 */
namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The standard CJSL tag library
	/// </summary>
	public class CoreTagLibrary : TagLibrary
	{
		/// <summary>
		/// Constructs the tag library
		/// </summary>
		public CoreTagLibrary()
		{
			RegisterTag("Galbenia", typeof(GalbeniaTag));
			RegisterTag("Include", typeof(IncludeTag));
			RegisterTag("Set", typeof(SetTag));
			RegisterTag("Remove", typeof(RemoveTag));
			RegisterTag("If", typeof(IfTag));
			RegisterTag("For", typeof(ForTag));
			RegisterTag("ForEach", typeof(ForEachTag));
			RegisterTag("While", typeof(WhileTag));
			RegisterTag("Break", typeof(BreakTag));
			// When and Otherwise throw unless they are nested inside a Choose.
			RegisterTag("Choose", typeof(ChooseTag));
			RegisterTag("When", typeof(WhenTag));
			RegisterTag("Otherwise", typeof(OtherwiseTag));
            // Case and Default look up the enclosing Switch at run time and throw without one.
            RegisterTag("Switch", typeof(SwitchTag));
            RegisterTag("Case", typeof(CaseTag));
            RegisterTag("Default", typeof(DefaultTag));

			RegisterTag("MakeSkin", typeof(MakeSkin));
		}
	}
}
