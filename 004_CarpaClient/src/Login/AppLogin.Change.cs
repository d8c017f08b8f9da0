// Written after SysCheckAction's call (the operator switch) and DoGeneralLogin/UserParams beside it: the switch's flag, login date and the DoLogin overload that logs the chosen operator into the current account set.
using Carpa.Collections;

namespace CarpaClient.Login
{
    public partial class AppLogin
    {
        /// <summary>
        /// 切换操作员(SysCheckAction)：登录参数取自 name 与 DoLogin(database, password)，
        /// 登录后按"changeuser"(切换)重开主界面
        /// </summary>
        internal bool Change { get; set; }

        /// <summary>登录日期：切换时随登录参数送出("date")</summary>
        internal string date { get; set; }

        private string changePassword;

        /// <summary>
        /// 切换操作员：不经超级用户与账套选择，按 DoGeneralLogin 登录账套 database，密码为 password
        /// </summary>
        internal void DoLogin(string database, string password)
        {
            changePassword = password;
            DoGeneralLogin(database);
        }

        private void ChangeUserParams(IHashObject data)
        {
            data["name"] = name.Text;
            data["password"] = changePassword;
            data["date"] = date;
        }
    }
}
