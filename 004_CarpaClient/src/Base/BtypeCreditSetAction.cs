/*
 * Sets credit limits for a settlement unit and branch. Initialize and doFormLoaded prepare the
 * selectors, and both save handlers check the branch, settlement unit and credit amount before
 * calling Service.Save. When allStype or allBtype is 1, the matching id is sent as an empty
 * string. Save-and-exit reports success through ShowAlertMessage. Save-and-continue clears the
 * amount and both selectors for the next entry. The branch panel is shown only when
 * SysData.IfSType is set.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Carpa;

using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class BtypeCreditSetAction : PageAction<BtypeCreditSetForm, CarpaServer.Base.Proxy.BtypeCreditSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            //加载的时候设置界面上小控件的值
            if (PageParams["stypeid"].ToString() == "")
            {
                Form.Stype.Value = "";
                Form.Stype.Text = "";
            }

            //信用额度
            Form.credit.Text = "0";

            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doSaveExit(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // These checks run on the raw selections, before the all flags replace the ids.
            UIUtils.CheckError(data.GetValue<string>("stypeid", "") == "", "请选择分支机构！");
            UIUtils.CheckError(data.GetValue<string>("btypeid", "") == "", "请选择结算单位！");
            UIUtils.CheckError(data.GetValue<decimal>("credit") < 0, "信用额度不能小于0！");

            // An all flag of 1 blanks the id. For example, allBtype 1 with btypeid "B1" saves
            // btypeid as "".
            if (data.GetValue<int>("allStype",0) == 1)
                data["stypeid"] = "";
            if (data.GetValue<int>("allBtype",0) == 1)
                data["btypeid"] = "";

            Service.Save(data, (re) =>
            {
                new ShowAlertMessage(0, "0", "信用额度设置成功").doShowMessageDelegateOkCancel(0, Form, true, false);
            });
        }

        public void doSaveGoon(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            UIUtils.CheckError(data.GetValue<string>("stypeid", "") == "", "请选择分支机构！");
            UIUtils.CheckError(data.GetValue<string>("btypeid", "") == "", "请选择结算单位！");
            UIUtils.CheckError(data.GetValue<decimal>("credit") < 0, "信用额度不能小于0！");

            if (data.GetValue<int>("allStype",0) == 1)
                data["stypeid"] = "";
            if (data.GetValue<int>("allBtype",0) == 1)
                data["btypeid"] = "";

            Service.Save(data, (re) =>
            {
                MessageBox.Show("信用额度设置成功！", () =>
                {
                    // Clears the entry fields after the success message so another limit can be
                    // entered. The all flags are not touched here.
                    Form.credit.Text = "";
                    Form.Stype.Value = "";
                    Form.Stype.Text = "";
                    Form.Btype.Value = "";
                    Form.Btype.Text = "";
                });
            });
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // When the parameters contain the fromBInteAnsi key, the branch and settlement unit
            // ids and names are copied from the page parameters into the selectors.
            if (PageParams.ContainsKey("fromBInteAnsi"))
            {
                Form.Stype.Value = PageParams["stypeid"]; 
                Form.Stype.Text = PageParams["stypename"].ToString();
                Form.Btype.Value = PageParams["btypeid"];
                Form.Btype.Text = PageParams["btypename"].ToString();
            }
        }
        
        public BtypeCreditSetAction(BtypeCreditSetForm form)
            : base(form)
        {
        }

        public BtypeCreditSetAction()
        {
        }

        protected override BtypeCreditSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BtypeCreditSetForm>("Base/BtypeCreditSet.gaml");
        }

    }
}
