/*
 * Selector page service for repair vehicles: Initialize sets up the paged source and a list or
 * tree title from "isMult", and Query resolves a scanned input to a single row using the same
 * procedure the pager uses.
 */
namespace CarpaServer.QP.Base
{
	using System.Data;

	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;


	[NeedLogin]
	public class RATypeSelectorService : QP_Selector_Service
	{
		public override void Initialize()
		{
			base.Initialize();

			Context["sysCount"] = 5;
			Context["raTypeDataSource"] = new RATypeSelectorPagerSource(PageParams);
            // isMult must be present and hold a bool, or the cast throws before any title is set.
            Context["isMult"] = (bool)PageParams["isMult"];
            if ((bool)PageParams["isMult"])
            {
                Context["rititle"] = "【维修车辆线性选择表】";
            }
            else
            {
                Context["rititle"] = "【维修车辆树型选择表】";
            }
		}

		/// <summary>
		/// 扫描输入框改变,根据UI标识取一行信息
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		[WebMethod]
		[NeedSyncProxy]
		public override IHashObject Query(HashObject info)
		{
			IHashObject retrn = new HashObject();
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				IHashObjectList raTypeInfo = GetRATypeInfo(db, info);
				// Zero matches return usercode "0", exactly one returns that row itself in place
				// of the new object, and two or more return usercode "*".
				if (raTypeInfo.Count == 0)
				{
					retrn["usercode"] = "0";
				}
				else if (raTypeInfo.Count == 1)
				{
					retrn = raTypeInfo[0];
				}
				else
				{
					retrn["usercode"] = "*";
				}

				return retrn;
			}
		}

		/// <summary>
		/// 获取分类信息
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		private IHashObjectList GetRATypeInfo(DbHelper dbHelper, HashObject info)
		{
			dbHelper.AddParameter("chvQueryType", info.GetValue("type", ""));//默认不传参，store会默认为Up
			dbHelper.AddParameter("chvParid", info.GetValue("parid", ""));//父ID 
			dbHelper.AddParameter("chvPOS", info.GetValue("filter", ""));//扫描输入的
			dbHelper.AddParameter("intPageNo", 1);//页码当前在那个数据集上
			// Two rows are enough to tell a unique match from an ambiguous one, so Query never
			// needs the full result.
			dbHelper.AddParameter("intPageSize", 2);//默认的数据记录数,这个固定近取两条
			dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);//操作员标志

			IHashObjectList raTypeList = dbHelper.ProcedureSelect("QP_Web_SearchOneRaCarpa");//调用存储过程
			return raTypeList;
		}
	}
}
