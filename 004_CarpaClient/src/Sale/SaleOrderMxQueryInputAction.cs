/*
 * Runs the input dialog for the sales or purchase order grouped detail report. Initialize builds
 * inputtype from billtype and querytype, sets the default dates and title, and picks which list
 * each of the four selectors shows. doConfirm saves the form into PageParams. It then either just
 * signals Ok to the caller or opens the report page and closes itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Sale.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    public class SaleOrderMxQueryInputAction : ReportBasePager<SaleOrderMxQueryInputForm, SaleOrderMxQueryInputServiceProxy>
    {
        public SaleOrderMxQueryInputAction(SaleOrderMxQueryInputForm form)
            : base(form)
        {
        }
        
        public SaleOrderMxQueryInputAction()
        {
        }
        public override void Initialize()
        {
            // inputtype is assigned before base.Initialize runs; missing keys count as empty
            // strings, so billtype "300" with querytype "2" gives "3002".
            inputtype = PageParams.GetValue<string>("billtype", string.Empty) + PageParams.GetValue<string>("querytype", string.Empty);
            base.Initialize();

           
            // Both dates default to SysData.CruDate.
            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;

            Form.stypePanel.IsVisible = SysData.IfSType;
            // A billtype of "300" selects the sales title, and any other value selects the
            // purchase title, for both the window and the label.
            Form.Title = PageParams["billtype"].ToString() == "300" ? "销售订单分组明细表" : "采购订单分组明细表";
            Form.repLabel.Text = PageParams["billtype"].ToString() == "300" ? "销售订单分组明细表" : "采购订单分组明细表";

            // These are the defaults, and queryType "1" to "4" then overrides some of them; for
            // example, queryType "2" with BtypeAll false and billtype "300" sets btype to
            // "rsjtype" and leaves ptype at "mfavptype".
            Form.ptypeFullName.TypeName = "mfavptype";
            Form.btypeFullName.TypeName = "rmbtype";
            Form.etypeFullName.TypeName = "rmetype";
            Form.ktypeFullName.TypeName = "rmktype";
            if (Form.queryType.Value.ToString() == "1")
            {
                Form.ptypeFullName.TypeName = "sfavptype";
                Form.btypeFullName.TypeName = UserConfig.BtypeAll ? "rmbtype" : PageParams["billtype"].ToString() == "300" ? "rmjtype" : "rmgtype";
            }
            if (Form.queryType.Value.ToString() == "2")
            {
                Form.btypeFullName.TypeName = UserConfig.BtypeAll ? "rsbtype" : PageParams["billtype"].ToString() == "300" ? "rsjtype" : "rsgtype";
            }
            if (Form.queryType.Value.ToString() == "3")
            {
                Form.etypeFullName.TypeName = "rsetype";
                Form.btypeFullName.TypeName = UserConfig.BtypeAll ? "rmbtype" : PageParams["billtype"].ToString() == "300" ? "rmjtype" : "rmgtype";
            }
            if (Form.queryType.Value.ToString() == "4")
            {
                Form.ktypeFullName.TypeName = "rsktype";
                Form.btypeFullName.TypeName = UserConfig.BtypeAll ? "rmbtype" : PageParams["billtype"].ToString() == "300" ? "rmjtype" : "rmgtype";
            }
        }
        public void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            data.CopyTo(PageParams);
            // isstop is rewritten as the string "1" or "0" after the copy, replacing the copied
            // value.
            PageParams["isstop"] = Convert.ToBoolean(data["isstop"]) ? "1" : "0";

            // querytype and billtype are read from their controls, overriding whatever SaveData
            // copied.
            PageParams["querytype"] = Form.queryType.Value.ToString();
            PageParams["billtype"] = Form.billtype.Value.ToString();
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // With notre set to 1, the dialog only raises Ok and leaves the saved params to its
            // caller; otherwise it opens SaleOrderMxQueryAction with a copy of PageParams and
            // closes.
            if (PageParams.GetValue<int>("notre",0) == 1)
            {
                Form.DoOk();
                return;
            }
			var s = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SaleOrderMxQueryAction));
			PageParams.CopyTo(s.PageParams);
			s.ExecuteMDI();
			this.Form.Close();
        }

        protected override SaleOrderMxQueryInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleOrderMxQueryInputForm>("Sale/SaleOrderMxQueryInput.gaml");
        }
    }
}
