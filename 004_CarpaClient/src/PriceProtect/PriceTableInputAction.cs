/*
 * Collects the query criteria for the price table. Initialize fills in default dates and clears
 * the retail unit. doConfirm checks the sort columns and may save the input as the default scheme.
 * It then either closes with DoOk or opens PriceTableLineAction with the entered values.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 价格表录入
    /// </summary>
    public class PriceTableInputAction : ReportBasePager<PriceTableInputForm, CarpaServer.PriceProtect.Proxy.PriceTableInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            // The date range defaults to SysData.MothFirstDay through SysData.CruDate.
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            //判断是否显示零售单位
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            //设置零售单位默认值为空
            this.Form.stypeid.Value = null;
            this.Form.stypeid.Text = "";
        }

        public void doConfirm(System.Object sender, System.EventArgs e)
        {
            //保存录入的数据
            IHashObject hashObject = Form.SaveData(false, true);
            // The two sort columns must differ; for example, sort1 = 2 with sort2 = 2 is refused.
            UIUtils.CheckError(hashObject.GetValue<int>("sort1") == hashObject.GetValue<int>("sort2"),
                "排序列不能相同，请重新选择！");
            // The default scheme is saved before either branch below, so it happens whether or not
            // a report is opened.
            if (UserConfig.saveinput) { schemeEvent.DefaultSchemeRegClick(true); }

            // When the caller set notre to 1, as BorrowLendQtyLineAction.doSearch does for its own
            // input page, the form only raises Ok and no new report is opened.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceTableLineAction));
                new ActionFormEvent().doExecuteMdiClose(action, hashObject, Form);
            }
        }

        public PriceTableInputAction(PriceTableInputForm form)
            : base(form)
        {
        }

        public PriceTableInputAction()
        {
        }

        protected override PriceTableInputForm CreateForm()
        {
            PriceTableInputForm form = GamlReader.LoadForm<PriceTableInputForm>("PriceProtect/PriceTableInput.gaml");
            return form;
        }
    }
}
