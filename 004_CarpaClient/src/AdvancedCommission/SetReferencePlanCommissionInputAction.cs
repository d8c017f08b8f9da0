/*
 * Collects a date range on an input form and hands it to the reference-plan commission page. On
 * confirm, a missing start or end date only raises an alert. Otherwise both dates are converted to
 * strings, all form data is copied into a newly created target action's page parameters, and
 * either this form just closes or the target opens as an MDI page before this form closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using System.Windows.Markup;
using CarpaServer.AdvancedCommission.Proxy;



namespace CarpaClient.AdvancedCommission
{
	public class SetReferencePlanCommissionInputAction : ReportBasePager<SetReferencePlanCommissionInputForm, SetReferencePlanCommissionInputServiceProxy>
	{

		/// <summary>
		/// 窗体初始化事件回调函数.
		/// 在执行完默认的初始化后被调用.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

		}

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // The empty branch is intentional: when the alert condition holds, nothing else
            // happens and the form stays open.
            if (UIUtils.CheckAlert(data["startdate"] == null || data["enddate"] == null, "无效日期！"))
            { }
            else
            {
                data["startdate"] = Galbenia.Common.DateUtils.DateToStr(data["startdate"]);
                data["enddate"] = Galbenia.Common.DateUtils.DateToStr(data["enddate"]);
                PageAction SetReferencePlanCommissionAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AdvancedCommission.SetReferencePlanCommissionAction));
                // Copying the data before the target runs makes the range available to it through
                // its PageParams.
                data.CopyTo(SetReferencePlanCommissionAction.PageParams);
                // With the save-input setting on, the entered conditions are also stored as the
                // default scheme.
                if (UserConfig.saveinput)
                    schemeEvent.DefaultSchemeRegClick(true);
                if (PageParams.GetValue<int>("notre") == 1)
                {
                    Form.DoOk();
                }
                else
                {
                    SetReferencePlanCommissionAction.ExecuteMDI();
                    Form.DoOk();
                }
            }
        }

        public SetReferencePlanCommissionInputAction(SetReferencePlanCommissionInputForm form)
            : base(form)
        {

        }

        public SetReferencePlanCommissionInputAction()
        { 

        }

		/// <summary>
		/// 子类必须实现的属性方法.
		/// 当需要显示窗体的时候就会调用此方法
		/// 如果怀疑是否有子类完成了此方法,
		/// 请在此方法中设置断点, 以在程序执行期间观察是否被使用.
		/// </summary>
		protected override SetReferencePlanCommissionInputForm CreateForm()
		{
            return GamlReader.LoadForm<SetReferencePlanCommissionInputForm>("AdvancedCommission/SetReferencePlanCommissionInput.gaml");
		}
		
	}
    
}
