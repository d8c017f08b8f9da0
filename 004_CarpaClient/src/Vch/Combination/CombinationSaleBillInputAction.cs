/*
 * Collects query conditions for the combination sale bill list. On confirm, the saved form values
 * are normalized: the dates become strings, or "" when null or missing; the sort is fixed to
 * billdate descending; userCode and fullName are blanked. The values are then copied into
 * PageParams. When the page was opened with notre set to 1, the form closes through DoOk so the
 * caller reads PageParams. Otherwise, CombinationSaleBillListAction opens as an MDI window with
 * the same values and this form closes.
 */
namespace CarpaClient.Vch.Combination
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Vch.Combination.Proxy;
    using System;

    public class CombinationSaleBillInputAction : ReportBasePager<CombinationSaleBillInputForm, CombinationSaleBillInputServiceProxy>
    {
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject p = this.Form.SaveData(false, true);
            // Both date keys are always present as strings, so the list never receives a null
            // date.
            if (p.ContainsKey("startdate1")) p["startdate1"] = (p["startdate1"] != null ? DateUtils.DateToStr(p["startdate1"]) : "");  else p["startdate1"] = "";
            if (p.ContainsKey("enddate1")) p["enddate1"] = (p["enddate1"] != null ? DateUtils.DateToStr(p["enddate1"]) : ""); else p["enddate1"] = "";
            p["sortfield"] = "billdate";
            p["sorttype"] = "desc";
            p["userCode"] = "";
            p["fullName"] = "";
            if (p.ContainsKey("cid")) p["cid"] = p["cid"] ?? ""; 
            // The values must be in PageParams before the scheme is registered on the next line.
            p.CopyTo(base.PageParams);
            if (UserConfig.saveinput) this.schemeEvent.DefaultSchemeRegClick(true);
            if (p.ContainsKey("cid")) p["cid"] = p["cid"] ?? ""; 
            // A missing notre reads as a value other than 1 and takes the MDI branch.
            if(base.PageParams.GetValue<int>("notre")==1)
            {
                base.Form.DoOk();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationSaleBillListAction), new object[0]);
                p.CopyTo(action.PageParams);
                action.ExecuteMDI();
                base.Form.Close();
            }
            
        }

        public override void Initialize()
        {
            // Read before base initialization runs. It is empty when no type was passed.
            this.inputtype = base.PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            // Shows the panel only when SysData.IfSType is set.
            base.Form.PanalStype.IsVisible = SysData.IfSType;
        }

        public CombinationSaleBillInputAction(CombinationSaleBillInputForm form) : base(form)
        {
        }

        public CombinationSaleBillInputAction()
        {
        }

        protected override CombinationSaleBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationSaleBillInputForm>("Vch/Combination/CombinationSaleBillInput.gaml");
        }
    }
}
