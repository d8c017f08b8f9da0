/*
 * Collects the filter conditions for an allot-apply query and opens the result page with them. The
 * action loads its form from a GAML file. Initialize presets the two multi-select filters, the
 * branch panel's visibility and the date range. doConfirm reads the form back into a parameter
 * map, joins each multi-select into a comma-separated string and copies the map into a newly
 * created PosAllotApplyQueryAction. It then opens that page as an MDI window and closes this
 * dialog, so the query page only ever sees the values gathered here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System.Windows;
using System.Collections;
using CarpaServer.Stock.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class PosAllotApplyQueryConditionAction : ReportBasePager<PosAllotApplyQueryConditionForm, PosAllotApplyQueryConditionServiceProxy>
    {
        public PosAllotApplyQueryConditionAction(PosAllotApplyQueryConditionForm form) : base(form) { }

        public PosAllotApplyQueryConditionAction() { }

        protected override PosAllotApplyQueryConditionForm CreateForm()
        {
            return GamlReader.LoadForm<PosAllotApplyQueryConditionForm>("Stock/PosAllotApplyQueryCondition.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.billstate.IsVisible = true;
            // These preset values become the default filter, because doConfirm reads SelectedItems
            // back and nothing else fills it if the user leaves the list alone.
            IList billstateSelectedItems = new ArrayList();
            billstateSelectedItems.Add(2);
            billstateSelectedItems.Add(3);
            billstateSelectedItems.Add(5);
            billstateSelectedItems.Add(4);
            billstateSelectedItems.Add(0);
            Form.billstate.SelectedItems = billstateSelectedItems;
            Form.billexec.IsVisible = true;
            IList billexecSelectedItems = new ArrayList();
            billexecSelectedItems.Add(1);
            billexecSelectedItems.Add(2);
            billexecSelectedItems.Add(3);
            Form.billexec.SelectedItems = billexecSelectedItems;

            //分支机构是否显示
            Form.stypePanel.IsVisible = SysData.IfSType;

            // The default date range comes from SysData and is read back in doConfirm as startdate
            // and enddate.
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
        }

        internal void doConfirm(object sender, EventArgs e)
        {

            var formParams = Form.SaveData();
            // When the user config saveinput is on, the current inputs are saved as the default
            // scheme before the query page opens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            HashObject pageParams = new HashObject();
            pageParams["billdatestart"] = DateUtils.DateToStr(formParams["startdate"]);
            pageParams["billdateend"] = DateUtils.DateToStr(formParams["enddate"]);
            pageParams["stypeid"] = formParams.GetValue<string>("stypeid");
            // The form key ptypeid is passed on under the different key ptypeidstr.
            pageParams["ptypeidstr"] = formParams.GetValue<string>("ptypeid");
            pageParams["etypeid"] = formParams.GetValue<string>("etypeid");
            pageParams["ktypeid"] = formParams.GetValue<string>("ktypeid");

            pageParams["ktypeidin"] = formParams.GetValue<string>("ktypeidin");
            pageParams["ktypeidin"] = formParams.GetValue<string>("ktypeidin");
            IList billstateList = Form.billstate.SelectedItems;
            StringBuilder billstateSb = new StringBuilder();
            // Each selected item is appended with a trailing comma that TrimEnd then strips, so
            // the defaults become "2,3,5,4,0". A null or empty list yields an empty string.
            if (billstateList != null && billstateList.Count > 0)
            {
                foreach (var item in billstateList)
                {
                    billstateSb.Append(item.ToString());
                    billstateSb.Append(",");
                }

            }
            pageParams["billstate"] = billstateSb.ToString().TrimEnd(',');
            // billover is always sent as both values and does not come from the form.
            pageParams["billover"] = "1,0";

            IList billexecList = Form.billexec.SelectedItems;
            // The builder is replaced so the billexec string does not carry on from the billstate
            // one.
            billstateSb = new StringBuilder();
            if (billexecList != null && billexecList.Count > 0)
            {
                foreach (var item in billexecList)
                {
                    billstateSb.Append(item.ToString());
                    billstateSb.Append(",");
                }

            }
            pageParams["billexec"] = billstateSb.ToString().TrimEnd(',');

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyQueryAction));
            // The parameters must be copied into PageParams before ExecuteMDI, so the new page
            // starts with them.
            pageParams.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
    }
}
