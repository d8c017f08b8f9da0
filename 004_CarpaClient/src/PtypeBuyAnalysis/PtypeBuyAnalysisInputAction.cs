/*
 * Validates the purchase-analysis query before it runs. It checks that the chosen product
 * (ptypeid) and product class (pttypeid) agree, then turns four bill-type checkboxes into a
 * comma-separated list. After that it either closes as a re-query dialog (notre = 1) or opens
 * PtypeBuyAnalysisAction with the collected data.
 */
#region

using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PtypeBuyAnalysis.Proxy;

#endregion

namespace CarpaClient.PtypeBuyAnalysis
{
    public class PtypeBuyAnalysisInputAction : ReportBasePager<PtypeBuyAnalysisInputForm, PtypeBuyAnalysisInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hoData = Form.SaveData();
            string ptypeid = hoData["ptypeid"].ToString();
            string pttypeid = hoData["pttypeid"].ToString();
            // A five-character ptypeid only allows an empty class or "00000". The class is then
            // cleared and named "全部商品".
            if (ptypeid.Length == 5)
            {
                UIUtils.CheckError(pttypeid != "" && pttypeid != "00000", "单品和商品类信息不匹配，不允许进入报表!");
                hoData["pttypeid"] = "";
                hoData["pttypefullname"] = "全部商品";
            }
            else
            {
                // For a longer ptypeid, the class must be a shorter prefix of it. For example,
                // ptypeid "0000100002" with class "00001" passes, and with "00003" it is rejected.
                // An empty class takes a zero-length prefix and passes.
                UIUtils.CheckError(pttypeid.Length >= ptypeid.Length, "单品和商品类信息不匹配，不允许进入报表!");
                string ttstr = ptypeid.Substring(0, pttypeid.Length);
                UIUtils.CheckError(ttstr != pttypeid && pttypeid != "" && pttypeid != "00000", "单品和商品类信息不匹配，不允许进入报表!");
            }
            // The class display name is filled in only when SaveData did not already supply one,
            // such as after the five-character branch.
            if (!hoData.ContainsKey("pttypefullname"))
            {
                hoData["pttypefullname"] = (pttypeid == "" || pttypeid == "00000" ? "全部商品" : this.Form.pttypeFullName.Text);
            }
            string str = "";
            // Each ticked box appends ",code". Ticking rk and dj gives ",34,145".
            if (Form.rk.IsChecked)
            {
                str = str + ",34";
            }
            if (Form.th.IsChecked)
            {
                str = str + ",6";
            }
            if (Form.hh.IsChecked)
            {
                str = str + ",161";
            }
            if (Form.dj.IsChecked)
            {
                str = str + ",145";
            }
            if (str == "")
            {
                // At least one bill type is required, so the query stops here.
                UIUtils.CheckAlert(true, "请选择单据类型！");
                return;
            }
            if (str.Length > 0)
            {
                // This drops the leading comma, so ",34,145" becomes "34,145".
                str = str.Substring(1, str.Length - 1);
            }
            hoData["billtype"] = str;
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PtypeBuyAnalysisAction)), hoData, Form);
            }

        }

        public PtypeBuyAnalysisInputAction(PtypeBuyAnalysisInputForm form)
            : base(form)
        {

        }

        public PtypeBuyAnalysisInputAction() { }

        #region Base Members

        protected override PtypeBuyAnalysisInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeBuyAnalysisInputForm>("PtypeBuyAnalysis/PtypeBuyAnalysisInput.gaml");
        }

        #endregion
    }
}
