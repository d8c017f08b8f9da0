/*
 * Serves the change-password page: Initialize stores the typeid and fullname page parameters in
 * the context as obj, and UpdatePassword saves a twice-MD5-hashed password for one typeid.
 */
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using System.Security.Permissions;

/// <summary>
/// ChangePassWord2 的摘要说明
/// </summary>
namespace CarpaServer.Service
{
	[NeedLogin]
	public class ChangePassword2Service : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			IHashObject obj = new HashObject();
			obj["typeid"] = this.PageParams.GetValue<string>("typeid");
			obj["fullname"] = this.PageParams.GetValue<string>("fullname");
			Context["obj"] = obj;
		}

		[WebMethod]
		public bool UpdatePassword(string typeid, string password)
		{
			// The check fails for a user other than 00000 whose own ID differs from typeid.
			AppUtils.CheckError(AppUtils.UserInfo.UserID != "00000" && typeid != AppUtils.UserInfo.UserID, "不能修改他人密码");
			try
			{
				using (DbHelper helper = AppUtils.CreateDbHelper())
				{
					helper.AddParameter("@pwd", AppSecurity.GetMD5(AppSecurity.GetMD5(password)));
					helper.AddParameter("@etypeid", typeid);
					int affRow = helper.ExecuteNonQuerySQL(" update LoginUser set password=@pwd , isEncrypt=1 where etypeid=@etypeid ");
					// Returns false when no LoginUser row matches the typeid.
					if (affRow <= 0) return false;
				}
			}
			catch
			{
				// Any exception also yields false rather than propagating.
				return false;
			}
			return true;
		}

	}

}
