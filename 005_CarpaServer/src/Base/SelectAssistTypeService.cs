/*
 * Loads the assist attributes for the "typeid" page parameter through BaseUtils.GetAssistAttribute
 * and exposes them to the page as its dataSource.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System.Web;
using Galbenia.Web.UI;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;
using System.Data;
using sys = System;

namespace CarpaServer.Base 
{
	/// <summary>
	/// SelectAssistTypeService 的摘要说明。
	/// 对象属性选择服务类
	/// </summary>
	public class SelectAssistTypeService : PageService
	{
        public override void Initialize() 
        {
            base.Initialize();
            string typeid = base.PageParams.GetValue<string>("typeid");

            base.Context["dataSource"] = BaseUtils.GetAssistAttribute(typeid);
        }
	}
}
