/*
 * Collects the conditions for a gift report and opens the matching list page. Initialize builds
 * inputtype from the flag and ntype page parameters before the base setup runs, and shows the
 * stype panel only when the system setting allows. The selector handlers pick single-record or
 * multi-record search based on the flag and on which field the selector displays. DoClick saves
 * the form, converts the dates to strings, and copies flag and ntype from the page parameters. It
 * then picks a list action by flag and ntype, fills default ids, opens that action as an MDI
 * window and closes this form.
 */
using System;
using CarpaServer.GiveBill.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Plug;

namespace CarpaClient.GiveBill
{
    public class ConditionInputAction : ReportBasePager<ConditionInputForm, ConditionInputServiceProxy>
    {
        /// <summary>
        /// 初始化方法
        /// </summary>
        public override void Initialize()
        {
            // A missing parameter counts as an empty string, so flag "b" with ntype "2" gives
            // "b2". This value is assigned before base.Initialize runs.
            inputtype = PageParams.GetValue<string>("flag", string.Empty) + PageParams.GetValue<string>("ntype", string.Empty);
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 经办人员初始化
        /// </summary>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            SelectorEdit selectorEdit = (SelectorEdit)sender;
            // For flag p, b or e, a selector whose DisplayField is the matching fullname column
            // gets single-record search, and any other selector gets multi-record search. Any
            // other flag leaves the selector untouched. Every traveler receives "3" and two empty
            // strings.
            switch (Form.flag.Value.ToString())
            {
                case "p":
                    if (selectorEdit.DisplayField == "pfullname")
                    {
                        new SearchOneBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
                    }
                    else
                    {
                        new SearchMoreBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
                    }
                    break;
                case "b":
                    if (selectorEdit.DisplayField == "bfullname")
                    {
                        new SearchOneBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
                    }
                    else
                    {
                        new SearchMoreBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
                    }
                    break;
                case "e":
                    if (selectorEdit.DisplayField == "efullname")
                    {
                        new SearchOneBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
                    }
                    else
                    {
                        new SearchMoreBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 经办人员回填
        /// </summary>
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        /// <summary>
        /// 确认按钮单击事件
        /// </summary>
        public void DoClick(object sender, EventArgs e)
        {
            IHashObject dt = Form.SaveData();
            // Both dates go to the list page as strings rather than as the form's date values.
            dt["startdate"] = DateUtils.DateToStr(dt["startdate"]);
            dt["enddate"] = DateUtils.DateToStr(dt["enddate"]);
            // flag and ntype are taken from the page parameters, replacing whatever SaveData
            // returned under those keys.
            dt["ntype"] = Form.PageParams["ntype"];
            dt["flag"] = Form.PageParams["flag"];
            // When the user setting saveinput is on, the current inputs are registered as the
            // default scheme before the report opens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            PageAction action = null;
            // Example: flag "p" with ntype "1" creates PTypeGiveListAction, and ntype "2" creates
            // PTypeGiveMeListAction. For p and b, any other ntype creates no action.
            switch (dt.GetValue<string>("flag"))
            {
                case "p":
                    if (dt.GetValue<string>("ntype") == "2")
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(PTypeGiveMeListAction));
                    }
                    else if (dt.GetValue<string>("ntype") == "1")
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(PTypeGiveListAction));
                    }
                    // An empty ptypeid is replaced with "00000". A null value throws here, because
                    // ToString is called on it directly.
                    dt["ptypeid"] = dt["ptypeid"].ToString() == "" ? "00000" : dt["ptypeid"];
                    break;
                case "b":
                    if (dt.GetValue<string>("ntype") == "2")
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(BTypeGiveMeListAction));
                    }
                    else if (dt.GetValue<string>("ntype") == "1")
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(BTypeGiveListAction));
                    }
                    dt["dealbtypeid"] = dt["dealbtypeid"].ToString() == "" ? "00000" : dt["dealbtypeid"];
                    break;
                case "e":
                    action = ObjectFactory.Create<PageAction>(typeof(ETypeGiveListAction));
                    // Flag "e" ignores ntype entirely. Its empty-id default is "00001", not the
                    // "00000" used for p and b.
                    dt["etypeid"] = dt["etypeid"].ToString() == "" ? "00001" : dt["etypeid"];
                    break;
                default:
                    break;
            }

            // One of the branches above must have created an action. The complete condition set
            // becomes that action's page parameters, the action opens as an MDI window, and only
            // then does this form close.
            action.PageParams = dt;
            action.ExecuteMDI();
            Form.Close();
        }
        #region 构造函数
        public ConditionInputAction(ConditionInputForm form)
            : base(form)
        {
        }

        public ConditionInputAction()
        {
        }

        #endregion
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override ConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<ConditionInputForm>("GiveBill/ConditionInput.gaml");
        }
    }
}
