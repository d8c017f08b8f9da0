using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax.Uploader;
using Galbenia.XiWa.Web;
using ZalmeZa.Service;
using Carpa.Data;
using ZalmeZa.Contacts;
using Galbenia.Web.ObjectStoring;
using ZalmeZa.Common;
using ZalmeZa.BodyMeasure;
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
