/*
 * Sets up a retail payment-list page by copying its page parameters into Context. The isreadonly
 * flag drives both the readonly entry and the inverted isEdit and isVisible flags.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.vch.Retail {
    public class RetailAtype_InputService : PageService {
        public override void Initialize() {
            base.Initialize();
            Context["title"] = "";
            Context["obj"] = PageParams["paylist"];
            Context["readonly"] = PageParams["isreadonly"];
            // For example, isreadonly true gives isEdit false and isVisible false.
            Context["isEdit"] = !PageParams.GetValue<bool>("isreadonly"); 
            Context["isVisible"] = !PageParams.GetValue<bool>("isreadonly");
            Context["AtypeParams"] = PageParams;
        }
    }
}
