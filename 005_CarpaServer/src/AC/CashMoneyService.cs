/*
 * Lets a voucher's bank, cash and other-flagged lines be assigned cash-flow items. Initialize
 * fills the page context: getDetail loads the assignments already saved in
 * Ac_Voucher_Bill_CashMoneyItems into details, and GetOldDetails lists the voucher's qualifying
 * lines with listitems and a per-row balance map in oldpageparams. Each loader runs only when its
 * page parameter is absent. GetOldDetails throws when the lines net to zero, which also ends
 * Initialize. Save replaces every stored assignment for the voucher in one transaction, copying
 * the line fields from Ac_Voucher_Bill by row number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
	/// <summary>
	/// 描述：现金流量指定
	/// </summary>
	[Galbenia.Web.Script.NeedLogin()]
	public class CashMoneyService : Galbenia.Web.Ajax.PageService
	{
        public override void Initialize()
        {
            base.Initialize();

            // The empty-string default keeps listitems defined when the page sends none;
            // GetOldDetails may overwrite it later in this method.
            Context["listitems"] = PageParams.Contains("listitems") ? PageParams["listitems"] : "";
            Context["billnumberid"] = PageParams["billnumberid"];

            // details starts as the caller's olddetails or an empty list, so getDetail replaces it
            // only when saved rows exist.
            Context["details"] = PageParams.GetValue<IList>("olddetails", new HashObjectList());

            // The guards are crossed: saved assignments load when olddetails is absent, and the
            // line list loads when details is absent.
            if (!PageParams.Contains("olddetails"))
                getDetail(PageParams.GetValue<int>("billnumberid"));
            if (!PageParams.Contains("details"))
                GetOldDetails(PageParams.GetValue<int>("billnumberid"));
        }

		[WebMethod]
		public int Save(int billnumberid, IList data)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
                try
                {
                    // The existence check runs first so that saving against a missing voucher
                    // raises that error instead of deleting nothing.
                    DataTable dt = dbHelper.ExecuteSQL(string.Format("SELECT TOP 1 1 FROM dbo.Ac_Voucher_Bill WHERE BillNumberId = {0}", billnumberid));
                    AppUtils.CheckError(dt.Rows.Count == 0, "凭证不存在，无法保存现金流量项目！");

					// XACT_ABORT ON makes any runtime error roll back the whole transaction, so
					// the delete and the inserts succeed or fail together; with an empty data list
					// only the delete runs, clearing every assignment for the voucher.
					string sql = string.Format("SET XACT_ABORT ON; BEGIN TRAN; DELETE Ac_Voucher_Bill_CashMoneyItems WHERE BillNumberId = {0}  ", billnumberid);

					if (data.Count > 0)
					{
						// The insert has no column list, so the select columns must stay in the
						// table's column order.
						sql += "INSERT INTO Ac_Voucher_Bill_CashMoneyItems ";

						for (int i = 0; i < data.Count; i++)
						{
							IHashObject obj = (HashObject)data[i];
							if (i != 0) sql += "UNION ALL ";
							// Each item becomes one SELECT against its voucher line, which
							// supplies STypeId, fdc, fadc, rowno, cid and period; the foreign
							// amount is total divided by that line's Rate, e.g. total 100 at Rate
							// 2 stores 50. Ids have single quotes doubled to stay inside their
							// literals, and null ids become empty. An item whose rowindex matches
							// no line yields no row and is dropped.
							sql += string.Format(@"SELECT {0},STypeId,'{1}','{2}',fdc,fadc,rowno,cid,{3},{3} / Rate,FYear,FPeriod ",
								billnumberid,
								(obj.GetValue<string>("mainitemsid", "") ?? "").Replace("'", "''"),
								(obj.GetValue<string>("additionitemsid", "") ?? "").Replace("'", "''"),
								obj.GetValue<decimal>("total", 0));
							sql += "FROM dbo.Ac_Voucher_Bill ";
							sql += string.Format("WHERE BillNumberId = {0} AND RowNo = {1}", billnumberid, obj.GetValue<int>("rowindex", 0));
						}
					}

					// COMMIT comes only after all statements, and the whole batch goes to the
					// server in one call.
					sql += " ; COMMIT TRAN;";
					dbHelper.ExecuteNonQuerySQL(sql);
					return 1;

				}
				catch (System.Exception)
				{
					// Any exception raised in the try is reported with the generic save-failed
					// message instead of its own.
					AppUtils.CheckError(true, "保存失败！");
					return -1;
				}
			}
		}

		/// <summary>
		/// Loads the saved assignments joined to their voucher line and account; inner joins drop
		/// items whose line or account no longer matches. listitem is the zero-based position of
		/// the row's voucher line among lines with assignments, e.g. saved rows on RowNo 2, 2, 5
		/// give 0, 0, 1. fadcname is 借 for FAdc 1, else 贷, and isloss is 1 when the account TypeId
		/// starts with 00003.
		/// </summary>
		internal void getDetail(int billnumberid)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{

				IList list = new HashObjectList();
				// 得到现金流量的分录
				list = (IList)dbHelper.Select(string.Format(@"SELECT  (select COUNT( distinct RowNo ) from Ac_Voucher_Bill_CashMoneyItems where BillNumberId = {0} and RowNo < c.RowNo) AS listitem,
                                                                c.BillNumberId, 
                                                                c.STypeId, 
                                                                c.MATypeId AS mainitemsid,
                                                                i.FullName AS mainitemsname,                                                                   
                                                                c.DATypeId AS additionitemsid,
                                                                ii.FullName AS additionitemsname, 
                                                                c.FAdc, 
                                                                c.FDc, 
                                                                c.RowNo AS rowindex, 
                                                                c.Cid, 
                                                                c.Total, 
                                                                c.TotalFor, 
                                                                c.FYear, 
                                                                c.FPeriod, 
                                                                CASE WHEN c.FAdc = 1 THEN '借' ELSE '贷' END AS fadcname, 
                                                                a.TypeId, 
                                                                a.UserCode, 
                                                                a.FullName,
                                                                CASE WHEN (a.TypeId LIKE '00003%') THEN 1 ELSE 0 END AS isloss 
                                                        FROM    Ac_Voucher_Bill_CashMoneyItems c 
                                                                INNER JOIN Ac_Voucher_Bill b ON b.BillNumberId = c.BillNumberId AND b.RowNo = c.RowNo 
                                                                INNER JOIN Ac_Account a ON a.TypeId = b.ATypeId AND a.StypeId = c.STypeId   
                                                                LEFT JOIN Ac_CashMoneyItems i ON i.TypeId = c.MATypeId
                                                                LEFT JOIN Ac_CashMoneyItems ii ON ii.TypeId = c.DATypeId 
                                                        WHERE   c.billnumberid = {0}
                                                        ORDER BY c.RowNo", billnumberid));


				// An empty result leaves the details that Initialize set in place.
				if (list.Count > 0)
                    Context["details"] = list;

			}


		}
		/// <summary>
		/// 得到已判定现金流量项目分录
		/// </summary>
		/// <param name="billnumberid"></param>
		private void GetOldDetails(int billnumberid)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// Only lines whose account is flagged bank, cash or other are listed, in row
				// order, with the account's own MainItems and AdditionItems offered as item ids
				// along with their names.
				IList list = (IList)dbHelper.Select(string.Format(@"SELECT	a.*,
                                                                        b.UserCode,
		                                                                b.FullName,
		                                                                b.AdditionItems AS additionitemsid,
		                                                                b.MainItems AS mainitemsid,
		                                                                acm.fullname AS mainitemsname,--主表项目名称
		                                                                acmi.fullname AS additionitemsname--附表项目名称
                                                                FROM	Ac_Voucher_Bill a 
                                                                LEFT JOIN	Ac_Account b ON a.ATypeId = b.TypeId AND a.STypeId = b.StypeId  
                                                                LEFT JOIN   Ac_CashMoneyItems acm ON acm.typeid = b.mainitems
                                                                LEFT JOIN   Ac_CashMoneyItems acmi ON acmi.typeid = b.additionitems
                                                                WHERE (b.isbank = 1 OR b.iscash = 1 OR b.isother = 1) AND a.billnumberid = {0} 
                                                                ORDER BY a.RowNo", billnumberid));

                IList newList = new HashObjectList();
                //结果集
                IHashObject result = new HashObject();

                string listitems="";
                int listindex = 0;

                //分录集
                IHashObject listBalance = new HashObject();

                decimal total = 0;

				foreach (IHashObject iHashObject in list)
				{
                    // The loop breaks at the first row whose fdebittotalfor, read with
                    // fcredittotalfor as fallback, is empty, so that row and every later row are
                    // left out rather than skipped.
                    if (iHashObject.GetValue<string>("fdebittotalfor", iHashObject.GetValue<string>("fcredittotalfor", "")) == "")
                    {
                        break;
                    }

                    // listitems collects index=usercode pairs, e.g. 0=1001,1=1002 once the
                    // trailing comma is trimmed; the index matches listitem.
                    listitems += string.Format("{0}={1},", listindex, iHashObject.GetValue<string>("usercode", ""));
                    // The direction name depends on whether a debit amount exists, while total
                    // follows fadc, which defaults to 1 and then takes the debit.
                    iHashObject["fadcname"] = iHashObject.GetValue<decimal>("fdebittotal", 0) != 0 ? "借" : "贷";
                    iHashObject["fadc"] = iHashObject.GetValue<int>("fadc", 1);
                    iHashObject["rowindex"] = iHashObject.GetValue<int>("rowno", 0);
                    iHashObject["listitem"] = listindex;

                    iHashObject["total"] = iHashObject.GetValue<int>("fadc", 1) == 1 ? iHashObject.GetValue<decimal>("fdebittotal", 0) : iHashObject.GetValue<decimal>("fcredittotal", 0);

                    // Net flow: debits add and credits subtract, e.g. a 100 debit on cash and a
                    // 100 credit on bank net to 0.
                    total += iHashObject.GetValue<decimal>("fdebittotal", 0) - iHashObject.GetValue<decimal>("fcredittotal", 0);
                    if (iHashObject.GetValue<string>("atypeid", "").StartsWith("00003"))
                    {
                        iHashObject["isloss"] = true;
                    }

                    newList.Add(iHashObject);

                    // balance maps each row number, as text, to that line's total.
                    listBalance.Add(iHashObject.GetValue<string>("rowindex"), iHashObject.GetValue<decimal>("total", 0));

                    listindex++;
				}

                // A zero net, including the case of no qualifying rows, means nothing needs
                // assigning; the exception propagates out of Initialize.
                if (total == 0)
                {
                    throw new Exception("当前凭证不需要指定流量。");
                }

                result["balance"] = listBalance;
                result["details"] = newList;

                Context["listitems"] = listitems.TrimEnd(',');
                Context["oldpageparams"] = result;
                
			}
		}

	}
}
