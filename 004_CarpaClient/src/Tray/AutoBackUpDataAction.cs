using System;
using System.Collections;
using System.Text;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Tray.Proxy;

namespace CarpaClient.Tray
{
    /// <summary>
    /// Backup plan editor (Tray/AutoBackUpData.gaml), opened by AutoBackUpAction: bflag 0 adds a
    /// plan under plan_name, bflag 1 edits the plan of the selected row (jobid). The plan is saved
    /// through the server's AddJob: the checked databases, folder, extension, run time, the days
    /// after which older backups are deleted and whether each database gets its own folder.
    /// </summary>
    public class AutoBackUpDataAction : PageAction<AutoBackUpDataForm, AutoBackUpDataServiceProxy>
    {
        public AutoBackUpDataAction(AutoBackUpDataForm form) : base(form)
        {
        }

        public AutoBackUpDataAction()
        {
        }

        protected override AutoBackUpDataForm CreateForm()
        {
            return GamlReader.LoadForm<AutoBackUpDataForm>("Tray/AutoBackUpData.gaml");
        }

        private bool IsModify
        {
            get { return PageParams.GetValue<int>("bflag", 0) == 1; }
        }

        public override void Initialize()
        {
            base.Initialize();
            IsWebHostSep();
            if (!IsModify)
            {
                Form.txtPain.Text = PageParams.GetValue<string>("plan_name", "");
                Form.gridata.DataSource = Service.GetDataBases();
                doDelDataBase(Form.bDelDataBase, EventArgs.Empty);
                return;
            }
            Service.GetJob(PageParams.GetValue<string>("jobid", ""), delegate(IHashObject job)
            {
                UIUtils.CheckError(job == null, "读取备份计划失败！");
                Form.txtPain.Text = job.GetValue<string>("JobName", "");
                Form.edFolder.Text = job.GetValue<string>("Path", "");
                Form.FileExpand.Text = job.GetValue<string>("Ext", "");
                Form.SpHour.Value = job.GetValue<decimal>("H", 0);
                Form.SpMinute.Value = job.GetValue<decimal>("M", 0);
                Form.SpSecond.Value = job.GetValue<decimal>("S", 0);
                Form.spDataBaseDay.Value = job.GetValue<decimal>("N", 0);
                Form.bDelDataBase.IsChecked = job.GetValue<int>("IsDel", 0) == 1;
                Form.gridata.DataSource = Service.GetDataBasesParam(job.GetValue<string>("Dbs", ""));
                doDelDataBase(Form.bDelDataBase, EventArgs.Empty);
            });
        }

        private void IsWebHostSep()
        {
            // With the web server apart from the database server, folders cannot be browsed.
            bool separate = Service.IsWebHostSepre();
            Form.WebIsSpeLb.IsVisible = separate;
            Form.WebIsSpeLb.WordWrap = separate;
            Form.btnedFolder.IsEnabled = !separate;
        }

        /// <summary>
        /// 选择备份目录
        /// </summary>
        public void DoBrowseForServerFolder(object sender, EventArgs e)
        {
            AdminUtils.BrowseForServerFolder("请选择备份目录", TrayAppUtilsClient.Getdirectory(Form.edFolder.Text), result => { if (string.IsNullOrEmpty(result)) return; Form.edFolder.Text = result; });
        }

        /// <summary>
        /// 选择报告目录
        /// </summary>
        public void DoeBrowseForServerFolder(object sender, EventArgs e)
        {
            AdminUtils.BrowseForServerFolder("请选择报告目录", TrayAppUtilsClient.Getdirectory(Form.bedFolder.Text), result => { if (string.IsNullOrEmpty(result)) return; Form.bedFolder.Text = result; });
        }

        /// <summary>
        /// 删除更早的备份：only then the number of days counts.
        /// </summary>
        public void doDelDataBase(object sender, EventArgs e)
        {
            Form.spDataBaseDay.IsEnabled = Form.bDelDataBase.IsChecked;
        }

        /// <summary>
        /// 保存计划
        /// </summary>
        public void NAddJob(object sender, EventArgs e)
        {
            string jobname = Form.txtPain.Text == null ? "" : Form.txtPain.Text.Trim();
            UIUtils.CheckError(!IsModify && Service.ExistsJob(jobname), "已存在此备份计划，请修改计划名称！");
            StringBuilder dbs = new StringBuilder();
            IList rows = Form.gridata.SaveData();
            if (rows != null)
            {
                foreach (IHashObject row in rows)
                {
                    if (!row.GetValue<bool>("bdbid", false)) continue;
                    if (dbs.Length > 0) dbs.Append(",");
                    dbs.Append(row.GetValue<string>("name", ""));
                }
            }
            string path = Form.edFolder.Text == null ? "" : Form.edFolder.Text.Trim();
            UIUtils.CheckError(!Service.ExistsDir(path), "备份目录不存在！");
            string ext = Form.FileExpand.Text == null ? "" : Form.FileExpand.Text.Trim();
            Service.AddJob(jobname, dbs.ToString(), path, ext == "" ? "bak" : ext,
                Convert.ToInt32(Form.SpHour.Value ?? 0), Convert.ToInt32(Form.SpMinute.Value ?? 0), Convert.ToInt32(Form.SpSecond.Value ?? 0),
                Convert.ToInt32(Form.spDataBaseDay.Value ?? 0), Form.bchlidDirectory.IsChecked, Form.bDelDataBase.IsChecked,
                delegate(bool result)
                {
                    if (!result)
                    {
                        MessageBox.Show("保存备份计划失败！");
                        return;
                    }
                    MessageBox.Show("保存成功！", delegate { Form.DoOk(); });
                });
        }

        public void DoCancel(object sender, EventArgs e)
        {
            Form.Close();
        }
    }
}
