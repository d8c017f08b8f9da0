/*
 * Declares an empty class whose only constructor does nothing.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class MyDefault
	{
		public MyDefault()
		{

		}
	}
}
