/*
 * Prepares the auxiliary-account entry page: the number of rows in Ac_Period goes into
 * obj.listcount, and a currency table goes into currency. While it builds that table,
 * GetAllCurrencyList also sets defaultIndex and selfCid in Context.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
	/// <summary>
	/// 描述：辅助账定义的录入
	/// </summary>
	[Galbenia.Web.Script.NeedLogin()]
	public class AuxiliaryAccountInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			IHashObject obj = new HashObject();
			obj["listcount"] = GetNatureCount();
			Context["obj"] = obj;
			Context["currency"] = GetAllCurrencyList();
		}
		/// <summary>
		/// 获取会计期间的数量
		/// </summary>
		/// <returns></returns>
		public int GetNatureCount()
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
                object obj = dbHelper.ExecuteScalerSQL("select COUNT(1) AS NatureCount from Ac_Period");
                // A null scalar counts as zero periods.
                return obj == null ? 0 : int.Parse(obj.ToString());
			}
		}
		/// <summary>
		/// 获取所有币种
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllCurrencyList()
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				DataTable dtAll = dbHelper.ExecuteSQL("select * from Ac_Currency");
				// Clone copies only the schema, so each row is copied in by hand.
				DataTable dtRtn = dtAll.Clone();
				for (int i = 0; i < dtAll.Rows.Count; i++)
				{
					DataRow dr = dtAll.Rows[i];
					// The row with sysrow 1 supplies the default index and cid; if several match,
					// the last wins, and if none do, both keys stay unset.
					if (dr["sysrow"].ToString().Equals("1"))
					{
						Context["defaultIndex"] = i;
						Context["selfCid"] = dr["cid"].ToString();
					}
					DataRow newDr = dtRtn.NewRow();
					newDr.ItemArray = dr.ItemArray;
					dtRtn.Rows.Add(newDr);
				}
				// Two synthetic rows are appended after the real currencies, "所有币种" with cid -1
				// and "综合本位币" with cid -2, so defaultIndex still points at the right row.
				DataRow allMoney = dtRtn.NewRow();
				allMoney["fullname"] = "所有币种";
				allMoney["cid"] = "-1";
				dtRtn.Rows.Add(allMoney);
				DataRow bwb = dtRtn.NewRow();
				bwb["fullname"] = "综合本位币";
				bwb["cid"] = "-2";
				dtRtn.Rows.Add(bwb);
				return dtRtn;
			}
		}
	}
}
