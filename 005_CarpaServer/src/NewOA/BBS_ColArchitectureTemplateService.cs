/*
 * Login-required page service whose Initialize only runs the base PageService setup.
 */
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
	/// <summary>
	/// BBS_ColArchitectureTemplateService
	/// </summary>
	[NeedLogin]
	public class BBS_ColArchitectureTemplateService:PageService
	{
       
        public override void Initialize()
        {
            base.Initialize();
        }
	}
}
