/*
 * Creates an account set from a chosen restore file. Initialize reads selectfile from the page
 * params and the database and account-set names from ServerContext["DbInfo"]. It closes the form
 * when the result flag is false or either name is empty. Otherwise it calls CreateZT straight
 * away. CreateZT sends the names, the file and the canactive flag to the service, and its callback
 * stores the outcome in the public fields PageResult and HasActiveMsg.
 */
using CarpaClient;
using Galbenia.Windows.Common;
using SelneFen;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Base;
namespace SelneFen.Base
{
    /// <summary>
    /// 账套管理
    /// </summary>
    public class CreatSelectAccountAction : PageAction<CreatSelectAccountForm, CreatSelectAccountServiceProxy>
    {
        #region 成员变量
        /// <summary>
        /// Set only in the AddSelectAccount callback, so it stays false if the form closed early or
        /// the callback has not run yet.
        /// </summary>
        public bool PageResult = false;

        /// <summary>
        /// Set only in the same callback, as the inverse of the canactive page param.
        /// </summary>
        public bool HasActiveMsg=false;

        string SelectFile = string.Empty;
        string DbName=string.Empty;
        string Name = string.Empty;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public CreatSelectAccountAction(CreatSelectAccountForm form)
            :base(form)
        {
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public CreatSelectAccountAction()
        {
        }
        #endregion

        #region 实现方法
        public override void Initialize()
        {
            base.Initialize();
            SelectFile = PageParams.GetValue<string>("selectfile", string.Empty);
            IHashObject t = ServerContext["DbInfo"] as IHashObject;            
            //验证数据是否为空或出错
            if (!t.GetValue<bool>("result"))
            {
                // Close does not stop execution, so the method returns here.
                this.Form.Close();
                return;
            }
            // The chained assignment puts the value both into the field that CreateZT sends and
            // into the form's text box.
            DbName = this.Form.DataBaseName.Text = t.GetValue<string>("dbname", string.Empty);
            Name = this.Form.Name.Text = t.GetValue<string>("name", string.Empty);
            if(string.IsNullOrEmpty(DbName)||string.IsNullOrEmpty(Name))
            {
                this.Form.Close();
                return;
            }
           
              // Creation starts as soon as both names are present, with no extra user action on
              // this page.
              CreateZT();
        }
        #endregion

        #region 应用方法
        /// <summary>
        /// 取消
        /// </summary>
        internal void DoBackUp(object sender, System.EventArgs e)
        {
            this.Form.Close();
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <returns></returns>
        private void CheckData()
        {
            UIUtils.CheckError(string.IsNullOrEmpty(DbName), "数据库名不能为空");            
            UIUtils.CheckError(AppUtilsClient.CheckInputName(DbName),"数据库名含有非法字符，请仔细检查！");
            UIUtils.CheckError(string.IsNullOrEmpty(Name), "账套名称不能为空");
            UIUtils.CheckError(AppUtilsClient.CheckInputName(Name),"账套名称含有非法字符，请仔细检查！");

            // This check is a round trip to the server, while the other checks here run on local
            // strings only.
            UIUtils.CheckError(Service.DataExists(DbName),"已存在此数据库，请修改数据库名称！");
            UIUtils.CheckError(AppUtilsClient.IsNumber(DbName),"数据库名为非法，数据库首位不能为数字！");
            UIUtils.CheckError(string.IsNullOrEmpty(SelectFile), "使用的还原文件不能为空！");
        }

        /// <summary>
        /// 新建账套
        /// </summary>
        private void CreateZT()
        {
            IHashObject data=new HashObject();

            data["dbname"] = DbName;
            data["name"] = Name;
            data["selectfile"] = SelectFile;
            // canactive falls back to false when the page params lack it, and the same key is read
            // again in the callback.
            data["canactive"] = PageParams.GetValue<bool>("canactive", false);

            Service.AddSelectAccount(data, result =>
            {                
                PageResult = result;
                // For example, canactive false gives HasActiveMsg true, and canactive true gives
                // false.
                HasActiveMsg = !PageParams.GetValue<bool>("canactive", false);
            });
        }
        #endregion
        /// <summary>
        /// 用于创建Ge窗口
        /// </summary>
        /// <returns></returns>
        protected override CreatSelectAccountForm CreateForm()
        {
            //加载账套管理窗体
            return GamlReader.LoadForm<CreatSelectAccountForm>("Base/CreatSelectAccount.gaml");
        }
    }
}
