/*
 * Backs a page that shows or edits the approval flow for one bill type in one branch. Initialize
 * reads the page parameters and loads the flow's auditor rows, its step-0 special auditors, its
 * audit type and its per-step reason rows. It reshapes them into one row per level, plus context
 * values, for the page. Save validates the branch and every submitted auditor id, then takes one
 * of three paths: it creates a flow when auditID is 0, rewrites only the auditor rows when nothing
 * else changed, or retires the old flow and inserts a new one. Each step's reason selection is
 * stored as a 50-character string of '0' and '1', where position n-1 marks reason number n.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CarpaServer.Auditing {
  /// <summary>
  /// Page service whose Initialize fills Context for rendering and whose web methods Save and
  /// GetPriceDisPlayName are called from the page; each helper opens its own DbHelper and re-adds
  /// its parameters before every statement it runs.
  /// </summary>
  public class EditProcessService : PageService {
    public override void Initialize() {
      base.Initialize();
      // Only the exact string "1" selects view mode; any other value of the "view" parameter gives
      // edit mode.
      bool isView = PageParams["view"].ToString() == "1";

      Context["view"] = isView ? 1 : 0;

      // These three flags all follow isView: deleteColumnVisible and doConfirm are true only in
      // edit mode, and modifyOnly is true only in view mode.
      Context["deleteColumnVisible"] = !isView;
      Context["doConfirm"] = !isView;
      Context["modifyOnly"] = isView;
      // The title is one of two fixed captions chosen by mode, followed by the billname parameter
      // inside full-width parentheses.
      string s = isView ? "单据审核流程查看" : "单据审核流程设置";
      Context["title"] = s + "（" + PageParams["billname"] + "）";
      // columnView and viewAuditor repeat the same test on the raw parameter, so both always equal
      // isView.
      Context["columnView"] = (PageParams["view"].ToString() == "1" ? true : false);
      Context["viewAuditor"] = (PageParams["view"].ToString() == "1" ? true : false);
      // int.Parse throws when billtype is not an integer, so the page cannot load without a
      // numeric bill type.
      int billtype = int.Parse(PageParams["billtype"].ToString());
      Context["billID"] = billtype;
      Context["branchid"] = PageParams["branchid"].ToString();
      IHashObjectList dataSource = new HashObjectList();
      int AuditingID = 0;
      string branchid = PageParams["branchid"].ToString();
      // The empty list created above is replaced here; GetDataDs also sets AuditingID from the
      // stored procedure's return value, and 0 is what later code treats as "no flow yet".
      dataSource = GetDataDs(billtype, branchid, out AuditingID);
      Context["AuditingID"] = AuditingID;
      // GetAuditType gives 0 without a query when AuditingID is 0; the page gets 0 for a stored
      // type of 0 or 1 and 1 for anything else, so a stored 2 shows as 1.
      int auditType = GetAuditType(AuditingID, branchid);
      Context["selectedAuditType"] = (auditType == 0 || auditType == 1) ? 0 : 1;
      // Special auditors are the detail rows stored at step 0, apart from the numbered levels.
      IHashObjectList specialAuditors = GetSpecialAudtor(AuditingID);
      if (specialAuditors == null || specialAuditors.Count == 0) {
        Context["specialName"] = string.Empty;
        Context["specialValue"] = string.Empty;
      } else {
        string specialnames = string.Empty;
        string specialvalues = string.Empty;
        // Names and ids are joined in the same order, so position k in both lists refers to the
        // same person; for rows (A, 5) and (B, 9) the result is "A,B" and "5,9" once the trailing
        // commas are trimmed.
        for (int i = 0; i < specialAuditors.Count; i++) {
          specialnames += specialAuditors[i]["fullname"].ToString() + ",";
          specialvalues += specialAuditors[i]["etypeid"].ToString() + ",";
        }
        specialnames = specialnames.TrimEnd(new char[] { ',' });
        specialvalues = specialvalues.TrimEnd(new char[] { ',' });
        Context["specialName"] = specialnames;
        Context["specialValue"] = specialvalues;
      }
      // specialEnable is set to true in both view and edit mode.
      Context["specialEnable"] = true;
      // With no flow rows the page gets one blank level-1 row; it carries no auditorID, reasonData
      // or auditingReason keys.
      if (dataSource.Count == 0) {
        IHashObjectList dsValue = new HashObjectList();
        IHashObject hashObj = new HashObject();
        hashObj["enabled"] = string.Empty;
        hashObj["level"] = "1级审核人";
        hashObj["stepName"] = string.Empty;
        hashObj["auditor"] = string.Empty;
        hashObj["reason"] = "";
        dsValue.Add(hashObj);
        Context["dataSource"] = dsValue;
      } else {
        IHashObjectList dsValue = new HashObjectList();
        IHashObjectList dsReason = GetReasonValue(AuditingID);
        int level = 0;
        // The number of levels comes from the stepcount column of the first row only.
        IHashObject hoTemp = dataSource[0];
        level = Convert.ToInt32(hoTemp["stepcount"].ToString());
        // Each level 1..stepcount collects the rows whose auditingstep matches it; step-0 special
        // rows never match because auditstep starts at 1. When several auditors share a step,
        // reason and detail keep the last matching row's values.
        for (int i = 0; i < level; i++) {
          int auditstep = i + 1;
          string name = string.Empty;
          string value = string.Empty;
          string reason = string.Empty;
          string detail = string.Empty;
          for (int j = 0; j < dataSource.Count; j++) {
            int n = Convert.ToInt32(dataSource[j]["auditingstep"]);
            if (n == auditstep) {
              value += dataSource[j]["etypeid"].ToString();
              value += ",";
              name += dataSource[j]["fullname"].ToString();
              name += ",";
              reason = dataSource[j]["auditingreason"].ToString();
              detail = dataSource[j]["auditingdescription"].ToString();
            }
          }
          // Strips the trailing comma; a level with no matching rows keeps empty name and value
          // strings.
          if (name.Length > 0) name = name.Substring(0, name.Length - 1);
          if (value.Length > 0) value = value.Substring(0, value.Length - 1);
          IHashObject hashObj = new HashObject();
          hashObj["auditor"] = name;
          hashObj["auditorID"] = value;
          hashObj["level"] = auditstep + "级审核人";
          hashObj["stepName"] = detail;
          // reason is a fixed check mark for display, while auditingReason carries the step's flag
          // string; enabled shows one fixed marker when that string starts with '1' and the other
          // marker otherwise.
          hashObj["reason"] = "√";
          hashObj["auditingReason"] = reason;
          hashObj["enabled"] = (reason.StartsWith("1") ? "否" : "是");
          IList<int> reasonnos = new List<int>();
          IList<string> reasondata = new List<string>();
          IList<string> reasonValues = new List<string>();
          // For this step's reason rows, reasonnos records which reason numbers have stored
          // values. reasonData1 gets the raw "no,value" pair, and reasonData gets the same pair
          // except for reason numbers 7, 8, 9, 10, 11 and 13.
          for (int j = 0; j < dsReason.Count; j++) {
            int n = Convert.ToInt32(dsReason[j]["auditingstep"]);
            if (n == auditstep) {
              // For these reason numbers the stored value is used as a PriceTypeID and shown
              // through its display name, so reasonData and reasonData1 differ only for these
              // numbers.
              if (dsReason[j].GetValue<int>("reasonno", 0) == 7 || dsReason[j].GetValue<int>("reasonno", 0) == 8 ||
                dsReason[j].GetValue<int>("reasonno", 0) == 9 || dsReason[j].GetValue<int>("reasonno", 0) == 10 ||
                dsReason[j].GetValue<int>("reasonno", 0) == 11 || dsReason[j].GetValue<int>("reasonno", 0) == 13) {
                reasondata.Add(string.Format("{0},{1}", dsReason[j]["reasonno"], GetPriceDisPlayName(dsReason[j].GetValue<string>("reasonvalue", ""))));
              } else {
                reasondata.Add(string.Format("{0},{1}", dsReason[j]["reasonno"], dsReason[j]["reasonvalue"]));
              }
              reasonValues.Add(string.Format("{0},{1}", dsReason[j]["reasonno"], dsReason[j]["reasonvalue"]));
              reasonnos.Add(Convert.ToInt32(dsReason[j]["reasonno"]));
            }
          }

          // A flag set to '1' at position j means reason j+1 is selected. When that reason has no
          // stored value row, "n,null" is added so the selection still reaches the page; a flag
          // string "0100…" with no row for reason 2 adds "2,null".
          char[] reason2 = reason.ToCharArray();
          for (int j = 0; j < reason.Length; j++) {
            if (!reasonnos.Contains(j + 1) && reason2[j] == '1') {
              reasondata.Add(string.Format("{0},null", j + 1));
              reasonValues.Add(string.Format("{0},null", j + 1));
            }
          }
          hashObj["reasonData"] = reasondata;
          hashObj["reasonData1"] = reasonValues;
          dsValue.Add(hashObj);
        }
        Context["dataSource"] = dsValue;
      }
    }

    [WebMethod, NeedSyncProxy()]
    public string GetPriceDisPlayName(string pricetypeid) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@PriceTypeID", pricetypeid);
        string sql = "SELECT displayname FROM dbo.PriceType WHERE PriceTypeID = @PriceTypeID";
        IHashObject result = session.SelectFirstRow(sql);
        if (result == null) return "";
        return result.GetValue<string>("displayname", "");
      }
    }

    /// <summary>
    /// Runs the flow-select procedure for a bill type and branch; the rows are the flow's auditor
    /// entries, and AuditingID comes back through the procedure's return value.
    /// </summary>
    private IHashObjectList GetDataDs(int billtype, string branchid, out int AuditingID) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@BillType", billtype);
        session.AddParameter("@BranchId", branchid);

        IHashObjectList list = session.ProcedureSelectAndReturnValue("FN_BillAuditingFlowSet_Select", out AuditingID);

        return list;
      }
    }

    /// <summary>
    /// Returns every stored reason value of a flow ordered by step; Initialize filters it per step,
    /// so the order only affects the sequence within one step.
    /// </summary>
    private IHashObjectList GetReasonValue(int auditID) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@auditID", auditID);
        IHashObjectList valueList = session.Select("select AuditingID,ReasonNo,ReasonValue,AuditingStep from auditingreason where auditingID = @auditID order by auditingstep asc");
        return valueList;
      }
    }

    /// <summary>
    /// Returns 0 for auditID 0 without touching the database; otherwise it reads auditingtype from
    /// the header row matching both the id and the branch.
    /// </summary>
    private int GetAuditType(int auditID, string branchid) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        if (auditID == 0) {
          return 0;
        }
        session.AddParameter("@auditID", auditID);
        session.AddParameter("@BranchId", branchid);
        IHashObject auditType = session.SelectFirstRow("select * from auditingflowset where auditingID = @auditID and BranchId=@BranchId");
        return Convert.ToInt32(auditType["auditingtype"]);
      }
    }

    /// <summary>
    /// Step-0 detail rows joined to employee by typeid give the special auditors' ids and names.
    /// </summary>
    private IHashObjectList GetSpecialAudtor(int auditID) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@auditID", auditID);
        IHashObjectList list = session.Select("select a.etypeid, b.fullName from auditingflowdetail a, employee b where a.auditingID = @auditID and a.auditingStep = 0 and a.etypeID = b.typeid");
        return list;
      }
    }

    //确认审核流程设置。
    [WebMethod]
    public IHashObject Save(HashObject obj) {
      // Save expects billID, auditID, auditType, branchid, specialOperator and steps, where steps
      // is an object array of dictionaries, each with auditorID, stepName and reasonData; a
      // missing key or a wrong type throws before anything is written.
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        int billID = Convert.ToInt32(obj["billID"]);
        int auditID = Convert.ToInt32(obj["auditID"]);
        int auditType = Convert.ToInt32(obj["auditType"]);
        string branchid = obj["branchid"].ToString();
        string specialOperator = obj["specialOperator"].ToString();
        object[] steps = (object[])obj["steps"];

        // CheckBranchID accepts only a branch that is not deleted and has SonNum 0; any other
        // branch stops the save with an exception.
        if (!CheckBranchID(branchid)) {
          throw new Exception("选择的机构目前存在,被删除或已经分类的情况！");
        }

        #region Check Who's eTypeID is invalid
        // Special auditor ids are checked only when the string is non-empty; each comma-separated
        // piece must match an etypeid in LoginUser.
        if (!string.IsNullOrEmpty(specialOperator)) {
          string[] specials = specialOperator.Split(',');
          for (int i = 0; i < specials.Length; i++) {
            bool retBL = true;
            retBL = CheckEtypeid(specials[i]);
            if (!retBL) {
              throw new Exception("特审人员不是操作员！");
            }
          }
        }
        // Every auditor id of every step must also be a login user; an empty auditorID splits into
        // one empty string, which is checked like any other id.
        for (int i = 0; i < steps.Length; i++) {
          IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
          string[] audlitors = stepTemp["auditorID"].ToString().Split(',');
          for (int j = 0; j < audlitors.Length; j++) {
            bool retBL = true;
            retBL = CheckEtypeid(audlitors[j]);
            if (!retBL) {
              throw new Exception("审核人员不是操作员！");
            }
          }
        }
        #endregion

        int AuditingID = 0;

        IHashObject ho = new HashObject();


        // auditID 0 creates a new flow. Otherwise, when CheckAuditEdit finds nothing but the
        // auditors changed, it has already rewritten the auditor rows in place and the reply omits
        // auditingid; every other change goes through SetEditAuditing.
        if (auditID == 0) {
          AuditingID = SetNowAuditing(obj);
        } else {
          if (CheckAuditEdit(obj)) {
            ho["datetime"] = System.DateTime.Now;
            return ho;
          }
          AuditingID = SetEditAuditing(obj);
        }
        // The reply carries the server time and the id of the flow now in use, which is a new id
        // whenever a header was inserted.
        ho["datetime"] = System.DateTime.Now;
        ho["auditingid"] = AuditingID;
        return ho;
      }
    }

    //设置新的审核流程
    private int SetNowAuditing(HashObject obj) {
      // Reads the same fields as Save; auditID is read but the new header is created by the
      // procedure regardless of it.
      int billID = Convert.ToInt32(obj["billID"]);
      int auditID = Convert.ToInt32(obj["auditID"]);
      int auditType = Convert.ToInt32(obj["auditType"]);
      string branchid = obj["branchid"].ToString();
      string specialOperator = obj["specialOperator"].ToString();
      object[] steps = (object[])obj["steps"];
      // The procedure inserts the header. The new id is then taken as the highest auditingid for
      // this bill type and branch whose Ifuse is not '0', so it depends on the new row holding the
      // largest id.
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@BillType", billID);
        session.AddParameter("@AuditingType", auditType);
        session.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
        session.AddParameter("@BranchID", branchid);
        session.ExecuteNonQueryProcedure("FN_AuditingFlowSet_Insert");

        session.AddParameter("@BillType", billID);
        session.AddParameter("@BranchID", branchid);
        IHashObjectList list = session.Select("select Max(auditingid) AS auditingid from AuditingFlowSet where BillType = @BillType AND BranchID=@BranchID AND Ifuse<>'0' ");
        int AuditingID = Convert.ToInt32(list[0]["auditingid"]);

        // Every special auditor becomes a detail row at step 0 described "特别审核"; an empty
        // specialOperator splits into one empty string, which inserts one step-0 row with an empty
        // ETypeID.
        string[] specials = specialOperator.Split(',');
        for (int i = 0; i < specials.Length; i++) {
          session.AddParameter("@auditID", AuditingID);
          session.AddParameter("@billType", billID);
          session.AddParameter("@description", "特别审核");
          session.AddParameter("@step", 0);
          session.AddParameter("@auditorID", specials[i]);
          session.AddParameter("@alarm", 0);
          session.AddParameter("@outKey", "o");
          session.ExecuteNonQuerySQL("Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
        }

        // Numbered levels are stored as step i+1 in submission order, with one detail row per
        // auditor, each carrying the step's stepName as its description.
        for (int i = 0; i < steps.Length; i++) {
          IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
          string[] audlitors = stepTemp["auditorID"].ToString().Split(',');
          for (int j = 0; j < audlitors.Length; j++) {
            session.AddParameter("@auditID", AuditingID);
            session.AddParameter("@billType", billID);
            session.AddParameter("@description", stepTemp["stepName"]);
            session.AddParameter("@step", i + 1);
            session.AddParameter("@auditorID", audlitors[j]);
            session.AddParameter("@alarm", 0);
            session.AddParameter("@outKey", "o");
            session.ExecuteNonQuerySQL("Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
          }
        }

        // The level count equals the number of submitted steps, and ifuse is set to 1 on the new
        // header.
        session.AddParameter("@auditID", AuditingID);
        session.AddParameter("@BranchID", branchid);
        session.AddParameter("@level", steps.Length);
        session.ExecuteNonQuerySQL("update auditingflowset set auditingLevel = @level, ifuse = 1 where auditingID = @auditID AND BranchID=@BranchID AND ifuse<>'0' ");

        // Each reasonData entry "n,value" sets flag n-1 in a 50-character string of zeros and
        // inserts a reason row unless value is "null". The entries ["2,null","7,3"] give
        // "0100001…" and one row for reason 7 with value 3. A number outside 1..50 or an entry
        // without a comma throws.
        for (int i = 0; i < steps.Length; i++) {
          IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
          object[] reasonValues = stepTemp["reasonData"] as object[];
          char[] sb = "00000000000000000000000000000000000000000000000000".ToCharArray();
          foreach (object reason in reasonValues) {
            if (reason != null) {
              string temp = reason.ToString();
              string[] res = temp.Split(',');
              int index = int.Parse(res[0]) - 1;
              sb[index] = '1';
              if (res[1] != "null") {
                session.AddParameter("@auditID", AuditingID);
                session.AddParameter("@auditStep", i + 1);
                session.AddParameter("@reasonNo", index + 1);
                session.AddParameter("@reasonValue", res[1]);
                session.ExecuteNonQuerySQL("insert into auditingreason (AuditingID, ReasonNo, ReasonValue, AuditingStep) values (@auditID, @reasonNo, @reasonValue, @auditStep)");
              }
            }
          }
          string total = new string(sb);
          // Only the first step's flag string is copied onto the header with the current time;
          // every step's string, the first included, goes into AuditingStepReason.
          if (i == 0) {
            session.AddParameter("@reason", total);
            session.AddParameter("@auditingID", AuditingID);
            session.AddParameter("@BranchID", branchid);
            session.AddParameter("@auditingDate", System.DateTime.Now);
            session.ExecuteNonQuerySQL("update AuditingFlowSet set auditingReason = @reason, auditingDate = @auditingDate where auditingID = @auditingID AND BranchID=@BranchID");
          }
          session.AddParameter("@auditID", AuditingID);
          session.AddParameter("@auditStep", i + 1);
          session.AddParameter("@auditingReason", total);
          session.AddParameter("@outkty", "o");
          session.ExecuteNonQuerySQL("insert into AuditingStepReason (AuditingID, AuditingStep, AuditingReason, OutKty) values (@auditID, @auditStep, @auditingReason, @outkty)");
        }
        return AuditingID;
      }
    }

    //设置原审核流程
    private int SetEditAuditing(HashObject obj) {
      // Replaces an existing flow: it retires the old header and its rows, then inserts a new
      // header and rows the same way SetNowAuditing does.
      int billID = Convert.ToInt32(obj["billID"]);
      int auditID = Convert.ToInt32(obj["auditID"]);
      int auditType = Convert.ToInt32(obj["auditType"]);
      string branchid = obj["branchid"].ToString();
      string specialOperator = obj["specialOperator"].ToString();
      object[] steps = (object[])obj["steps"];
      using (DbHelper session = AppUtils.CreateDbHelper()) {

        // For an in-use flow of bill type 7, 8, 211, 221 or 223, pending orders (IfAudit 0) of
        // that type in the flow's branch get IfAudit -2. Type 211 matches the branch on Branchid2,
        // the other types on Branchid.
        session.AddParameter("@AuditingID", auditID);
        System.Data.DataTable dt = session.ExecuteSQL("SELECT BillType,BranchID FROM AuditingFlowSet WHERE AuditingID=@AuditingID and IfUse='1' and BillType IN(7,8,211,221,223)");
        if (dt.Rows.Count > 0) {
          string billType = dt.Rows[0][0].ToString();
          string AuditingFlowSet_branchid = dt.Rows[0][1].ToString();

          if (billType == "7" || billType == "8" || billType == "221" || billType == "223") {
            session.AddParameter("@BillType1", billType);
            session.AddParameter("@AuditingFlowSet_branchid", AuditingFlowSet_branchid);
            session.ExecuteNonQuerySQL("Update DlyNdxOrder SET IfAudit=-2 WHERE VchType=@BillType1 and IFAudit=0 and Branchid=@AuditingFlowSet_branchid ");
          }
          if (billType == "211") {
            session.AddParameter("@BillType1", billType);
            session.AddParameter("@AuditingFlowSet_branchid", AuditingFlowSet_branchid);
            session.ExecuteNonQuerySQL("Update DlyNdxOrder SET IfAudit=-2 WHERE VchType=@BillType1 and IFAudit=0 and Branchid2=@AuditingFlowSet_branchid ");
          }
        }

        // Pending AuditingBill rows of the old flow are removed first, so the check below sees
        // only bills already acted on.
        session.AddParameter("@AuditingID", auditID);
        session.ExecuteNonQuerySQL("Delete FROM AuditingBill WHERE AuditingID=@AuditingID AND IfAudit=0");

        session.AddParameter("@AuditingID", auditID);
        System.Data.DataTable dt1 = session.ExecuteSQL("SELECT 1 FROM AuditingBill WHERE AuditingID=@AuditingID");
        // With no bill rows left the old header is deleted; otherwise it is kept but marked IfUse
        // '0', which also keeps it out of the new-id lookup below.
        if (dt1.Rows.Count == 0) {
          session.AddParameter("@AuditingID", auditID);
          session.ExecuteNonQuerySQL("Delete FROM AuditingFlowSet WHERE AuditingID=@AuditingID");
        } else {
          session.AddParameter("@AuditingID", auditID);
          session.ExecuteNonQuerySQL("Update  AuditingFlowSet SET IfUse='0' WHERE AuditingID=@AuditingID ");
        }

        // The old flow's auditor rows, step flag strings and reason values are all removed,
        // whether or not its header survives.
        session.AddParameter("@AuditingID", auditID);
        session.ExecuteNonQuerySQL("Delete FROM Auditingflowdetail WHERE AuditingID=@AuditingID");

        session.AddParameter("@AuditingID", auditID);
        session.ExecuteNonQuerySQL("Delete FROM AuditingStepReason WHERE AuditingID=@AuditingID");

        session.AddParameter("@AuditingID", auditID);
        session.ExecuteNonQuerySQL("Delete FROM AuditingReason WHERE AuditingID=@AuditingID");

        // From here the steps repeat SetNowAuditing: header insert, new-id lookup, auditor rows,
        // level update, then reason flags and values. The only difference is that the lookup
        // filters IfUse=1.
        session.AddParameter("@BillType", billID);
        session.AddParameter("@AuditingType", auditType);
        session.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
        session.AddParameter("@BranchID", branchid);
        session.ExecuteNonQueryProcedure("FN_AuditingFlowSet_Insert");

        session.AddParameter("@BillType", billID);
        session.AddParameter("@BranchID", branchid);
        IHashObjectList list = session.Select("select Max(auditingid) AS auditingid from AuditingFlowSet where BillType = @BillType AND BranchID=@BranchID AND IfUse=1");
        int AuditingID = Convert.ToInt32(list[0]["auditingid"]);

        string[] specials = specialOperator.Split(',');
        for (int i = 0; i < specials.Length; i++) {
          session.AddParameter("@auditID", AuditingID);
          session.AddParameter("@billType", billID);
          session.AddParameter("@description", "特别审核");
          session.AddParameter("@step", 0);
          session.AddParameter("@auditorID", specials[i]);
          session.AddParameter("@alarm", 0);
          session.AddParameter("@outKey", "o");
          session.ExecuteNonQuerySQL("Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
        }

        for (int i = 0; i < steps.Length; i++) {
          IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
          string[] audlitors = stepTemp["auditorID"].ToString().Split(',');
          for (int j = 0; j < audlitors.Length; j++) {
            session.AddParameter("@auditID", AuditingID);
            session.AddParameter("@billType", billID);
            session.AddParameter("@description", stepTemp["stepName"]);
            session.AddParameter("@step", i + 1);
            session.AddParameter("@auditorID", audlitors[j]);
            session.AddParameter("@alarm", 0);
            session.AddParameter("@outKey", "o");
            session.ExecuteNonQuerySQL("Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
          }
        }

        session.AddParameter("@auditID", AuditingID);
        session.AddParameter("@BranchID", branchid);
        session.AddParameter("@level", steps.Length);
        session.ExecuteNonQuerySQL("update auditingflowset set auditingLevel = @level, ifuse = 1 where auditingID = @auditID AND BranchID=@BranchID AND ifuse<>'0' ");

        for (int i = 0; i < steps.Length; i++) {
          IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
          object[] reasonValues = stepTemp["reasonData"] as object[];
          char[] sb = "00000000000000000000000000000000000000000000000000".ToCharArray();
          foreach (object reason in reasonValues) {
            if (reason != null) {
              string temp = reason.ToString();
              string[] res = temp.Split(',');
              int index = int.Parse(res[0]) - 1;
              sb[index] = '1';
              if (res[1] != "null") {
                session.AddParameter("@auditID", AuditingID);
                session.AddParameter("@auditStep", i + 1);
                session.AddParameter("@reasonNo", index + 1);
                session.AddParameter("@reasonValue", res[1]);
                session.ExecuteNonQuerySQL("insert into auditingreason (AuditingID, ReasonNo, ReasonValue, AuditingStep) values (@auditID, @reasonNo, @reasonValue, @auditStep)");
              }
            }
          }
          string total = new string(sb);
          if (i == 0) {
            session.AddParameter("@reason", total);
            session.AddParameter("@auditingID", AuditingID);
            session.AddParameter("@BranchID", branchid);
            session.AddParameter("@auditingDate", System.DateTime.Now);
            session.ExecuteNonQuerySQL("update AuditingFlowSet set auditingReason = @reason, auditingDate = @auditingDate where auditingID = @auditingID AND BranchID=@BranchID");
          }
          session.AddParameter("@auditID", AuditingID);
          session.AddParameter("@auditStep", i + 1);
          session.AddParameter("@auditingReason", total);
          session.AddParameter("@outkty", "o");
          session.ExecuteNonQuerySQL("insert into AuditingStepReason (AuditingID, AuditingStep, AuditingReason, OutKty) values (@auditID, @auditStep, @auditingReason, @outkty)");
        }
        return AuditingID;
      }
    }
    /// <summary>
    /// True when at least one LoginUser row has this etypeid; Save uses it to reject auditors who
    /// are not login users.
    /// </summary>
    private bool CheckEtypeid(string etypeid) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@etypeid", etypeid);
        IHashObject retHO = null;
        retHO = session.SelectFirstRow("SELECT * FROM LoginUser where etypeid=@etypeid");
        if (retHO == null) {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// True only for a branch row that is not deleted and has SonNum 0.
    /// </summary>
    private bool CheckBranchID(string branchid) {
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@branchid", branchid);
        IHashObject retHO = null;
        retHO = session.SelectFirstRow("SELECT * FROM Branch WHERE Deleted=0 AND SonNum=0 AND BranchID=@branchid");
        if (retHO == null) {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Compares the submitted flow with the stored in-use one on four values: audit type, level
    /// count, the joined per-step flag strings and the joined non-null reason values. When all four
    /// match, it rewrites only the auditor rows under the same id and returns true. Any difference
    /// returns false without writing anything.
    /// </summary>
    private bool CheckAuditEdit(HashObject obj) {
      int billID = Convert.ToInt32(obj["billID"]);
      int auditID = Convert.ToInt32(obj["auditID"]);
      int auditType = Convert.ToInt32(obj["auditType"]);
      string branchid = obj["branchid"].ToString();
      string specialOperator = obj["specialOperator"].ToString();
      object[] steps = (object[])obj["steps"];

      int ndx_AuditingType = 0;
      int ndx_AuditingLevel = 0;
      string ndx_AuditingReason = string.Empty;
      string ndx_AuditingValue = string.Empty;

      ndx_AuditingType = auditType;
      ndx_AuditingLevel = steps.Length;

      System.Text.StringBuilder tempSB = new System.Text.StringBuilder();
      System.Text.StringBuilder tempSF = new System.Text.StringBuilder();

      // Steps lacking an auditingReason key, such as the placeholder row, add nothing to either
      // string. For entries whose value is "null" only the flag string counts.
      for (int i = 0; i < steps.Length; i++) {
        IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
        if (!stepTemp.ContainsKey("auditingReason")) {
          continue;
        }
        tempSB.Append(stepTemp["auditingReason"]);
        object[] reasonValues = stepTemp["reasonData"] as object[];
        foreach (object reason in reasonValues) {
          if (reason != null) {
            string temp = reason.ToString();
            string[] res = temp.Split(',');
            tempSF.Append(res[1].ToString() == "null" ? "" : res[1].ToString());
          }
        }
      }

      ndx_AuditingReason = tempSB.ToString();
      ndx_AuditingValue = tempSF.ToString();


      int old_AuditingType = 0;
      int old_AuditingLevel = 0;
      string old_AuditingReason = string.Empty;
      string old_AuditingValue = string.Empty;
      using (DbHelper session = AppUtils.CreateDbHelper()) {
        session.AddParameter("@auditID", auditID);
        IHashObject ho_Old = session.SelectFirstRow("select * from AuditingFlowSet where auditingID = @auditID  and IfUse<>'0' ");
        // With no in-use header the stored type and level stay 0, so any submitted flow with at
        // least one step compares as changed.
        if (ho_Old != null) {
          old_AuditingType = Convert.ToInt32(ho_Old["auditingtype"]);
          old_AuditingLevel = Convert.ToInt32(ho_Old["auditinglevel"]);
        }

        session.AddParameter("@auditID", auditID);
        IHashObjectList list = session.Select("select * from auditingStepReason where auditingID = @auditID");
        if (list != null && list.Count > 0) {
          System.Text.StringBuilder tempdt = new System.Text.StringBuilder();
          // Stored flag strings are joined in the order the query returns them, to match the
          // submitted per-step concatenation.
          for (int cou = 0; cou < list.Count; cou++) tempdt.Append(list[cou]["auditingreason"]);
          old_AuditingReason = tempdt.ToString();
        }
        session.AddParameter("@auditID", auditID);
        list = session.Select("select * from auditingReason where auditingID = @auditID order by auditingStep");
        if (list != null && list.Count > 0) {
          System.Text.StringBuilder tempdt = new System.Text.StringBuilder();
          // Stored reason values are ordered by step before joining, in line with how the
          // submitted values are gathered step by step.
          for (int cou = 0; cou < list.Count; cou++) tempdt.Append(list[cou]["reasonvalue"]);
          old_AuditingValue = tempdt.ToString();
        }
        bool retBL = true;
        if (ndx_AuditingType != old_AuditingType) {
          retBL = false;
        }
        if (ndx_AuditingLevel != old_AuditingLevel) {
          retBL = false;
        }
        if (ndx_AuditingReason != old_AuditingReason) {
          retBL = false;
        }
        if (ndx_AuditingValue != old_AuditingValue) {
          retBL = false;
        }
        if (!retBL) {
          return false;
        }
        // The flow is unchanged apart from its auditors, so only AuditingFlowDetail is replaced;
        // the header, step flags and reason values keep the same id. An id kept this way does not
        // appear in Save's reply.
        session.AddParameter("@AuditingID", auditID);
        session.ExecuteNonQuerySQL("Delete FROM Auditingflowdetail WHERE AuditingID=@AuditingID");

        // Special auditors are written again as step-0 rows; as in SetNowAuditing, an empty string
        // yields one row with an empty id.
        string[] specials = specialOperator.Split(',');
        for (int i = 0; i < specials.Length; i++) {
          session.AddParameter("@auditID", auditID);
          session.AddParameter("@billType", billID);
          session.AddParameter("@description", "特别审核");
          session.AddParameter("@step", 0);
          session.AddParameter("@auditorID", specials[i]);
          session.AddParameter("@alarm", 0);
          session.AddParameter("@outKey", "o");
          session.ExecuteNonQuerySQL("Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
        }

        // Each submitted step's auditors are inserted again as step i+1 under the existing
        // auditID, with the step's stepName as the description.
        for (int i = 0; i < steps.Length; i++) {
          IDictionary<string, object> stepTemp = steps[i] as IDictionary<string, object>;
          string[] audlitors = stepTemp["auditorID"].ToString().Split(',');
          for (int j = 0; j < audlitors.Length; j++) {
            session.AddParameter("@auditID", auditID);
            session.AddParameter("@billType", billID);
            session.AddParameter("@description", stepTemp["stepName"]);
            session.AddParameter("@step", i + 1);
            session.AddParameter("@auditorID", audlitors[j]);
            session.AddParameter("@alarm", 0);
            session.AddParameter("@outKey", "o");
            session.ExecuteNonQuerySQL("Insert Into AuditingFlowDetail (AuditingID, BillType, AuditingDescription, AuditingStep, ETypeID, AuditingAlerm, OutKty) Values(@auditID, @billType, @description, @step, @auditorID, @alarm, @outKey)");
          }
        }

        return true;
      }
    }
  }
}
