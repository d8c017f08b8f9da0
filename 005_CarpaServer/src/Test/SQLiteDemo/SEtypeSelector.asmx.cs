/*
 * Page service marked with NeedLogin whose Initialize override only calls the base PageService
 * setup.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Galbenia.Web.Ajax;

namespace CarpaServer.Test.SQLiteDemo
{
    [Galbenia.Web.Script.NeedLogin]
    public class SEtypeSelectorService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
