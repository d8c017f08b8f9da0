/*
 * A page service that only runs the base PageService initialization.
 */
using Galbenia.Web.Ajax;

namespace Galbenia.XiWa.UI
{
    public class ColorPaletteService: PageService 
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }
    }
}
