/*
 * Prepares and submits the dialog that creates an account set by restoring a database backup.
 * Initialize fills the form once, deriving the default database name, account code and account
 * name from the Version field plus the current yyyyMMdd date. It also takes the backup file and
 * storage folder from the service. A data-transfer mode locks the name and the file to values
 * derived from the current database and the filepath page parameter. doAdd validates the inputs
 * locally and through the service, then chains the asynchronous ExistAccount and AddAccount calls,
 * and on success sets success and closes the form.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using CarpaServer.Tray.Proxy;

namespace CarpaClient.Tray
{
	/// <summary>
	/// 创建账套动作类
	/// </summary>
	[ExtendMap]
    public class AddAccountAction : PageAction<AddAccountForm, AddAccountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The form is filled only here, right after base.Initialize; nothing else in this
            // class refreshes these defaults.
            GetInitialData();
        }

        /// <summary>
        /// 赋予数据
        /// </summary>
        private void GetInitialData()
        {
            // demo takes priority over the datatransfer type when choosing the title. Any other
            // case gets the plain create title.
            Form.Title = PageParams.GetValue<bool>("demo",false)?"创建演示账套":(PageParams.GetValue<string>("type","")== "datatransfer"? "创建历史账套":"创建账套");
            Form.disporder.Value = PageParams.GetValue<string>("disporder");
            // Name of the database the server context currently points at; it is used only for the
            // datatransfer name below.
            var dataname = ((GamlContext)ServerContext)["databasename"].ToString();
            IsWebHostSep();
            string sVersionTXt = Form.Version.Value == null ? "" : Form.Version.Value.ToString();
            // With Version V1, the database name becomes V1 followed by today's eight-digit
            // yyyyMMdd date. A null Version leaves just the date.
            Form.dbName.Text = sVersionTXt + DateTime.Now.ToString("yyyyMMdd");
            // Code and name add a suffix to the same prefix, so the three defaults differ and pass
            // doAdd's rule that no two of them may be equal.
            Form.ZTCode.Text = sVersionTXt + DateTime.Now.ToString("yyyyMMdd") + (PageParams.GetValue<string>("type", "") == "datatransfer" ? "CX账套" : "Code");
            Form.ZTName.Text = sVersionTXt + DateTime.Now.ToString("yyyyMMdd") + (PageParams.GetValue<string>("type", "") == "datatransfer" ? "查询" : "Name");
            // demo selects backup path 1 and any other case selects path 0. This replaces the
            // edFile text IsWebHostSep wrote above.
            Form.edFile.Text = PageParams.GetValue<bool>("demo") ? Service.GetBakFilePath(1) : Service.GetBakFilePath(0);
            if (PageParams.GetValue<string>("type", "") == "datatransfer")
            {
                Form.dbName.IsReadOnly = true;
                Form.edFile.IsReadOnly = true;
                // For example, a current database named 123 yields G123_ followed by the date,
                // giving a numeric name a leading letter. Other names are used unchanged.
                Form.dbName.Text = (TrayAppUtilsClient.IsNumber(dataname) ? "G" + dataname : dataname) + "_" + DateTime.Now.ToString("yyyyMMdd");
                Form.edFile.Text = PageParams["filepath"].ToString();
            }
            Form.bedFolder.Text = Service.getDirectory();
            // The blocked characters match the list quoted in doAdd's error messages.
            Form.dbName.FilterChars = "!@#$%^&*()+=~`<>[]{}|;:',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+";
        }

        /// <summary>
        /// With a separated web host, the explanatory label is shown, both browse buttons are
        /// disabled and a fixed folder text is set. Otherwise the buttons are enabled and the file
        /// text is cleared.
        /// </summary>
        private void IsWebHostSep()
        {
            if (Service.IsWebHostSepre())
            {
                Form.WebIsSpeLb.IsVisible = true;
                Form.WebIsSpeLb.WordWrap = true;
                Form.btnedFolder.IsEnabled = false;
                Form.btnbedFolder.IsEnabled = false;
                Form.edFile.Text = @"D:\ERPA8\";
            }
            else
            {
                Form.WebIsSpeLb.IsVisible = false;
                Form.btnedFolder.IsEnabled = true;
                Form.btnbedFolder.IsEnabled = true;

                Form.edFile.Text = "";
            }
        }

        /// <summary>
        /// 选择存储位置
        /// </summary>
        public void DobBrowseForServerFolder(object sender, EventArgs e)
        {
            // An empty result from the folder dialog leaves the current text unchanged. The dialog
            // starts in the directory Getdirectory derives from the current text.
            AdminUtils.BrowseForServerFolder("请选择数据库存储位置", TrayAppUtilsClient.Getdirectory(Form.bedFolder.Text), result => { if (string.IsNullOrEmpty(result)) return; Form.bedFolder.Text = result; });
        }
        
        /// <summary>
        /// 选择账套备份文件
        /// </summary>
        public void DoBrowseForServerFile(object sender, EventArgs e)
        {
            AdminUtils.BrowseForServerFile("请选择账套备份文件", TrayAppUtilsClient.Getdirectory(Form.edFile.Text), result => { if (string.IsNullOrEmpty(result)) return; Form.edFile.Text = result; });
        }

        /// <summary>
        /// 添加
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            // Values are read from the form into pdata, which is validated below and then sent to
            // the service. A null disporder is sent as 0.
            var pdata = new HashObject();
            pdata["dbname"] = Form.dbName.Text;
            pdata["ztcode"] = Form.ZTCode.Text;
            pdata["ztname"] = Form.ZTName.Text;
            pdata["edfile"] = Form.edFile.Text;
            pdata["bedfolder"] = Form.bedFolder.Text;
            pdata["disporder"] = Form.disporder.Value != null ? Form.disporder.Value : 0;
            pdata["type"] = PageParams.GetValue<string>("type",string.Empty);

            // Checks run in order through UIUtils.CheckError, each given a condition that is true
            // for bad input: empty fields and illegal characters first, then equal values.
            UIUtils.CheckError(pdata.GetValue<string>("dbname", "") == "", "数据库名不能为空");
            UIUtils.CheckError(TrayAppUtilsClient.DCheckInputName(pdata.GetValue<string>("dbname", "")), "数据库名含有非法字符，请仔细检查！\n 不能包含以下字符 !@#$%^&*()+=~`<>[]{}|;:',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+");
            UIUtils.CheckError(pdata.GetValue<string>("ztcode", "") == "", "账套编号不能为空");
            UIUtils.CheckError(TrayAppUtilsClient.DCheckInputName(pdata.GetValue<string>("ztcode", "")), "账套编号含有非法字符，请仔细检查！\n 不能包含以下字符 !@#$%^&*()+=~`<>[]{}|;:',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+");
            UIUtils.CheckError(pdata.GetValue<string>("ztname", "") == "", "账套名称不能为空");
            UIUtils.CheckError(TrayAppUtilsClient.DCheckInputName(pdata.GetValue<string>("ztname", "")), "账套名称含有非法字符，请仔细检查！\n 不能包含以下字符 !@#$%^&*()+=~`<>[]{}|;:',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+");

            // No two of database name, code and name may be equal. For example, code ABC with name
            // ABC is rejected even if the database name differs.
            UIUtils.CheckError((pdata.GetValue<string>("dbname") == pdata.GetValue<string>("ztcode") || pdata.GetValue<string>("dbname") == pdata.GetValue<string>("ztname") || pdata.GetValue<string>("ztcode") == pdata.GetValue<string>("ztname")), "数据库名,账套编号,账套名称任意两者不能相同");
            UIUtils.CheckError(pdata.GetValue<string>("edfile", "") == "", "请选择或输入账套备份文件");

            var sinfo = "无法创建账套，可能存在下列情况之一：\n\n1、备份文件路径错误；\n2、未输入备份文件； \n3、备份文件不是BAK文件； \n\n请仔细检查备份路径和文件名称。";
            UIUtils.CheckError(!TrayAppUtilsClient.DCheckInput(Form.edFile.Text, TrayAppUtilsClient.Getdirectory(Form.edFile.Text)), sinfo);
            UIUtils.CheckError(Service.IsOverLength(Form.edFile.Text), "备份文件超过30G，不允许从平台上还原，请直接从SQL管理器中还原！");
            UIUtils.CheckError(pdata.GetValue<string>("bedfolder", "") == "", "请选择或输入数据库存储位置");
            // Database names that IsNumber accepts are rejected, in line with the rule that the
            // name must start with a letter.
            UIUtils.CheckError(TrayAppUtilsClient.IsNumber(pdata.GetValue<string>("dbname")),"数据库名为非法，数据库首位必须为字母！");

            // Expected data file path: folder D:\Data and name Acc1 give D:\Data\Acc1.mdf. It is
            // used only by the existence check below.
            var smdf = string.Format("{0}\\{1}.mdf", Form.bedFolder.Text, Form.dbName.Text);

            UIUtils.CheckError(Service.DataExists(Form.dbName.Text), "已存在此数据库，请修改数据库名称！");

            // File and folder existence is checked only when the web host is not separated. With a
            // separated host, these checks are skipped.
            if (!Service.IsWebHostSepre())
            {
                    UIUtils.CheckError(!Service.PathExists(pdata.GetValue<string>("edfile", "")), "账套备份文件不存在！");
                    UIUtils.CheckError(!Service.DirectoryExists(pdata.GetValue<string>("bedfolder", "")), "数据库存储位置不存在！");
                    UIUtils.CheckError(Service.PathExists(smdf), "目录中已存在此数据库文件，请选择其他目录或修改数据库文件名！");
            }

            // A true ExistAccount result shows the duplicate message, and only false leads to
            // AddAccount. A false AddAccount result shows the failure message instead.
            Service.ExistAccount(pdata,bresult => { if (!bresult) Service.AddAccount(pdata, result => { if (result) MessageBox.Show("创建账套成功！", ()=> { 
                // Runs after the success message is closed. A non-empty spv is inserted into a
                // warning about the account type before success is set and the form closes.
                var spv = Service.IsCorrectDatabase(pdata.GetValue<string>("dbname", ""));
                if (!string.IsNullOrEmpty(spv)) MessageBox.Show(string.Format("请注意，您当前创建的账套不是{0}账套，在{1}账套管理中将无法进行查看和操作！", spv, spv));
                success = true;
                Form.DoOk();
            });
            else
            {
                MessageBox.Show("创建账套失败，请仔细检查备份文件路径、存储路径是否正确，备份文件是否损坏！");
                }
            }); else MessageBox.Show("账套编号，账套名称和数据库任意一个都不能与列表账套编号，账套名称和数据库重复！"); });
        }

        /// <summary>
        /// Set to true only in the successful AddAccount path, just before DoOk. It stays false on
        /// validation failure, on a duplicate or on a failed add.
        /// </summary>
        public bool success = false;
        #region 构造函数和工厂方法

        /// <summary>
        /// 构造函数 (此构造函数用来处理在gaml中配置的Action方式)
        /// </summary>
        /// <param name="form"></param>
        public AddAccountAction(AddAccountForm form) : base(form) { }

        /// <summary>
        /// 构造函数（此构造函数用来处理PageAction.NewInstance方式）
        /// </summary>
        public AddAccountAction() { }

        /// <summary>
        /// 工厂方法
        /// </summary>
        /// <returns></returns>
        protected override AddAccountForm CreateForm()
        {
            return GamlReader.LoadForm<AddAccountForm>("Tray/AddAccount.gaml");
        }
        #endregion
    }
}
