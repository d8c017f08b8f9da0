/*
 * Abstract, serializable page service built on DbPageService; its Initialize runs the inherited
 * initialization before reading PageParams.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.SysUtils
{
    [Serializable]
    public abstract class FzDrpBasePageService : Galbenia.Web.Ajax.DbPageService
    {
        public FzDrpBasePageService() { }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject hashObj = base.PageParams;//页面查询所需服务端传值
        }
    }
}
