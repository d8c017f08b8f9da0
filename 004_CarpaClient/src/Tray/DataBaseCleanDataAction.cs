/*
 * Edits a scheduled database-cleanup plan. InitData fills the form from page parameters; when
 * bflag is 1 it locks the form for viewing and loads the stored run time. DoOK turns the selected
 * databases into a script that runs GP_Sys_DataBaseClean in each one. It packs that script with
 * fixed schedule fields and the chosen start time and sends it to the service. For a new plan
 * (bflag 0) it first checks whether the plan already exists.
 */
using System;
using System.Collections;
using System.Text;
using CarpaClient.Utils;
using CarpaServer.Tray.Proxy;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Tray
{
    public class DataBaseCleanDataAction : PageAction<DataBaseCleanDataForm, DataBaseCleanDataServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitData(PageParams);
        }

        private void InitData(IHashObject PageParams)
        {
            Form.txtPain.Text = PageParams.GetValue<string>("plan_name");
            Form.bflag.Value = PageParams.GetValue<int>("bflag");

            IHashObject obj= new HashObject();
            obj["job_id"] = PageParams.GetValue<string>("job_id");
            obj["plan_id"] = PageParams.GetValue<string>("plan_id");
            // bflag 1 opens an existing plan read-only: inputs are locked, OK is hidden, and the
            // saved hour, minute and second are fetched.
            if (PageParams.GetValue<int>("bflag")==1)
            {
                Form.txtPain.IsReadOnly = true;
                Form.gridata.IsReadOnly = true;
                Form.SpHour.IsEnabled = false;
                Form.SpMinute.IsEnabled = false;
                Form.SpSecond.IsEnabled = false;
                Form.btnOk.IsVisible = false; 
                GetCommand(obj);
            }
            // DataBases is called in both modes with the same job and plan identifiers, and its
            // result fills the grid.
            Form.gridata.DataSource = Service.DataBases(obj);

            
        }

        private void GetCommand(IHashObject data)
        {
            IHashObject result;
            // With no job_id there is nothing to query, so an empty object is used and all three
            // spinners fall back to "0".
            if (data.GetValue<string>("job_id","")!="")
                result = Service.GetCommand(data);
            else
                result=new HashObject();
            Form.SpHour.Text = result.GetValue<string>("Hour","0");
            Form.SpMinute.Text =result.GetValue<string>("Minute", "0");
            Form.SpSecond.Text =result.GetValue<string>("Second", "0");
        }


        public void DoOK(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.txtPain.Text.Trim() == "", "请输入计划名！");

            IList selItems = Form.gridata.SelectedItems;
            UIUtils.CheckError(selItems.Count <= 0, "请选择整理的数据库！");

            StringBuilder SqlStr = new StringBuilder();
            foreach (IHashObject obj in selItems)
            {
                SqlStr.Append(" USE [");
                // Closing brackets are doubled so a name stays inside the bracketed identifier,
                // e.g. a]b becomes [a]]b]. Each database yields its own USE, EXEC and GO block.
                SqlStr.Append(obj.GetValue<string>("name","").Replace("]", "]]"));
                SqlStr.Append("]");
                SqlStr.Append("    EXEC GP_Sys_DataBaseClean");
                SqlStr.AppendLine("\n GO");
            }
            SqlStr.Append("");
            // planID and jobID are sent blank for a new plan (bflag 0) and are taken from the page
            // parameters when editing. StartTime is HHMMSS built from the spinners, e.g. 3, 5 and
            // 0 give "030500". StartDate is today's date.
            IHashObject data = new HashObject
            {
                { "planID", Form.bflag.Value.ToString()=="0"?"":PageParams.GetValue<string>("plan_id") },
                { "jobID", Form.bflag.Value.ToString()=="0" ? "" : PageParams.GetValue<string>("job_id") },
                { "bflag", Form.bflag.Value },
                { "PlanName", Form.txtPain.Text },
                { "Command", SqlStr.ToString() },
                { "Freq_Type", 4 },
                { "Freq_Interval", 1 },
                { "Freq_SubDay_Type", 1 },
                { "Freq_SubDay_Interval", 1 },
                { "Freq_Relative_Interval", 8 },
                { "Freq_Recurrence_Factor", 1 },
                { "StartDate", DateTime.Now.ToString("yyyyMMdd") },
                { "StartTime", Form.SpHour.Text.PadLeft(2, '0') + Form.SpMinute.Text.PadLeft(2, '0') + Form.SpSecond.Text.PadLeft(2, '0') },
                { "MaxHistoryLine", 1000}
            };
            // Joins the selected names with commas and no leading separator, e.g. A and B give
            // "A,B".
            bool blflag = false;
            foreach (IHashObject obj in selItems)
            {
                if (!blflag)
                {
                    data["Databases"] = obj.GetValue<string>("name","");
                    blflag = true;
                }
                else
                {
                    data["Databases"] = data["Databases"] + "," + obj.GetValue<string>("name","");
                }
            }

            data["OpeType"] = "DataBaseClean";

            // Only new plans are checked for an existing plan, and a match stops before anything
            // is saved; edits go straight to AutoBackUpData.
            if (Form.bflag.Value.ToString() == "0")
            {
                if (Service.AutoBackUpDataExists(data))
                {
                    MessageBox.Show("整理计划已经存在！");
                    return;
                }
            }
            // Form.DoOk runs only on success, before the confirmation; on failure only the failure
            // message is shown and the form is left as it is.
            if (Service.AutoBackUpData(data))
            {
                Form.DoOk();
                MessageBox.Show("设置成功！");
            }
            else
            {
                MessageBox.Show("设置失败！");
            } 
        }

        public void DoCancel(object sender, EventArgs e)
        {
            Form.Close();
        }
        public DataBaseCleanDataAction(DataBaseCleanDataForm form)
            : base(form)
        {
        }

        public DataBaseCleanDataAction()
        {
        }
        protected override DataBaseCleanDataForm CreateForm()
        {
            return GamlReader.LoadForm<DataBaseCleanDataForm>("Tray/DataBaseCleanData.gaml");
        }
    }
}
