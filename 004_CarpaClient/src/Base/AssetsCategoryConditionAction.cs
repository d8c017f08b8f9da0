/*
 * Condition page for the assets-category report. doConfirm can first save the input as the default
 * scheme, then collects the form data and adds the branch text under "stypefullname". When the
 * "notre" parameter is 1 the form simply closes with OK. Otherwise the data is passed to a newly
 * created AssetsCategoryListAction, opened through ActionFormEvent with this form as owner.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using Carpa.Collections;
using CarpaClient;
using CommonAttribute;
using ServiceProxy = CarpaServer.Base.Proxy.AssetsCategoryConditionServiceProxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    [ExtendMap]
    public class AssetsCategoryConditionAction : ReportBasePager<AssetsCategoryConditionForm, ServiceProxy>
    {
        public override void Initialize() 
		{
			base.Initialize();
		}
        public void doConfirm(object sender, EventArgs e)
        {
            //保存输入信息
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true); 
            // The collected data is what the list page receives, so the branch name is added to it
            // before the hand-off.
            IHashObject ownerData = this.Form.SaveData(false, true);
            ownerData["stypefullname"] = this.Form.Stype.Text;//分支机构
            if (PageParams.GetValue<int>("notre") == 1) //不弹出列表
            {
                this.Form.DoOk();
            }
            else
            {

                ActionFormEvent onwerEvent = new ActionFormEvent();

                onwerEvent.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(AssetsCategoryListAction)), ownerData, this.Form);
            }
        }
        public AssetsCategoryConditionAction(AssetsCategoryConditionForm form) : base(form)
		{
		}
        public AssetsCategoryConditionAction() : base()
		{
		}
		
		protected override AssetsCategoryConditionForm CreateForm()
		{
			return GamlReader.LoadForm<AssetsCategoryConditionForm>("Base/AssetsCategoryCondition.gaml");
		}
    }


}
