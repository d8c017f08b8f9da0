using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PtypeSaleAnalysis.Proxy;

namespace CarpaClient.PtypeSaleAnalysis
{
    /// <summary>
    /// Entry form of the product sales analysis (menu LIMIT_SINGLE_PTYPE_ANLI_QUERY), the sale-side
    /// twin of PtypeBuyAnalysisInputAction: the product must lie in the chosen product class, and
    /// the checked bill kinds become the billtype list, with the codes the sale distribution query
    /// (PTypeSaleDistributingInputAction) gives the same boxes.
    /// </summary>
    public class PtypeSaleAnalysisInputAction : ReportBasePager<PtypeSaleAnalysisInputForm, PtypeSaleAnalysisInputServiceProxy>
    {
        public PtypeSaleAnalysisInputAction(PtypeSaleAnalysisInputForm form) : base(form) { }

        public PtypeSaleAnalysisInputAction() { }

        protected override PtypeSaleAnalysisInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeSaleAnalysisInputForm>("PtypeSaleAnalysis/PtypeSaleAnalysisInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.vstype.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hoData = Form.SaveData();
            string ptypeid = hoData.GetValue<string>("ptypeid", "");
            string pttypeid = hoData.GetValue<string>("pttypeid", "");
            // A five-character product id is a top-level choice: no class may be set with it.
            if (ptypeid.Length == 5)
            {
                UIUtils.CheckError(pttypeid != "" && pttypeid != "00000", "单品和商品类信息不匹配，不允许进入报表!");
                hoData["pttypeid"] = "";
                hoData["pttypefullname"] = "全部商品";
            }
            else
            {
                UIUtils.CheckError(pttypeid.Length >= ptypeid.Length, "单品和商品类信息不匹配，不允许进入报表!");
                string ttstr = ptypeid.Substring(0, pttypeid.Length);
                UIUtils.CheckError(ttstr != pttypeid && pttypeid != "" && pttypeid != "00000", "单品和商品类信息不匹配，不允许进入报表!");
            }
            if (!hoData.ContainsKey("pttypefullname"))
            {
                hoData["pttypefullname"] = (pttypeid == "" || pttypeid == "00000" ? "全部商品" : Form.pttypeFullName.Text);
            }
            string str = "";
            if (Form.ls.IsChecked) str += ",305";
            if (Form.xck.IsChecked) str += ",11";
            if (Form.xth.IsChecked) str += ",45";
            if (Form.dj.IsChecked) str += ",141";
            if (Form.xhh.IsChecked) str += ",160";
            if (Form.lsth.IsChecked) str += ",215";
            if (Form.cck.IsChecked) str += ",12";
            if (Form.cth.IsChecked) str += ",46";
            if (str == "")
            {
                UIUtils.CheckAlert(true, "请选择单据类型！");
                return;
            }
            hoData["billtype"] = str.Substring(1);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PtypeSaleAnalysisAction)), hoData, Form);
        }
    }
}
