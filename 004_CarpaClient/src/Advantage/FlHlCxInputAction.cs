/*
 * Query condition page shared by two reports. Initialize stores the input page param in inputtype
 * and shows the stype panel only when SysData.IfSType is set. It titles the page 返利查询 when ntype
 * is "148" and 获利查询 for any other value. doConfirm only saves the default scheme when
 * UserConfig.saveinput is on.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Advantage.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Advantage
{
    public class FlHlCxInputAction : ReportBasePager<FlHlCxInputForm, FlHlCxInputServiceProxy>
    {
        //初始化方法
        public override void Initialize()
        {
            // inputtype is assigned first, so it is already set when base.Initialize runs; it
            // falls back to an empty string when the param is absent.
            this.inputtype = this.PageParams.GetValue<string>("input", string.Empty);
            base.Initialize();
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            string type = this.PageParams.GetValue<string>("ntype");
            // The match is on the exact string "148"; any other value gets the second title.
            if (type == "148")
            {
                this.Form.lbltitle.Text = "返利查询";
                this.Form.Title = "返利查询";
            }
            else
            {
                this.Form.lbltitle.Text = "获利查询";
                this.Form.Title = "获利查询";
            }
        }
        //确定事件
        public void doConfirm(object sender, EventArgs e)
        {
            // No form values are read or sent here; only the default scheme is saved.
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
        }

        public FlHlCxInputAction(FlHlCxInputForm form)
            : base(form)
        {
        }
        //默认构造函数
        public FlHlCxInputAction()
        {
        }
        //重写创建窗体
        protected override FlHlCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<FlHlCxInputForm>("Advantage/FlHlCxInput.gaml");
        }
    }
}
