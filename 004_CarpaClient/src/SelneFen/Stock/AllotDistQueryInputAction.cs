/*
 * Input page for AllotDistQueryListAction: Initialize sets the dates from the first of the month
 * to the current date, and doConfirm fills in defaults for the two warehouse selections, asks the
 * service's CheckStockCount for a value stored as ktypeid1ids, and only then opens the list page
 * in place of this one.
 */
using CarpaClient;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using CarpaClient.Stock;

namespace SelneFen.Stock
{
    public class AllotDistQueryInputAction : ReportBasePager<AllotDistQueryInputForm, AllotDistQueryInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startTime.Text = SysData.MothFirstDay;
            Form.endTime.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;

            // Without the LIMIT_AUDITING_BILL_BTYPE right, the etype selector is given islimit=0
            // as its parameters.
            if (!CarpaClient.Limit.LIMIT_AUDITING_BILL_BTYPE)
                Form.etype.Params = "islimit=0";
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject queryParams = Form.SaveData();
            // A blank warehouse id becomes "00000" with the name 全部仓库 (all warehouses); a filled
            // one keeps its id and takes its name from the visible text box rather than the saved
            // data.
            queryParams["ktypeid1"] = queryParams.GetValue<string>("ktypeid1", "") == "" ? "00000" : queryParams["ktypeid1"];
            queryParams["kfullname1"] = queryParams.GetValue<string>("kfullname1", "") == "" ? "全部仓库" : Form.ktypeFullName1.Text;
            queryParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "") == "" ? "00000" : queryParams["ktypeid"];
            queryParams["kfullname"] = queryParams.GetValue<string>("kfullname", "") == "" ? "全部仓库" : Form.ktypeFullName.Text;
            if (SysData.IfSType)
            {
                // An empty ktypeid has already been replaced with "00000" above, so that id
                // marks a missing warehouse here.
                UIUtils.CheckError(
                   queryParams["ktypeid"].ToString() == "00000",
                    "查询仓库必须是一个具体的仓库！"
                    );
                // The list page opens only inside the callback, after the service answers, with
                // result[0] stored as ktypeid1ids; the stypeid sent is the entered one, or
                // MainAction.DefaultStypeId when none was saved.
                Service.CheckStockCount(queryParams["ktypeid"].ToString(), queryParams["ktypeid1"].ToString(), queryParams.GetValue<string>("stypeid", MainAction.DefaultStypeId),
                    delegate(IList result)
                    {
                        queryParams["ktypeid1ids"] = result[0];
                        new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(AllotDistQueryListAction)), queryParams, Form);
                    });
            }
            else
            {
                // Without stype support the same check runs with the fixed stypeid "00001" and no
                // requirement on ktypeid.
                Service.CheckStockCount(queryParams["ktypeid"].ToString(), queryParams["ktypeid1"].ToString(), "00001",
                    delegate(IList result)
                    {
                        queryParams["ktypeid1ids"] = result[0];
                        new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(AllotDistQueryListAction)), queryParams, Form);
                    });

            }

        }

        public AllotDistQueryInputAction(AllotDistQueryInputForm form)
            : base(form)
        {
        }

        public AllotDistQueryInputAction()
        {
        }

        protected override AllotDistQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<AllotDistQueryInputForm>("Stock/AllotDistQueryInput.gaml");
        }

    }
}
