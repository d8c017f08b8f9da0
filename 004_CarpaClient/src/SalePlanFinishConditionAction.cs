/*
 * Gathers a sale plan query for one of five modes (P, B, E, D, R) and hands it back in PageParams.
 * Initialize reads the mode, adds its title to the panel caption, shows the matching filter panels
 * and adjusts the bill check boxes from system data. DoSelectSalePlan checks a permission for each
 * mode and opens a modal plan picker. The picker's Ok handler stores the plan's code, period group
 * and item count in fields and in result. DoOK requires a chosen plan and valid dates, saves
 * settings through the service, then writes every condition to PageParams.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient
{
	namespace Report.SalePeriod
	{
		public class SalePlanFinishConditionAction : PageAction<SalePlanFinishConditionForm,CarpaServer.Report.SalePeriod.Proxy.SalePlanFinishConditionServiceProxy>
		{
            /// <summary>
            /// Only the plan picker's Ok handler fills this, with the same three values that DoOK
            /// also puts into PageParams.
            /// </summary>
            public IHashObject result = new HashObject();//传出的参数
            /// <summary>
            /// Holds the mode from PageParams in upper case. DoSelectSalePlan passes it to the
            /// picker in lower case.
            /// </summary>
            private string Mode;
            /// <summary>
            /// Zero means no plan has been chosen. Initialize resets it to zero, and DoOK rejects
            /// that value.
            /// </summary>
            private int SPVchCode;
            private int PlanPeriodGroup;    //用于参照仓库
            private int SPICount;
            public override void Initialize()
            {
                base.Initialize();

                Mode = PageParams.GetValue<String>("mode").ToUpper();
                string pagetitle = GetPageTitle(Mode);
                SPVchCode = 0;
                Form.SalePlanPanel.Caption = Form.SalePlanPanel.Caption + "【" + pagetitle + "】";
                // Mode E shows both the E and D panels. An unknown mode shows no panel and leaves
                // an empty title inside the caption brackets.
                switch (Mode)
                {
                    case "P":
                        Form.pnlPtype.IsVisible = true;
                        break;
                    case "B":
                        Form.pnlBtype.IsVisible = true;
                        break;
                    case "E":
                        Form.pnlEtype.IsVisible = true;
                        Form.pnlDtype.IsVisible = true;
                        break;
                    case "D":
                        Form.pnlDtype.IsVisible = true;
                        break;
                    case "R":
                        Form.pnlRtype.IsVisible = true;
                        break;
                    default:
                        break;
                }
                // Product_Trade 1, 2 or 3 hides and clears the suite bill option. FINANCE hides
                // and clears the borrow option. MenType 2 shows and checks both JMD options.
                if(CarpaClient.SysData.Product_Trade == 1 || CarpaClient.SysData.Product_Trade ==2 || CarpaClient.SysData.Product_Trade ==3 )
                {
                    Form.BillSuiteSale.IsVisible = false;
                    Form.BillSuiteSale.IsChecked = false;
                }
                if (CarpaClient.SysData.FINANCE == true)
                {
                    Form.BillBorrowSale.IsVisible = false;
                    Form.BillBorrowSale.IsChecked = false;
                }
                if (CarpaClient.SysData.MenType == 2)
                {
                    Form.BillJMDSale.IsVisible = true;
                    Form.BillJMDSale.IsChecked = true;
                    Form.BillJMDSaleTH.IsVisible = true;
                    Form.BillJMDSaleTH.IsChecked = true;
                }

            }

            /// <summary>
            /// Any mode other than the five listed gives an empty title.
            /// </summary>
            public static string GetPageTitle(String mode)
            {
                switch (mode)
                {
                    case "P":
                        return "商品销售计划";
                    case "B":
                        return "客户销售计划";
                    case "E":
                        return "职员销售计划";
                    case "D":
                        return "部门销售计划";
                    case "R":
                        return "地区销售计划";
                }
                return "";
            }
            
            internal void DoOK(Object sender, EventArgs e)
			{
                string err = string.Empty;
                // A plan code with empty name text also counts as not chosen. When
                // CheckSalePlanNdxExist returns true, the second message is selected, the one
                // saying the plan no longer exists.
                if (this.SPVchCode == 0 || Form.SalePlanName.Text == String.Empty)
                {
                    err = "请先选择销售计划!";
                }
                else
                    if (this.SPVchCode > 0 && Service.CheckSalePlanNdxExist(this.SPVchCode.ToString()))
                    {
                        err = "您所选择的销售计划已经不存在，可能已经被删除，请重新选择!";
                    }

                UIUtils.CheckError(err != String.Empty, err);

                // The date checks apply only to visible pickers. The order check also needs both
                // dates to have a value.
                UIUtils.CheckError(!Form.BeginDate.Date.HasValue && Form.BeginDate.IsVisible, "请输入开始时间！");
                UIUtils.CheckError(!Form.EndDate.Date.HasValue && Form.EndDate.IsVisible, "请输入结束时间！");
                UIUtils.CheckError(Form.BeginDate.Date.HasValue && Form.EndDate.Date.HasValue && Form.BeginDate.Date.Value > Form.EndDate.Date.Value && Form.BeginDate.IsVisible && Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
                //保存数据
                Service.SavaData(Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, Form.BeginDate.Text,Form.EndDate.Text,0,
                    () =>
                    {

                    });
                PageParams["saleplanname"] = Form.SalePlanName.Value;
                PageParams["begindate"] = Form.BeginDate.Value;
                PageParams["enddate"] = Form.EndDate.Value;
                // Each bill check box gives its fixed type code when checked and -1 when not. For
                // example, an unchecked BillSale gives firstVchType -1.
                PageParams["firstVchType"] = Form.BillSale.IsChecked ? 11 : -1;
                PageParams["secondVchType"] = Form.BillSaleSale.IsChecked ? 45 : -1;
                PageParams["thirdVchType"] = Form.BillSaleSwitch.IsChecked ? 142 : -1;
                PageParams["fourthVchType"] = Form.BillBorrowSale.IsChecked ? 89 : -1;
                PageParams["fifthVchType"] = Form.BillEntrustedSale.IsChecked ? 26 : -1;
                PageParams["sixVchType"] = Form.BillSuiteSale.IsChecked ? 161 : -1;
                PageParams["sevenVchType"] = Form.BillJMDSale.IsChecked ? 185 : -1;
                PageParams["eightVchType"] = Form.BillJMDSaleTH.IsChecked ? 188 : -1;
                // These three values come from the last plan picked in DoSelectSalePlan, and they
                // stay 0 or unset until a plan is picked.
                PageParams["vchcode"] = SPVchCode;
                PageParams["ptypeid"] = Form.Ptype.Value;
                PageParams["btypeid"] = Form.Btype.Value;
                PageParams["etypeid"] = Form.Etype.Value;
                PageParams["dtypeid"] = Form.Dtype.Value;
                PageParams["rtypeid"] = Form.Rtype.Value;
                PageParams["saletype"] = Mode;
                PageParams["planperiodgroup"] = PlanPeriodGroup;//用于仓库参照过滤
                PageParams["SPICount"] = SPICount;
                PageParams["operator"] = CarpaClient.UserInfo.UserID;

			}

            //选择销售计划
            internal void DoSelectSalePlan(Object sender, EventArgs e)
            {
                // Each mode checks its own limit number with PrintLimit before the picker opens. A
                // failed check returns without opening the picker, and an unknown mode skips the
                // check.
                switch (this.Mode)
                {
                    case "P":
                        if (!CarpaClient.Common.LimitUtils.Limit(772, CarpaServer.Common.Proxy.OperatorLimit.PrintLimit, 1))
                            return;
                        break;
                    case "B":
                        if (!CarpaClient.Common.LimitUtils.Limit(773, CarpaServer.Common.Proxy.OperatorLimit.PrintLimit, 1))
                            return;
                        break;
                    case "E":
                        if (!CarpaClient.Common.LimitUtils.Limit(776, CarpaServer.Common.Proxy.OperatorLimit.PrintLimit, 1))
                            return;
                        break;
                    case "D":
                        if (!CarpaClient.Common.LimitUtils.Limit(775, CarpaServer.Common.Proxy.OperatorLimit.PrintLimit, 1))
                            return;
                        break;
                    case "R":
                        if (!CarpaClient.Common.LimitUtils.Limit(774, CarpaServer.Common.Proxy.OperatorLimit.PrintLimit, 1))
                            return;
                        break;
                    default:
                        break;
                }

                SelectSalePlanAction action = new SelectSalePlanAction();
                action.PageParams["mode"] = this.Mode.ToLower();
                action.ExecuteModal();
                // The Ok handler is attached after the ExecuteModal call. It copies the picked
                // row's vchcode, planperiodgroup, spicount and planname into this action and into
                // result.
                action.Form.Ok +=
                    (sender1, e1) =>
                    {
                        IHashObject hobj = action.Form.grid.SelectedRowData;
                        this.SPVchCode = hobj.GetValue<int>("vchcode");
                        this.PlanPeriodGroup = hobj.GetValue<int>("planperiodgroup");
                        this.SPICount = hobj.GetValue<int>("spicount");
                        this.Form.SalePlanName.Text = hobj.GetValue<String>("planname");
                        result["SPVchCode"] = this.SPVchCode;
                        result["PlanPeriodGroup"] = this.PlanPeriodGroup;
                        result["spiCount"] = this.SPICount;
                    };
                

            }

            public SalePlanFinishConditionAction(SalePlanFinishConditionForm form)
                : base(form)
            {
            }

            public SalePlanFinishConditionAction()
            {
            }

            protected override SalePlanFinishConditionForm CreateForm()
            {
                return Galbenia.Windows.Gaml.GamlReader.LoadForm<SalePlanFinishConditionForm>("Report/SalePeriod/SalePlanFinishCondition.gaml");
            }
        }
	}
}
