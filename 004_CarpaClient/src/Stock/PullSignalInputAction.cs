/*
 * Criteria page for the in/out signal bill query. Initialize pre-ticks bill states, sets the
 * default date range and shows the stype panel only when stypes are enabled. doConfirm renames the
 * saved form values into the parameter set of PullSignalBillAction and opens that page through
 * doExecuteMdiClose.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{

    /// <summary>
    /// 出入库信号单查询
    /// </summary>
    public class PullSignalInputAction : ReportBasePager<PullSignalInputForm, PullSignalInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Pre-ticks states 0, 2, 3, 4, 6 and 7. doConfirm later sends 6 and 7 apart from the
            // others.
            ArrayList value = new ArrayList();
            value.Add(0);
            value.Add(2);
            value.Add(3);
            value.Add(4);
            value.Add(6);
            value.Add(7);
            Form.billstate.SelectedItems = value;

            // The default range runs from the month processing date to the current date.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;

            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        //统计查询


        internal void doConfirm(object sender, EventArgs e)
        {
             IHashObject send = Form.SaveData();

             // When the user keeps inputs, the criteria are registered as the default scheme
             // before the report opens.
             if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);  
            
             IHashObject param = new HashObject();
            // Several keys are renamed for the bill page: startdate becomes billdatestart, enddate
            // becomes billdateend and ptypeid becomes ptypeidstr. The dates are converted to
            // strings.
            param["billdatestart"] = DateUtils.DateToStr(send["startdate"]);
            param["billdateend"] = DateUtils.DateToStr(send["enddate"]);
            param["stypeid"] = send.GetValue<string>("stypeid");
            param["ptypeidstr"] = send.GetValue<string>("ptypeid");
            param["etypeid"] = send.GetValue<string>("etypeid");
            param["ktypeid"] = send.GetValue<string>("ktypeid");
            param["ktypeidin"] = send.GetValue<string>("ktypeidin");
            param["billtype"] = BillType.出入库信号单;
            System.Text.StringBuilder strBilltype = new System.Text.StringBuilder();
            System.Text.StringBuilder strBillexec = new System.Text.StringBuilder();
            // Ticked states split into two comma lists, with the trailing comma trimmed. States 6
            // and 7 go to billexec and all others go to billstate. For example, ticking 0, 3 and 6
            // gives billstate "0,3" and billexec "6". Nothing ticked gives two empty strings.
            foreach (var item in Form.billstate.SelectedItems)
            {
                if (item.ToString() == "6" || item.ToString() == "7")
                {
                    strBillexec.Append(item.ToString());
                    strBillexec.Append(",");
                    continue;
                }

                strBilltype.Append(item.ToString());
                strBilltype.Append(",");
            }

            param["billstate"] = strBilltype.ToString().TrimEnd(',');
            //代办
            param["billexec"] = strBillexec.ToString().TrimEnd(',');

            new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PullSignalBillAction), new object[0]), param, Form);
        }

        public PullSignalInputAction(PullSignalInputForm form)
            : base(form)
        {
        }

        public PullSignalInputAction()
        {
        }

        protected override PullSignalInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PullSignalInputForm>("Stock/PullSignalInput.gaml");
        }
       
       
    }
}
