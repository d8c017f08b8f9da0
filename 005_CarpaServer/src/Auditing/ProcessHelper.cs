/*
 * Rewrites the approval-flow settings for one audit ID inside a single transaction.
 * SaveAuditProcess first reads the old flow-set values, step counts, reason strings and
 * per-auditor alarm snapshots. It then deletes the flow's detail, step-reason and reason rows.
 * Outbound steps are written again as steps 1..n, and for bill IDs 17 and 21 with inbound
 * confirmation enabled, inbound steps are numbered after them. It re-reads the values and compares
 * them with the old ones to decide whether pending audit bills are removed. The fields dtOut, dtIn
 * and specialAudit are filled by SaveAuditProcess and read by SaveOutStock and SaveInStock, so
 * those two only work after that snapshot step.
 */
using System;

using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Auditing
{
	/// <summary>
	/// 工作流程辅助起
	/// </summary>
	public class ProcessHelper
	{
		/// <summary>
		/// Every statement in this class runs through this one helper. Inside SaveAuditProcess the
		/// reads, deletes and inserts therefore all share the transaction begun there.
		/// </summary>
		private DbHelper dbHelper;
		
		/// <summary>
		/// Rows of auditingFlowDetail for the bill type are captured before the flow's rows are
		/// deleted. SaveOutStock and SaveInStock use them to carry each auditor's old auditingAlerm
		/// onto the new rows. Both stay null until SaveAuditProcess fills them.
		/// </summary>
		DataTable dtOut = null;
		DataTable dtIn = null;

		Dictionary<int, int> outAlarmValueList = null;
		Dictionary<int, int> inAlarmValueList = null;

		/// <summary>
		/// 特别审核人
		/// </summary>
		private int specialAudit = 0;

		public ProcessHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;

			outAlarmValueList = new Dictionary<int, int>();
			inAlarmValueList = new Dictionary<int, int>();
		}

		/// <summary>
		/// True when AuditingStepReason holds at least one step row for the audit ID.
		/// </summary>
		private bool ExistsProcess(int auditID)
		{
			dbHelper.AddParameter("@auditID", auditID);

			IHashObjectList list = dbHelper.Select(
				"select * from AuditingStepReason where auditingID = @auditID");
			return list.Count > 0;
		}


		/// <summary>
		/// Reads auditingtype from the flow-set row for this audit ID and stypeid and converts it
		/// with Convert.ToInt32.
		/// </summary>
		public int GetAuditType(int auditID, string stypeid)
		{
			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.AddParameter("@stypeid", stypeid);

			IHashObject obj = dbHelper.SelectFirstRow(
				"select * from auditingflowset where auditingID = @auditID and stypeid = @stypeid");

			return Convert.ToInt32(obj["auditingtype"]);
		}


		/// <summary>
		/// Joins step reasons to flow detail on audit ID and step number, and detail to employee on
		/// etypeid. A step with three auditors therefore yields three rows, all ordered by step.
		/// </summary>
		public IHashObjectList GetStepList(int auditID)
		{
			dbHelper.AddParameter("@auditID", auditID);

			IHashObjectList list = dbHelper.Select(
				"select * from AuditingStepReason a, auditingflowdetail b, employee c where a.auditingID = @auditID and a.auditingID = b.auditingID and a.auditingStep = b.auditingStep and b.etypeid = c.typeid order by a.auditingStep asc");

			return list;
		}


		/// <summary>
		/// Expects obj to hold billID, auditID, auditType, stypeid, a steps array, enableInStock
		/// and specialOperator. When inbound confirmation applies, it also needs inSteps. Each step
		/// is a dictionary with reasonData, auditorID and stepName.
		/// </summary>
		public void SaveAuditProcess(IHashObject obj)
		{
			int rowAffected = 0;

			try
			{
				bool hasSaleOrderAudit = false;
				bool hasPurOrderAudit = false;

				int ifUse_old = 0;

				int auditingType_old = 0;

				int auditLevel_old = 0;
				int outSteps_old = 0;

				int inSteps_old = 0;

				bool hasInStock_old = false;

				string outReason_old = string.Empty;
				string outReasonValue_old = string.Empty;

				DbHelper dbHelper = this.dbHelper;
				// The transaction starts before the first read, so the old values, the rewrite and
				// the comparison form one unit that the catch block rolls back as a whole.
				dbHelper.BeginTransaction();

				int billID = Convert.ToInt32(obj["billID"]);
				int auditID = Convert.ToInt32(obj["auditID"]);
				int auditType = Convert.ToInt32(obj["auditType"]);
				string stypeid = obj["stypeid"].ToString();
				object[] steps = (object[])obj["steps"];

				dbHelper.AddParameter("@auditID", auditID);
				dbHelper.AddParameter("@stypeid", stypeid);

				IHashObject billObj = dbHelper.SelectFirstRow(
					"select * from AuditingFlowSet where auditingID = @auditID and stypeid = @stypeid");

				// With no flow-set row yet, the old type, level and ifuse stay 0, so a newly
				// created flow with ifuse 1 already counts as changed.
				if (billObj != null)
				{
					auditingType_old = Convert.ToInt32(billObj["auditingtype"]);
					auditLevel_old = Convert.ToInt32(billObj["auditinglevel"]);
					ifUse_old = Convert.ToInt32(billObj["ifuse"]);
				}

				dbHelper.AddParameter("@auditID", auditID);

				// Counts distinct outbound step numbers, leaving out step 0, which holds the
				// special auditors. Example: steps 0,1,1,2 give outSteps_old = 2.
				IHashObjectList stepsObj = dbHelper.Select(
					"select auditingStep from AuditingFlowdetail where auditingID = @auditID and OutKty = 'o' and auditingStep <> 0 group by auditingStep");

				dbHelper.AddParameter("@billID", billID);

				// This snapshot must come before SolveRelatedOperration deletes the flow detail;
				// otherwise no old alarm value could be copied onto the reinserted auditors.
				dtOut = dbHelper.ExecuteSQL(
					"select auditingStep, etypeID, auditingAlerm from auditingFlowDetail where billType = @billID and OutKty = 'o'");

				outSteps_old = stepsObj == null ? 0 : stepsObj.Count;

				dbHelper.AddParameter("@auditID", auditID);

				stepsObj = dbHelper.Select(
					"select auditingStep from AuditingFlowdetail where auditingID = @auditID and OutKty = 'i' and auditingStep <> 0 group by auditingStep");

				dbHelper.AddParameter("@billID", billID);

				dtIn = dbHelper.ExecuteSQL(
					"select auditingStep, etypeID, auditingAlerm from auditingFlowDetail where billType = @billID and OutKty = 'i'");

				inSteps_old = stepsObj == null ? 0 : stepsObj.Count;

				dbHelper.AddParameter("@auditingID", auditID);

				stepsObj = dbHelper.Select(
					"select * from AuditingFlowDetail where auditingID = @auditingID and OutKty = 'i'");

				if (stepsObj != null && stepsObj.Count > 0)
					hasInStock_old = true;

				// GetReason and GetReasonValue replace stepsObj with their own query results, so
				// the inbound rows read just above only serve the hasInStock_old test.
				GetReason(auditID, ref stepsObj, ref outReason_old);

				GetReasonValue(ref outReasonValue_old, auditID, ref stepsObj);

				dbHelper.AddParameter("@auditID", auditID);

				// The step-0 row holds the special auditors; its alarm is kept in specialAudit so
				// SaveOutStock can give the reinserted special auditors the same value.
				billObj = dbHelper.SelectFirstRow(
					"select * from AuditingFlowdetail where auditingStep = 0 and auditingID = @auditID");

				if (billObj != null)
				{
					specialAudit = Convert.ToInt32(billObj["auditingalerm"]);
				}

				// For bill IDs 300 and 301, these checks record, before the rewrite, whether a
				// flow set exists with a nonzero type and a reason mask not starting with '1'. The
				// result is later sent to the order-state procedures as the before-state.
				if (billID == 300)
				{
					dbHelper.AddParameter("@stypeid", stypeid);
					hasSaleOrderAudit = dbHelper.SelectFirstRow(
						"SELECT * FROM AuditingFlowSet where Billtype =300 and stypeid = @stypeid AND AuditingType<>0 AND LEFT(AuditingReason,1)<>'1'") != null;
				}
				if (billID == 301)
				{
					dbHelper.AddParameter("@stypeid", stypeid);
					hasPurOrderAudit = dbHelper.SelectFirstRow(
						"SELECT * FROM AuditingFlowSet where Billtype =301 and stypeid = @stypeid AND AuditingType<>0 AND LEFT(AuditingReason,1)<>'1'") != null;
				}

				// Clears the flow's detail, step-reason and reason rows so that the saves below
				// insert into an empty set.
				SolveRelatedOperration(auditID, stypeid, auditType);

				int outStockStepCount = 0;

				bool enableInStock = obj["enableInStock"].ToString() == "1";

				// Counts the inbound steps that were sent in, only when inbound confirmation is
				// saved for this bill type. This count feeds both the total level and the change check below.
				int configInStockCount = ((billID == 17 || billID == 21) && enableInStock && obj.ContainsKey("inSteps")) ? (obj["inSteps"] as object[]).Length : 0;	//绑定数据中的stepcount

				// configInStockCount example: bill ID 17, enableInStock "1" and two inSteps give
				// 2; any other bill ID gives 0.
				int outTotalStepCount = steps.Length;	//绑定数据中的stepcount

				// The total level covers both directions: 3 outbound plus 2 inbound steps give 5.
				// SaveOutStock stores that level and sets ifuse 1; a total of 0 deletes the
				// flow-set row instead.
				outStockStepCount = steps.Length + configInStockCount;

				SaveOutStock(obj, steps, 0, outStockStepCount);

				if (
					(billID == 17 || billID == 21)
					&& enableInStock
					)
				{
					//如果其他出库需要入库确认
					object[] intSteps = obj["inSteps"] as object[];

					outStockStepCount = intSteps.Length + steps.Length;	//入库审核半有前面的步骤

					configInStockCount = intSteps.Length;	//绑定数据中的stepcount

					// Inbound steps are numbered after the outbound ones: with 3 outbound steps,
					// two inbound steps are stored as steps 4 and 5.
					SaveInStock(obj, intSteps, steps.Length, steps.Length);
				}

				dbHelper.AddParameter("@AuditingID", auditID);

				// A return value of -1 aborts the save. The catch block sees rowAffected still at
				// -1 and rethrows the same message after rolling back.
				rowAffected = dbHelper.ExecuteReturnValueProcedure("Web_CheckAuditingUser");

				if (rowAffected == -1)
					throw new Exception("审核人超过100个，流程设置保存失败！");

				int auditingType_new = 0;

				int auditLevel_new = 0;

				int ifUse_new = 0;

				dbHelper.AddParameter("@auditID", auditID);
				dbHelper.AddParameter("@stypeid", stypeid);

				// The flow-set row is read again after the writes so its new type, level and ifuse
				// can be compared with the values captured before the deletes.
				billObj = dbHelper.SelectFirstRow(
					"select * from AuditingFlowSet where auditingID = @auditID and stypeid = @stypeid");

				if (billObj != null)
				{
					auditingType_new = Convert.ToInt32(billObj["auditingtype"]);
					auditLevel_new = Convert.ToInt32(billObj["auditinglevel"]);
					ifUse_new = Convert.ToInt32(billObj["ifuse"]);
				}

				bool hasInStock_new = false;

				string outReason_new = string.Empty;
				string outReasonValue_new = string.Empty;


				dbHelper.AddParameter("@auditingID", auditID);

				stepsObj = dbHelper.Select(
					"select * from AuditingFlowDetail where auditingID = @auditingID and OutKty = 'i'");

				if (stepsObj != null && stepsObj.Count > 0)
					hasInStock_new = true;

				GetReason(auditID, ref stepsObj, ref outReason_new);

				GetReasonValue(ref outReasonValue_new, auditID, ref stepsObj);


				// needDelete is true when any compared value differs. Example: 2 old outbound
				// steps against 3 new ones is enough, even if every other value matches.
				bool needDelete = false;

				needDelete |= ifUse_new != ifUse_old;

				needDelete |= (inSteps_old != configInStockCount || outSteps_old != outTotalStepCount);	//步骤数量不一致，必须删整个单据信息

				needDelete |= auditingType_old != auditingType_new;		//流程类型不一致

				needDelete |= hasInStock_old != hasInStock_new;			//是否需要入库确认不一致

				needDelete |= outReason_new != outReason_old;	//输出项不一致

				needDelete |= outReasonValue_new != outReasonValue_old; //输出项 具体值不一致


				// Runs before DeleteBill and receives needDelete, so the order-state procedures
				// learn whether pending bills are about to be removed.
				ReSolveOrderBillState(hasSaleOrderAudit, hasPurOrderAudit, billID, auditID, needDelete);

				if (needDelete)
					DeleteBill(auditID);

				if (inSteps_old + outSteps_old > 0 && configInStockCount + outTotalStepCount == 0)		//如果原来有流程，保存后流程数量为0，删除流程状态
				{
					dbHelper.AddParameter("@AuditingID", auditID);
					dbHelper.ExecuteNonQuerySQL("DELETE FROM AuditingBill where AuditingID = @AuditingID");
				}

				dbHelper.CommitTransaction();
			}
			catch (Exception ex)
			{
				// Any failure undoes every delete and insert made since BeginTransaction; the
				// error is rethrown with the original message only.
				dbHelper.RollbackTransaction();

				if (rowAffected == -1)
					throw new Exception("审核人超过100个，流程设置保存失败！");

				throw new Exception(ex.Message);
			}
		}


		/// <summary>
		/// Joins reasonvalue from every auditingReason row of the flow in step order without
		/// separators. Rows "100" and "A" give "100A". With no rows, the caller's string is left as
		/// it was.
		/// </summary>
		private void GetReasonValue(ref string ReasonValue, int auditID, ref IHashObjectList dataList)
		{
			dbHelper.AddParameter("@auditID", auditID);

			dataList = dbHelper.Select(
				"select * from auditingReason where auditingID = @auditID order by auditingStep");

			if (dataList != null && dataList.Count > 0)
			{
				StringBuilder sb = new StringBuilder();

				for (int i = 0; i < dataList.Count; i++)
					sb.Append(dataList[i]["reasonvalue"]);

				ReasonValue = sb.ToString();
			}
		}


		/// <summary>
		/// Joins the auditingreason masks of all step rows of the flow; the query has no ORDER BY.
		/// With no rows, the caller's string stays unchanged.
		/// </summary>
		private void GetReason(int auditID, ref IHashObjectList dataList, ref string Reason)
		{
			dbHelper.AddParameter("@auditID", auditID);

			dataList = dbHelper.Select("select * from auditingStepReason where auditingID = @auditID");

			if (dataList != null && dataList.Count > 0)
			{
				StringBuilder sb = new StringBuilder();

				for (int i = 0; i < dataList.Count; i++)
					sb.Append(dataList[i]["auditingreason"]);

				Reason = sb.ToString();
			}
		}


		/// <summary>
		/// Writes the new overall flow type, then deletes the flow's detail, step-reason and reason
		/// rows. SaveAuditProcess calls it after reading its snapshots and before the step inserts.
		/// </summary>
		private void SolveRelatedOperration(int auditID, string stypeid, int auditType)
		{
			//更新流程总类型
			dbHelper.AddParameter("@type", auditType);
			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.AddParameter("@stypeid", stypeid);
			dbHelper.ExecuteNonQuerySQL("update auditingflowSet set auditingType = @type where auditingID = @auditID and stypeid = @stypeid");

			//删除该流程原有的审核明细、步骤和核对项
			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.ExecuteNonQuerySQL("delete from AuditingFlowDetail where auditingID = @auditID");
			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.ExecuteNonQuerySQL("delete from AuditingStepReason where auditingID = @auditID");
			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.ExecuteNonQuerySQL("delete from auditingreason where auditingID = @auditID");
		}



		/// <summary>
		/// When needDelete is set, this resets auditingAlerm to 0 on every detail row of the bill
		/// type, including the rows just inserted with copied alarms. Bill IDs 300 and 301 then get
		/// their order-state procedure, with both flags passed as 1 or 0.
		/// </summary>
		private void ReSolveOrderBillState(bool hasSaleOrderAudit, bool hasBuyOrderAudit, int billID, int auditID, bool needDelete)
		{
			if (needDelete)
			{
				dbHelper.AddParameter("@billID", billID);
				dbHelper.ExecuteNonQuerySQL("update auditingFlowDetail set auditingAlerm = 0 where BillType = @billID");
			}

			if (billID == 300)
			{
				//销售订单状态
				dbHelper.AddParameter("@AuditingID", auditID);
				dbHelper.AddParameter("@StateBefore", hasSaleOrderAudit ? 1 : 0);
				dbHelper.AddParameter("@deleteBill", needDelete ? 1 : 0);
				dbHelper.ExecuteNonQueryProcedure("Gp_UpdateSaleOrderState");

			}
			if (billID == 301)
			{
				dbHelper.AddParameter("@AuditingID", auditID);
				dbHelper.AddParameter("@StateBefore", hasBuyOrderAudit ? 1 : 0);
				dbHelper.AddParameter("@deleteBill", needDelete ? 1 : 0);
				dbHelper.ExecuteNonQueryProcedure("Gp_UpdateBuyOrderState");
			}
		}

		/// <summary>
		/// The argument is matched against AuditingID, and the caller passes the audit ID. Only
		/// rows with ifaudit = 0 are removed.
		/// </summary>
		private void DeleteBill(int billID)
		{
			dbHelper.AddParameter("@AuditingID", billID);
			dbHelper.ExecuteNonQuerySQL("DELETE FROM AuditingBill WHERE ifaudit = 0 and AuditingID = @AuditingID");
		}


		private void SaveOutStock(IHashObject obj, object[] step, int totalStepCount)
		{
			SaveOutStock(obj, step, 0, totalStepCount);
		}
		
		/// <summary>
		/// step numbers are shifted by outStockStepCount, so the inbound rows follow the outbound
		/// steps in AuditingStepReason, auditingreason and AuditingFlowDetail.
		/// </summary>
		private void SaveInStock(IHashObject obj, object[] step, int intStockStepCount, int outStockStepCount)
		{
			int auditID = Convert.ToInt32(obj["auditID"]);
			int billID = Convert.ToInt32(obj["billID"]);
			object[] steps = step;

			object[] reasonList = null;
			if (step.Length > 0)
				reasonList = (steps[0] as IDictionary<string, object>)["reasonData"] as object[];
			else
				reasonList = new object[0];

			StringBuilder outReason = new StringBuilder();
			StringBuilder outReasonValue = new StringBuilder();
			// A 50-position mask in which position reasonNo-1 is set to '1'; a reason number below
			// 1 or above 50 makes the index throw and the whole save roll back.
			char[] step_Reason = "00000000000000000000000000000000000000000000000000".ToCharArray();

			foreach (object item in reasonList)
			{
				if (item != null)
				{
					string[] debug = item.ToString().Split(',');
					outReason.Append(debug[0]);
					outReason.Append(",");


					int i = int.Parse(debug[0]) - 1;

					step_Reason[i] = '1';

					outReasonValue.Append(debug[1] == "null" ? "AA" : debug[1]);
					outReasonValue.Append(",");
				}
			}

			if (outReason.Length > 0)
				outReason.Remove(outReason.Length - 1, 1);

			if (outReasonValue.Length > 0)
				outReasonValue.Remove(outReasonValue.Length - 1, 1);

			string strReason = new string(step_Reason);

			for (int j = 0; j < steps.Length; j++)
			{
				IDictionary<string, object> auditStep = steps[j] as IDictionary<string, object>;
				reasonList = auditStep["reasonData"] as object[];

				step_Reason = "00000000000000000000000000000000000000000000000000".ToCharArray();

				foreach (object item in reasonList)
				{
					if (item != null)
					{
						// Each item reads "reasonNo,value". For "3,100", i = 2, the mask becomes
						// "001" followed by 47 zeros, and ReasonNo 3 with value "100" is inserted;
						// "3,null" only sets the mask bit.
						string[] debug = item.ToString().Split(',');
						int i = int.Parse(debug[0]) - 1;
						step_Reason[i] = '1';

						if (debug[1] != "null")
						{
							dbHelper.AddParameter("@auditID", auditID);
							dbHelper.AddParameter("@auditStep", j + 1 + outStockStepCount);
							dbHelper.AddParameter("@reasonNo", i + 1);
							dbHelper.AddParameter("@reasonValue", debug[1]);

							dbHelper.ExecuteNonQuerySQL(
								"insert into auditingreason (AuditingID, ReasonNo, ReasonValue, AuditingStep) values (@auditID, @reasonNo, @reasonValue, @auditStep)");
						}
					}
				}

				strReason = new string(step_Reason);

				dbHelper.AddParameter("@auditID", auditID);
				dbHelper.AddParameter("@auditStep", j + 1 + outStockStepCount);
				dbHelper.AddParameter("@auditingReason", strReason);
				dbHelper.AddParameter("@outkty", "i");


				dbHelper.ExecuteNonQuerySQL(
					"insert into AuditingStepReason (AuditingID, AuditingStep, AuditingReason, OutKty) values (@auditID, @auditStep, @auditingReason, @outkty)");
			}

			for (int j = 0; j < steps.Length; j++)
			{
				IDictionary<string, object> auditStep = steps[j] as IDictionary<string, object>;

				// auditorID is a comma-separated list, and each auditor gets its own detail row
				// with OutKty 'i' under the same step number.
				string[] auditor = auditStep["auditorID"].ToString().Split(',');

				for (int k = 0; k < auditor.Length; k++)
				{
					// The lookup uses the inbound snapshot and the stored inbound step number.
					DataRow[] debug = dtIn.Select(string.Format("auditingstep = {0} and etypeid = '{1}'", j + 1 + outStockStepCount, auditor[k].Replace("'", "''")));

					// An auditor with no snapshot row at this step starts with alarm 0.
					int alarm = 0;

					if (debug != null && debug.Length > 0)
						alarm = Convert.ToInt32(debug[0]["auditingalerm"]);

					dbHelper.AddParameter("@auditID", auditID);
					dbHelper.AddParameter("@billType", billID);
					dbHelper.AddParameter("@description", auditStep["stepName"]);
					dbHelper.AddParameter("@step", j + 1 + outStockStepCount);
					dbHelper.AddParameter("@auditorID", auditor[k]);
					dbHelper.AddParameter("@alarm", alarm);
					dbHelper.AddParameter("@outKey", "i");

					dbHelper.ExecuteNonQuerySQL(
						"Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
				}
			}

			//入库确认的步骤数保存到流程设置中

			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.AddParameter("@level", steps.Length);

			// AuditingLevel1 receives the inbound step count. The update matches on AuditingID
			// only, so every flow-set row for that ID is changed.
			dbHelper.ExecuteNonQuerySQL("UPDATE AuditingFlowSet SET AuditingLevel1 = @level WHERE AuditingID = @auditID");
		}

		/// <summary>
		/// totalStepCount decides whether the flow-set row is kept with its level and ifuse 1 or
		/// deleted. Outbound steps are always numbered from 1.
		/// </summary>
		private void SaveOutStock(IHashObject obj, object[] step, int outStockStepCount, int totalStepCount)
		{
			int auditID = Convert.ToInt32(obj["auditID"]);
			int billID = Convert.ToInt32(obj["billID"]);
			string stypeid = obj["stypeid"].ToString();

			object[] steps = step;

			object[] reasonList = null;
			if (step.Length > 0)
				reasonList = (steps[0] as IDictionary<string, object>)["reasonData"] as object[];
			else
				reasonList = new object[0];

			StringBuilder outReason = new StringBuilder();
			StringBuilder outReasonValue = new StringBuilder();
			char[] step_Reason = "00000000000000000000000000000000000000000000000000".ToCharArray();

			foreach (object item in reasonList)
			{
				if (item != null)
				{
					string[] debug = item.ToString().Split(',');
					outReason.Append(debug[0]);
					outReason.Append(",");


					int i = int.Parse(debug[0]) - 1;	//项目下标索引

					step_Reason[i] = '1';


					outReasonValue.Append(debug[1] == "null" ? "AA" : debug[1]);
					outReasonValue.Append(",");
				}
			}

			if (outReason.Length > 0)
				outReason.Remove(outReason.Length - 1, 1);

			if (outReasonValue.Length > 0)
				outReasonValue.Remove(outReasonValue.Length - 1, 1);

			string strReason = new string(step_Reason);

			dbHelper.AddParameter("@auditID", auditID);
			dbHelper.AddParameter("@level", totalStepCount);
			dbHelper.AddParameter("@stypeid", stypeid);

			// Example: a total of 5 sets auditingLevel 5 and ifuse 1; a total of 0 deletes the row
			// for this audit ID and stypeid.
			if (totalStepCount > 0)
				dbHelper.ExecuteNonQuerySQL("update auditingflowset set auditingLevel = @level, ifuse = 1 where auditingID = @auditID and stypeid = @stypeid");
			else 
			{
				dbHelper.AddParameter("@auditingDate", DateTime.Now);
				dbHelper.ExecuteNonQuerySQL("delete auditingflowset where auditingID = @auditID and stypeid = @stypeid");
			}

			for (int j = 0; j < steps.Length; j++)
			{
				IDictionary<string, object> auditStep = steps[j] as IDictionary<string, object>;
				reasonList = auditStep["reasonData"] as object[];

				step_Reason = "00000000000000000000000000000000000000000000000000".ToCharArray();

				foreach (object item in reasonList)
				{
					if (item != null)
					{
						string[] debug = item.ToString().Split(',');

						int i = int.Parse(debug[0]) - 1;	//项目下标索引

						step_Reason[i] = '1';

						if (debug[1] != "null")
						{
							dbHelper.AddParameter("@auditID", auditID);
							dbHelper.AddParameter("@auditStep", j + 1);
							dbHelper.AddParameter("@reasonNo", i + 1);

							string tmpDbReasonValue = debug[1];

							// Reason numbers 20 and 22 (i = 19 and 21) keep their third field as
							// well: the item "20,5,8" stores the value "5,8".
							if (i == 19 || i == 21)
							{
								tmpDbReasonValue = tmpDbReasonValue + "," + debug[2];
							}

							dbHelper.AddParameter("@reasonValue", tmpDbReasonValue);

							dbHelper.ExecuteNonQuerySQL(
								"insert into auditingreason (AuditingID, ReasonNo, ReasonValue, AuditingStep) values (@auditID, @reasonNo, @reasonValue, @auditStep)");
						}
					}
				}

				strReason = new string(step_Reason);

				// Only the first step's mask is written to AuditingFlowSet.auditingReason,
				// together with the current time as auditingDate.
				if (j == 0)
				{
					dbHelper.AddParameter("@reason", strReason);
					dbHelper.AddParameter("@auditingID", auditID);
					dbHelper.AddParameter("@auditingDate", DateTime.Now);
					dbHelper.ExecuteNonQuerySQL(
						"update AuditingFlowSet set auditingReason = @reason, auditingDate = @auditingDate where auditingID = @auditingID");
				}

				dbHelper.AddParameter("@auditID", auditID);
				dbHelper.AddParameter("@auditStep", j + 1);
				dbHelper.AddParameter("@auditingReason", strReason);
				dbHelper.AddParameter("@outkty", "o");

				dbHelper.ExecuteNonQuerySQL(
					"insert into AuditingStepReason (AuditingID, AuditingStep, AuditingReason, OutKty) values (@auditID, @auditStep, @auditingReason, @outkty)");
			}





			//保存特别审核人
			if (obj["specialOperator"].ToString() != string.Empty)
			{
				// Special auditors are stored as step 0, which the outbound step count in
				// SaveAuditProcess excludes. They all get the specialAudit alarm read before the
				// deletes.
				string[] special = obj["specialOperator"].ToString().Split(',');

				for (int j = 0; j < special.Length; j++)
				{
					dbHelper.AddParameter("@auditID", auditID);
					dbHelper.AddParameter("@billType", billID);
					dbHelper.AddParameter("@description", "特别审核");
					dbHelper.AddParameter("@step", 0);
					dbHelper.AddParameter("@auditorID", special[j]);
					dbHelper.AddParameter("@outKey", "o");
					dbHelper.AddParameter("@alarm", specialAudit);

					dbHelper.ExecuteNonQuerySQL(
						"Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
				}
			}

			for (int j = 0; j < steps.Length; j++)
			{
				IDictionary<string, object> auditStep = steps[j] as IDictionary<string, object>;

				string[] auditor = auditStep["auditorID"].ToString().Split(',');

				for (int k = 0; k < auditor.Length; k++)
				{
					// Single quotes in the auditor ID are doubled so the DataTable filter
					// expression stays valid; the lookup finds the auditor's old row at the same
					// outbound step.
					DataRow[] debug = dtOut.Select(string.Format("auditingstep = {0} and etypeid = '{1}'", j + 1, auditor[k].Replace("'", "''")));

					int alarm = 0;

					if (debug != null && debug.Length > 0)
						alarm = Convert.ToInt32(debug[0]["auditingalerm"]);

					dbHelper.AddParameter("@auditID", auditID);
					dbHelper.AddParameter("@billType", billID);
					dbHelper.AddParameter("@description", auditStep["stepName"]);
					dbHelper.AddParameter("@step", j + 1);
					dbHelper.AddParameter("@auditorID", auditor[k]);
					dbHelper.AddParameter("@outKey", "o");
					dbHelper.AddParameter("@alarm", alarm);

					dbHelper.ExecuteNonQuerySQL(
						"Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
				}
			}
		}

        /// <summary>
        /// 获取流程ID
        /// </summary>
        /// <param name="billType"></param>
        /// <param name="etypeID"></param>
        /// <param name="ifUse"></param>
        /// <returns></returns>
        public int GetProcessID(int billType, string etypeID, int ifUse,string stypeid)
        {
            // The procedure must return at least one row, because Rows[0] throws on an empty
            // result; only the first row's AuditingID is used.
            dbHelper.AddParameter("@BillType", billType);
            dbHelper.AddParameter("@OperatorID", etypeID);
            dbHelper.AddParameter("@IfUse", ifUse);
            dbHelper.AddParameter("@STypeId", stypeid);
            DataTable dt = dbHelper.ExecuteProcedure("Gp_BillAuditingFlowSet_Select");
            int auditID = Convert.ToInt32(dt.Rows[0]["AuditingID"]);

            return auditID;
        }

    }
}
