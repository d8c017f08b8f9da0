/*
 * Serves the page for choosing products when printing barcodes. Initialize sets ptypeid to
 * "notptype" and then builds the data source from those parameters, so the query sees that value.
 * It also loads the barcode types, keeping only BarTypeID 1 when isprintno is set. The data source
 * hands its query to UBarPrintSelPtypeDataSourceHelper, which calls a stored procedure and, for
 * barcode type 1, fills in any empty serial value row by row. ExpandColumn turns the result's
 * columns into grid columns.
 */
using System;
using System.Linq;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using CarpaServer.Base;
using CarpaServer.vch;


namespace CarpaServer.Base
{
	public class UBarPrintSelPtypeService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
			// Must be set before the data source is created, because the data source keeps these
			// parameters and the helper passes ptypeid to the procedure.
			PageParams["ptypeid"] = "notptype";
			Context["UBarPrintSelPtypeDataSource"] = new UBarPrintSelPtypeDataSource(PageParams);
            bool isSysBarCode = PageParams.GetValue<bool>("isprintno", false);
            Context["bartype"] = GetBarType(isSysBarCode);
		}

        /// <summary>
        /// Rows are sorted by printFirst, highest first, then by BarTypeID. The helper opened here
        /// is disposed once the select returns.
        /// </summary>
        private IHashObjectList GetBarType(bool isSysBarCode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strsql = string.Empty;
                if (isSysBarCode)
                    strsql = "SELECT * FROM PtypeBarType WHERE BarTypeID=1 order by  printFirst desc,BarTypeID";
                else
                    strsql = "SELECT * FROM PtypeBarType order by  printFirst desc,BarTypeID";
                IHashObjectList list = dbHelper.Select(strsql);
                return list;

            }
        }


	}

	[Serializable]
	public class UBarPrintSelPtypeDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
	{

		public UBarPrintSelPtypeDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			UBarPrintSelPtypeDataSourceHelper uBarPrintSelPtypeDataSourceHelper = new UBarPrintSelPtypeDataSourceHelper(dbHelper);
			return uBarPrintSelPtypeDataSourceHelper.DoQuery(queryParams);
		}

		protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
		{
			base.DoAfterJoin(dbHelper, table);
		}


		#region IPagerDataColumnExpand 成员

		/// <summary>
		/// The loop starts at 1, so the first result column is never exposed. The column whose
		/// caption matches the literal below is also skipped. Each caption serves as both the
		/// header and the data field.
		/// </summary>
		public void ExpandColumn(ColumnExpandInfo info)
		{
			DataTable dt = QueryData;
			info.Name = "Customer";
			string colText;
			for (int i = 1; i < dt.Columns.Count; i++)
			{
				colText = dt.Columns[i].Caption.ToString();

                if (colText == "条码编号")
                {
                    continue;
                }
                info.Captions.Add(colText);
                info.DataFields.Add(colText);
			}
		}
		#endregion
	}


	public class UBarPrintSelPtypeDataSourceHelper
	{
		/// <summary>
		/// Supplied by the data source and used for the main procedure call; GetPtypeuniqueset
		/// opens a separate helper of its own.
		/// </summary>
		DbHelper dbHelper;
		public UBarPrintSelPtypeDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		/// <summary>
		/// 获取字码独立的流水号位数
		/// </summary>
		/// <param name="ptypeid"></param>
		/// <returns></returns>
		public int GetPtypeuniqueset(string ptypeid)
		{
			// Reads the last two items of the product's barcode plan. It returns -1 when there are
			// no items or the last item is not the serial item. When the serial item follows a
			// separator, it returns maxlen if that is positive and 0 otherwise. When the serial
			// item has no separator before it, it returns maxlen as stored.
			int prod = 0;
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				// TOP 2 with OrdId descending yields the last item first. Single quotes are
				// doubled, and a null id becomes empty.
				string sql = string.Format("SELECT TOP 2 * FROM dbo.BarCodeItem WHERE PlanId=(SELECT FormatID FROM dbo.Ptype WHERE TypeID='{0}') ORDER BY OrdId DESC", (ptypeid ?? string.Empty).Replace("'", "''"));
				IHashObjectList lst = db.Select(sql);
				if (lst.Count == 0 || lst[0]["itemname"].ToString() != "流水码")
					return -1;
				else if (lst.Count > 1 && lst[1]["itemname"].ToString() == "分隔符" && lst[0]["itemname"].ToString() == "流水码")
				{
					IHashObject hashobj = lst[0];
					if (Convert.ToInt32(hashobj["maxlen"]) > 0)
						prod = Convert.ToInt32(hashobj["maxlen"]);
					else
						return 0;
				}
				else if ((lst.Count < 2 || lst[1]["itemname"].ToString() != "分隔符") && lst[0]["itemname"].ToString() == "流水码")
				{
					IHashObject hashobj = lst[0];
					prod = Convert.ToInt32(hashobj["maxlen"]);
				}
			}
			return prod;
		}

		/// <summary>
		///  取字符串中指定的子串
		/// </summary>
		/// <param name="str"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private string Right(string str, int index)
		{
			// Returns the last index characters. For example, index 3 on "00001" gives "001". A
			// string no longer than index is returned whole.
			return str.Length > index ? str.Substring(str.Length - index, index) : str;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
            // Defaults bartypeid to "1" and writes it back, so the checks in the loop below see it
            // too.
            if (!queryParams.ContainsKey("bartypeid"))
            {
                queryParams["bartypeid"] = "1";
            }
			DataTable dataTabel = new DataTable();
			// Arguments are the product id, the barcode type, and the current user id as text.
			dataTabel = dbHelper.ExecuteProcedure("FN_FZGetPtypeBarFZBS", queryParams["ptypeid"], queryParams["bartypeid"].ToString(), AppUtils.UserInfo.UserID.ToString());
			for (int i = 0; i < dataTabel.Rows.Count; i++)
			{
				// 如果条码是流水码并且已经开启字码独立 则将字码独立的流水部分补上
				if (queryParams["bartypeid"].ToString() == "1" && dataTabel.Rows[i]["流水码"].ToString() == "")
				{
					// Reached only for barcode type 1 rows whose serial column is empty. Each such
					// row opens its own lookup.
					int uniqueset = GetPtypeuniqueset(dataTabel.Rows[i]["typeid"].ToString());
					// -1 leaves the row empty. A positive width pads "1" with zeros, so 4 gives
					// "0001". A width of 0 gives "1".
					if (uniqueset != -1)
					{
						if (uniqueset > 0)
							dataTabel.Rows[i]["流水码"] = Right("0000000000000000000000001", uniqueset);
						else
							dataTabel.Rows[i]["流水码"] = "1";
					}
				}
			}
			return dataTabel;
		}
	}
}
