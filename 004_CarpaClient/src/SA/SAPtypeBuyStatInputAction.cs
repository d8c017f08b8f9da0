/*
 * Collects input for the product buy statistics report and passes it to SAPtypeBuyStatAction, or
 * just closes when notre is 1. Initialize marks the report as able to span years, reads
 * reportname, then sets the date range and the stype panel's visibility. On confirm, an account
 * set must be chosen, and each selector's Tag is turned into comma-joined id, usercode and
 * fullname strings by SetParams. doChange clears every selector, so a later confirm sends empty
 * strings for them.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.SA.Proxy;

namespace CarpaClient.SA
{
    public class SAPtypeBuyStatInputAction : ReportBasePager<SAPtypeBuyStatInputForm, SAPtypeBuyStatInputServiceProxy>
    {
        public SAPtypeBuyStatInputAction(SAPtypeBuyStatInputForm form)
            : base(form)
        {
            
        }

        public SAPtypeBuyStatInputAction()
        { 
        }

        protected override SAPtypeBuyStatInputForm CreateForm()
        {
            return GamlReader.LoadForm<SAPtypeBuyStatInputForm>("SA/SAPtypeBuyStatInput.gaml");
        }

        public override void Initialize()
        {
            // Both are assigned before base.Initialize; reportname falls back to an empty string
            // when absent.
            IsBeyondYear = true;
            inputtype = PageParams.GetValue<string>("reportname", "");
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            // Reports an error when no account set has been picked in BeyondYearScheme.
            if (string.IsNullOrEmpty(Form.BeyondYearScheme.Text))
                UIUtils.CheckError(true, "请选择查询账套！");
            if (UserConfig.saveinput == true)
                this.schemeEvent.DefaultSchemeRegClick(true);
            IHashObject pageParams = Form.SaveData(false, true);
            // showmode is forced to 0 unless cxShoMmode is explicitly checked, so null counts as
            // unchecked.
            if (Form.cxShoMmode.IsChecked != true)
                pageParams["showmode"] = 0;
            pageParams["reportname"] = this.PageParams["reportname"];
            // Each selector keeps its chosen entries as an IHashObject in Tag, and the prefixes s,
            // p, b, deal and k name the resulting keys.
            this.SetParams(Form.stypeFullName.Tag as IHashObject, "s", pageParams);
            this.SetParams(Form.ptypeFullname.Tag as IHashObject, "p", pageParams);
            this.SetParams(Form.btypeFullname.Tag as IHashObject, "b", pageParams);
            this.SetParams(Form.dealbtype.Tag as IHashObject, "deal", pageParams);
            this.SetParams(Form.ktypeFullname.Tag as IHashObject, "k", pageParams);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                // The stat page opens with pageParams, and the input form is passed along with it.
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<SAPtypeBuyStatAction>(), pageParams, Form);
            }
        }

        /// <summary>
        /// Writes three keys for the prefix, for example "p" gives pid, pusercode and pfullname. A
        /// null or empty Tag still writes all three keys as empty strings. Each entry value must be
        /// an IHashObject. Two items with usercodes A and B give "A,B,", with a trailing comma
        /// after every item.
        /// </summary>
        private void SetParams(IHashObject details, string type, IHashObject pageparams)
        {
            string usercodes = "";
            string fullnames = "";
            string xids = "";

            string strtype=string.Format("{0}id",type);
            if (details == null)
            {
                pageparams[strtype]= xids;
                pageparams[string.Format("{0}usercode", type)] = usercodes;
                pageparams[string.Format("{0}fullname", type)] = fullnames;
               
            }
            else
            {
                foreach (KeyValuePair<string, object> kv in details)
                {
                    IHashObject item = (IHashObject)kv.Value;
                    usercodes = string.Format("{0}{1}," , usercodes, item.GetValue<string>("usercode"));
                    fullnames = string.Format("{0}{1},", fullnames, item.GetValue<string>("fullname"));
                    xids = string.Format("{0}{1},", xids, item.GetValue<string>("xid"));
                }
                pageparams[strtype]= xids;
                pageparams[string.Format("{0}usercode", type)] = usercodes;
                pageparams[string.Format("{0}fullname", type)] = fullnames;
            }
        }

        /// <summary>
        /// Clears Text, Value and Tag on all five selectors, so SetParams afterwards finds a null
        /// Tag and writes empty filters.
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            Form.stypeFullName.Text = "";
            Form.stypeFullName.Value = null;
            Form.stypeFullName.Tag = null;
            Form.ptypeFullname.Text = "";
            Form.ptypeFullname.Value = null;
            Form.ptypeFullname.Tag = null;
            Form.dealbtype.Text = "";
            Form.dealbtype.Value = null;
            Form.dealbtype.Tag = null;
            Form.btypeFullname.Text = "";
            Form.btypeFullname.Value = null;
            Form.btypeFullname.Tag = null;
            Form.ktypeFullname.Text = "";
            Form.ktypeFullname.Value = null;
            Form.ktypeFullname.Tag = null;
        }
    }
}
