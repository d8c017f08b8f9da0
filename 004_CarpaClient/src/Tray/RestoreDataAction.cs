/*
 * Drives a form that restores a chosen backup file into a selected database through a service
 * proxy. Initialize fills the database drop-down and sets the file field and browse button
 * depending on whether the service reports a separated web host. The browse handler fills the file
 * field from a server-side file picker. The restore handler validates the input, clears SQL
 * processes on the target database when any are found, shows a waiting notice, and then starts the
 * asynchronous restore, whose callback reports success and checks the database name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaServer.Tray.Proxy;
namespace CarpaClient.Tray
{
public class RestoreDataAction : PageAction<RestoreDataForm, RestoreDataServiceProxy>
    {
    public override void Initialize()
    {
        base.Initialize();
                // getBase runs before IsWebHostSep, so the database list is filled before the file
                // field text is set.
                getBase();
                IsWebHostSep();
        string SBrowseFile="" ;
        Form.edFile.FilterChars = SBrowseFile;

      
    }
    #region 初始化
    private void getBase()
    {
        IList list = Service.DataBases();
        Form.drpDatabase.DataSource = list;
        Form.drpDatabase.DataTextField = "name";
        Form.drpDatabase.DataValueField = "dbid";
        // Index 0 is selected only for a non-empty list, so an empty list never gets an
        // out-of-range selection.
        if (list.Count > 0) Form.drpDatabase.SelectedIndex = 0;

        IHashObject pdata = new HashObject();
        pdata["sPath"] = @"c:\" ;
        pdata["databaseName"] = Form.drpDatabase.Text;
    }
    #endregion

    private void IsWebHostSep()
    {
        // In separated mode the folder button is disabled and a preset path is shown, and
        // DoReStore then skips its server-side existence check.
        if (Service.IsWebHostSepre())
        {
            Form.WebIsSpeLb.IsVisible = true;
            Form.WebIsSpeLb.WordWrap = true;
            Form.btnedFolder.IsEnabled = false;
            Form.edFile.Text = "D:\\ERPA8\\";

        }
        else
        {
            Form.WebIsSpeLb.IsVisible = false;
            Form.btnedFolder.IsEnabled = true;
            Form.edFile.Text = "";
        }
    }
    public void DoBrowseForServerFile(object sender, EventArgs e)
    {
        // The picker opens at the directory part of the current text; an empty result leaves the
        // field unchanged.
        string directory = TrayAppUtilsClient.Getdirectory(Form.edFile.Text);
        AdminUtils.BrowseForServerFile("请选择还原文件", directory, delegate(string result)
        {
            if (string.IsNullOrEmpty(result)) return;
            Form.edFile.Text = result;
        });
    }
    public void DoClose(object sender, EventArgs e)
    {
        Form.Close();
    }
     
    public void DoReStore(object sender, EventArgs e)
    {
        
        string Messagexx;
        // The checks run in order: empty path, file existence (only when not separated), empty
        // database name, then DCheckInput on the file and its directory.
        UIUtils.CheckError(Form.edFile.Text.Trim() == "","还原数据库文件不能为空！");
        if (!Service.IsWebHostSepre() )
        {
        UIUtils.CheckError(!Service.PathExists(Form.edFile.Text.Trim()),"还原数据库文件不存在！");
        }
        UIUtils.CheckError(Form.drpDatabase .Text.Trim()  == "", "还原数据库不能为空！");
        
        Messagexx = "无法进行还原，可能存在下列情况之一：\n\n"
                + "1、还原路径错误；\n"
                + "2、未输入还原文件； \n"
                + "3、还原文件不是BAK文件； \n\n"
                + "请仔细检查还原路径和文件名称。";
       UIUtils.CheckError(! TrayAppUtilsClient.DCheckInput(Form.edFile .Text.Trim(), TrayAppUtilsClient.Getdirectory (Form.edFile .Text.Trim()) ), Messagexx);

        IHashObject pdata = new HashObject();
        pdata["databaseName"] = Form.drpDatabase.Text;
        pdata["sPath"] = Form.edFile.Text;
        pdata["sDirectory"] = TrayAppUtilsClient.Getdirectory (Form.edFile.Text);
           // Processes on the target database are cleared first, when the check finds any.
           if ( Service.CheckSqlProcess (Form.drpDatabase .Text)){

             Service.ClearSqlProcess(Form.drpDatabase .Text);
           }

        Service.ShowWaiting(Form, "请稍候数据库正在还原...");
        Service.ReStoreData(pdata, delegate(bool result)
        {
            
            
            // A false result shows nothing here.
            if (result) MessageBox.Show("数据库还原成功！", delegate()
            {

                // A non-empty name from IsCorrectDatabase fills both placeholders of the warning.
                string databaseName = Service.IsCorrectDatabase(pdata.GetValue<string>("databaseName", ""));
                UIUtils.CheckError(!string.IsNullOrEmpty(databaseName), "请注意，您当前创建的账套不是{0}账套，在{1}账套管理中将无法进行查看和操作！", new object[] { databaseName, databaseName });
                Form.Close();
            });
        });
    }
    public RestoreDataAction(RestoreDataForm form)
        : base(form)
    {

    }
    public RestoreDataAction()
    {

    }
     protected override RestoreDataForm CreateForm()
    {
        return GamlReader.LoadForm<RestoreDataForm>("Tray/RestoreData.gaml");
    }
    /// <summary>
    /// Applies the same rule as the browse callback: an empty result is ignored.
    /// </summary>
    private void hhh(string result) { 
    
        if (string.IsNullOrEmpty(result)) return;
            Form.edFile.Text = result; 
    }
}
}
