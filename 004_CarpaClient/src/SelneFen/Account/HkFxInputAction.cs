/*
 * Collects input for the dealings analysis and routes it. Initialize shows the stype panel when
 * the system uses it and preselects the first currency. doChangeRadio swaps the lookup lists of
 * the two selectors when the zy radio choice changes. doConfirm normalises the entered values,
 * stores them in PageParams and opens one of two list actions, or completes the form through DoOk
 * when "notre" equals 1.
 */
using CarpaClient;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Account;

namespace SelneFen.Account
{
    /// <summary>
    ///  往来分析表输入
    /// </summary>
    public class HkFxInputAction : ReportBasePager<HkFxInputForm, HkFxInputServiceProxy>
    {
        public HkFxInputAction(HkFxInputForm form) : base(form)
        {
        }

        public HkFxInputAction()
        {
        }

        protected override HkFxInputForm CreateForm()
        {
            return GamlReader.LoadForm<HkFxInputForm>("Account/HkFxInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
            // Selecting index 0 gives accurrency a Text and Value for doConfirm to read even if
            // the user never touches it.
            Form.accurrency.SelectedIndex = 0;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject inputParams = Form.SaveData();
            inputParams["cfullname"] = Form.accurrency.Text;
            inputParams["cid"] = Form.accurrency.Value;
            // Dates become strings and a missing btypeid or etypeid becomes an empty string, so
            // the receiving list gets no null for these keys.
            inputParams["startdate"] = Galbenia.Common.DateUtils.DateToStr(inputParams["startdate"]);
            inputParams["enddate"] =  Galbenia.Common.DateUtils.DateToStr(inputParams["enddate"]);
            inputParams["btypeid"] = (inputParams["btypeid"] == null ? string.Empty : inputParams["btypeid"]); 
            inputParams["etypeid"] = (inputParams["etypeid"] == null ? string.Empty : inputParams["etypeid"]);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // The compare range is kept only when both dw and rq are checked, and then both ends
            // must be entered or CheckError reports "日期输入错误！"; otherwise both ends are blanked.
            if (Form.dw.IsChecked && Form.rq.IsChecked)
            {
                UIUtils.CheckError(inputParams["cstartdate"] == null || inputParams["cenddate"] == null, "日期输入错误！");
                inputParams["cstartdate"] = Galbenia.Common.DateUtils.DateToStr(inputParams["cstartdate"]);
                inputParams["cenddate"] = Galbenia.Common.DateUtils.DateToStr(inputParams["cenddate"]);
            }
            else 
            {
                inputParams["cstartdate"] = "";
                inputParams["cenddate"] = "";
            }
            // The values are kept on this action's PageParams as well as copied into whichever
            // list action is opened.
            inputParams.CopyTo(PageParams);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }else
            {
                // With zy checked the employee list action opens, otherwise the unit list action;
                // in both cases this form then closes.
                if (Form.zy.IsChecked)
                {
                    var action = ObjectFactory.Create<PageAction>(typeof(EmpHkListAction));
                    inputParams.CopyTo(action.PageParams);
                    action.ExecuteMDI();
                }
                else
                {
                    var action = ObjectFactory.Create<PageAction>(typeof(DwHkFxListAction));
                    inputParams.CopyTo(action.PageParams);
                    action.ExecuteMDI();
                }
                Form.Close();
            }
        }

        public void doChangeRadio(object sender, EventArgs e)
        {
            // Both selections are cleared before the lists swap. With zy checked, the employee
            // selector uses "rsetype" and the unit selector "rmbtype"; otherwise they use
            // "rmetype" and "rsbtype".
            Form.etypeFullName.Value = "";
            Form.btypeFullName.Value = "";
            if (Form.zy.IsChecked)
            {
                Form.etypeFullName.TypeName = "rsetype";
                Form.btypeFullName.TypeName = "rmbtype";
            }
            else
            {
                Form.etypeFullName.TypeName = "rmetype";
                Form.btypeFullName.TypeName = "rsbtype";
            }
        }



        public void doLoaded(object sender, EventArgs e)
        {
           
        }
    }
}
