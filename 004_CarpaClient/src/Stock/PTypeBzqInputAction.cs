/*
 * Collects shelf-life settings on a report-pager page and passes them to a PTypeBzqCxAction query
 * page. Initialize shows the stype panel only when SysData.IfSType is set. doConfirm can save the
 * settings as the default scheme, fills ntype and ts from the form, copies all the data into the
 * new page's parameters, opens that page and closes this form.
 */
namespace CarpaClient.Stock
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using System;
    using System.Collections.Generic;
    using System.Windows.Automation;
    using System.Windows.Controls;

    public class PTypeBzqInputAction : ReportBasePager<PTypeBzqInputForm, CarpaServer.Stock.Proxy.PTypeBzqInputServiceProxy>
    {
        public PTypeBzqInputAction(PTypeBzqInputForm form)
            : base(form)
        {
        }

        public PTypeBzqInputAction()
        {
        }

        protected override PTypeBzqInputForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeBzqInputForm>("Stock/PTypeBzqInput.gaml");
        }

        public override void Initialize()
        {
            //新增：判断中是否启动保质期管理，SType才展示
            base.Initialize();
            base.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            //默认保留用户最近一次录入保质期的各项设置
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            IHashObject data = base.Form.SaveData();
            // 设置默认值，0表示禁用；1表示启用
            data["ntype"] = (base.Form.sxsp.IsChecked == true) ? "0" : "1";

            // 如果禁用，报警天数也就没有意义了；
            data["ts"] = 0;
            // ntype is always "0" or "1", so this branch runs only when sxsp is unchecked; when
            // sxsp is checked, ts stays 0.
            if (Convert.ToDecimal(data["ntype"]) == 0x1)
            {
                //设置报警天数，如果启用保质期，必须录入天数
                if (base.Form.ts.Text == "" || Convert.ToDecimal(base.Form.ts.Text) < 0)
                {
                    // An empty or negative entry reports this error and leaves ts at 0; an entry
                    // such as "5" stores the field's Value instead.
                    UIUtils.CheckError(true, "请录入报警天数！");
                }
                else
                {
                    data["ts"] = base.Form.ts.Value;
                }
            }
            //打开保质期查询窗体
            PageAction act = ObjectFactory.Create<PageAction>(typeof(PTypeBzqCxAction), new object[0]);
            // The copy happens after ntype and ts are set, so the query page receives the final
            // values.
            data.CopyTo(act.PageParams);
            act.ExecuteMDI();

            // This form closes only after the query page has been opened.
            base.Form.Close();
        }
    }
}
