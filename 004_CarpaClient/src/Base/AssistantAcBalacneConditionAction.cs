/*
 * Condition page that adds nothing to the base PageAction and loads its layout from the
 * AssistantAcBalacneCondition GAML file.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using Carpa.Collections;
using CarpaClient;
using ServiceProxy = CarpaServer.Base.Proxy.AssistantAcBalacneConditionServiceProxy; 

namespace CarpaClient.Base
{
    public class AssistantAcBalacneConditionAction : PageAction<AssistantAcBalacneConditionForm, ServiceProxy>
    {
        public override void Initialize() 
		{
			base.Initialize();
		}
        public AssistantAcBalacneConditionAction(AssistantAcBalacneConditionForm form) : base(form)
		{
		}
        public AssistantAcBalacneConditionAction() : base() 
		{
		}
		
		protected override AssistantAcBalacneConditionForm CreateForm()
		{
			return GamlReader.LoadForm<AssistantAcBalacneConditionForm>("Base/AssistantAcBalacneCondition.gaml");
		}
    }


}
