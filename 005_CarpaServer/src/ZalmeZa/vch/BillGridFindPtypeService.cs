using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using ZalmeZa.Service;
using ZalmeZa.Common;
using Galbenia.Web.Common;
#region BillGridFindPtypeService
namespace ZalmeZa.Vch
{
    [NeedLogin]
    public class BillGridFindPtypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
#endregion BillGridFindPtypeService
