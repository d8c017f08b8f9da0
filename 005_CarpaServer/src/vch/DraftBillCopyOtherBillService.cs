/*
 * Serves the page that copies an existing draft bill into another bill type. Initialize gives the
 * page the source bill id, its type, and a list of target bill types from GetUserBillTypes, which
 * keeps only the types the user's Limit flags allow. CopyOtherBill first records copy information
 * for the source bill. It then runs a stored procedure that performs the copy and returns the
 * number id that the procedure yields.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;
using CarpaServer;
namespace CarpaServer.Vch
{
	[NeedLogin]
	public class DraftBillCopyOtherBillService:PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			// Both request values are echoed back into Context unchanged. billDS holds the list of
			// target types the user may choose.
			string billnumberid = PageParams["billnumberid"].ToString();
			string billtype = PageParams["billtype"].ToString();

			Context["billDS"]=GetUserBillTypes();
			Context["billnumberid"] = billnumberid;
			Context["fbilltype"] = billtype;
		}

		[WebMethod]
        public int CopyOtherBill(String billnumberid, string billtype, string nbilltype, string k)
		{
			// Stays 0 unless the procedure call below sets it through the ref argument, and this
			// value is what the method returns.
			int billnumberId = 0;
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// All parameters are queued on this helper before the copy-info write, and the
				// procedure call in the same using block runs with them. @BillStyle is always 1,
				// and @chvOperateID comes from the logged-in user, not from the caller.
				dbHelper.AddParameter("@BillNumberID", billnumberid);
				dbHelper.AddParameter("@BillStyle", 1);
				dbHelper.AddParameter("@newBillType", nbilltype);
				dbHelper.AddParameter("@chvOperateID", UserInfo.UserID);
                dbHelper.AddParameter("@k", k);

                #region 复制流水
                try
                {
                    // The copy information is written before the procedure runs. If this write
                    // throws, the method throws at once and the copy procedure is never executed.
                    DraftBillCxService cxService = new DraftBillCxService();
                    cxService.WriteCopyBillInfoToTxtFile(billnumberid);
                }
                catch (Exception ex)
                {

                    throw new Exception("执行复制算法出错！");
                }
                #endregion

                try
                {
                    // A failure here and a failure in the copy-info write both surface as the same
                    // generic message, without the underlying exception attached.
                    dbHelper.ExecuteProcedureAndReturnValue("Web_CopyBillToAnotherDraft", ref billnumberId);
                }
                catch (Exception ex)
                {
                    throw new Exception("执行复制算法出错！" );
                }
            }
			return billnumberId;
		}

		/// <summary>
		/// 用户是否可以复制单据
		/// </summary>
		/// <returns></returns>
		private IHashObjectList GetUserBillTypes()
		{
			using(DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// The where clause is never true, so the query returns no rows and resultDS starts
				// empty, holding only the rows added below.
				IHashObjectList resultDS = dbHelper.Select("select top 1 * from billname where 1=2");
				HashObject row;

                #region 采购
                // Each Limit flag gates exactly one row pairing a bill type code with its name.
                // Rows are appended in a fixed order: the purchase group, then the sale group,
                // then the transfer group. With no flags set the list stays empty. For example,
                // with only LIMIT_SALE_VCHTYPE and LIMIT_ALLOT_VCHTYPE set, the list is row 11
                // followed by row 17.
                if (Limit.LIMIT_BUY_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "34"; row["billname"] = "采购入库单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_BUY_BACK_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "6"; row["billname"] = "采购退货单";
                    resultDS.Add(row);
                }

                if (Limit.LIMIT_COMMISSION_BUY_SEND_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "144"; row["billname"] = "受托代销收货单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_COMMISSION_BUY_BACK_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "146"; row["billname"] = "受托代销退货单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "147"; row["billname"] = "受托代销调价单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_COMMISSION_BUY_GATHERING_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "145"; row["billname"] = "受托代销结算单";
                    resultDS.Add(row);
                }
                #endregion

                #region 销售
                if (Limit.LIMIT_SALE_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "11"; row["billname"] = "销售出库单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_SALE_BACK_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "45"; row["billname"] = "销售退货单";
                    resultDS.Add(row);
                }

                if (Limit.LIMIT_COMMISSION_SALE_SEND_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "140"; row["billname"] = "委托代销发货单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_COMMISSION_SALE_BACK_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "142"; row["billname"] = "委托代销退货单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "143"; row["billname"] = "委托代销调价单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_COMMISSION_SALE_GATHERING_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "141"; row["billname"] = "委托代销结算单";
                    resultDS.Add(row);
                }
                #endregion
                #region 调拨
                if (Limit.LIMIT_ALLOT_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "17"; row["billname"] = "同价调拨单";
                    resultDS.Add(row);
                }
                if (Limit.LIMIT_PRICE_ALLOT_VCHTYPE)
                {
                    row = new HashObject();
                    row["billtype"] = "21"; row["billname"] = "变价调拨单";
                    resultDS.Add(row);
                }
                #endregion
				
				// The list is returned even when empty, and Initialize stores it under billDS.
				return resultDS;
			}
		}
	}
}
