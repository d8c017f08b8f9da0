/*
 * Backs the product stock query input dialog. Initialize shows the stype panel only when
 * SysData.IfSType is set. On confirm it adds fixed query keys to the form values and makes sure
 * cargoid is present. It then either just closes through DoOk when opened with notre 1, or passes
 * the criteria to ActionFormEvent together with PtypeItemSearchAction and this form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.IO;
using Galbenia.Common;
using Galbenia.Serialization;
using Carpa.Collections;

using CarpaClient.Plug;

using Proxy= CarpaServer.Stock.Proxy;
using CarpaClient.Common;
using CarpaClient.Utils;
namespace CarpaClient.Stock
{
    public class PtypeItemSearchInputAction : ReportBasePager<PtypeItemSearchInputForm, Proxy.PtypeItemSearchInputServiceProxy>
    {        
        public override void Initialize()
        {
           base.Initialize();
           Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject criteria = Form.SaveData();
            // These keys are always overwritten here: flag and endDataPoint become empty and ntype
            // becomes "3", whatever the form held.
            criteria["flag"] = "";
            criteria["endDataPoint"] = "";
            criteria["ntype"] = "3";//门店查库存设置为  仓位+门店
            // ContainsKey is checked first so that Add is never called for a key that already
            // exists.
            if (!UserConfig.mngcargospace && !criteria.ContainsKey("cargoid"))
            {
                criteria.Add("cargoid", "");//参数防止没传，函数参数个数不对
            }
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With notre equal to 1 the criteria built above are not sent anywhere from this
            // method; only DoOk runs.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PtypeItemSearchAction)), criteria, Form);
            }
        }
        public PtypeItemSearchInputAction(PtypeItemSearchInputForm form) : base(form) { }
        public PtypeItemSearchInputAction() { }
        protected override PtypeItemSearchInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeItemSearchInputForm>("Stock/PtypeItemSearchInput.gaml");
        }
    }
}
