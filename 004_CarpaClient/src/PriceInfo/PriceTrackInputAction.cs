/*
 * Runs the input form for price-tracking reports. Initialize sets field visibility, the partner
 * label and the tracking-type list. doChangLx switches the partner picker's lookup type when the
 * tracking type changes. doConfirm gathers the form data into parameters, opens the
 * PriceTrackCxAction page and closes this one.
 */
#region using.

using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.PriceInfo.Proxy;
using System.Windows.Controls;
using CarpaClient.Utils;
#endregion

namespace CarpaClient.PriceInfo
{
    public partial class PriceTrackInputAction : ReportBasePager<PriceTrackInputForm, PriceTrackInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.StypePanel.IsVisible = SysData.IfSType;
            Form.unit.IsVisible = UserConfig.DoubleUnit;
            Form.btypeFullName.Label = ServerContext["btype_value"].ToString() == "1" ? "结算单位：" : "往来单位:";
            string str = "0=销售订单价格跟踪,1=销售价格跟踪,2=采购订单价格跟踪,3=采购价格跟踪,4=报价价格跟踪,5=询价价格跟踪";
            // Types 6 and 7 are offered only when produceName is not "V1", so lx can range from 0
            // to 7.
            if (AppUtilsClient.produceName != "V1")
            {
                str += ",6=发出商品出库价格跟踪,7=暂估入库价格跟踪";
            }
            Form.lx.ListItems = str;
            Form.lx.Value = 0;
        }
        public void doConfirm(Object sender, EventArgs e)
        {
            var parms = Form.SaveData();
            parms["cname"] = Form.accurrency.Text;
            // Stores uid back as an int, or 0 when it is missing.
            parms["uid"] = parms.GetValue<int>("uid", 0);
            // IsChecked is a nullable bool, so an indeterminate state is sent as "0", like
            // unchecked.
            parms["showzero"] = Form.showzero.IsChecked == true ? "1" : "0";
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PriceTrackCxAction)), parms, Form);
        }

        public void doChangLx(Object sender, EventArgs e)
        {
            // The picker is only changed when btypeall is "0".
            if (Form.btypeall.Value.ToString() == "0")
            {
                // Clears the partner, because it may have been chosen from the other lookup type.
                Form.btypeFullName.Value = "";
                // Types 0, 1, 4 and 6 use "rsjtype" and all others use "rsgtype"; for example, lx
                // = 3 gives "rsgtype".
                if (Convert.ToInt32(Form.lx.Value) == 0 || Convert.ToInt32(Form.lx.Value) == 1 || Convert.ToInt32(Form.lx.Value) == 4 || Convert.ToInt32(Form.lx.Value) == 6)
                    Form.btypeFullName.TypeName = "rsjtype";
                else
                    Form.btypeFullName.TypeName = "rsgtype";
            }
        }

        public void oninichange(Object sender, EventArgs e)
        {
            // Both arguments are null, which is fine because doChangLx does not read them.
            doChangLx(null, null);
        }
    }
    partial class PriceTrackInputAction
    {
        /// <summary>
        /// 构造函数，方便子类重用
        /// </summary>
        public PriceTrackInputAction(PriceTrackInputForm form) : base(form) { }

        public PriceTrackInputAction() { }

        protected override PriceTrackInputForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTrackInputForm>("PriceInfo/PriceTrackInput.gaml");
        }
    }

}
