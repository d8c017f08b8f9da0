/*
 * Serves a page that lists accounting voucher lines from the Web_InterFaceAccountQuery stored
 * procedure and exports them to external voucher formats. A static constructor builds the bill
 * type list and voucher-word tables once per application domain, based on product settings.
 * Initialize then puts default dates, that list and a paging data source into Context. The data
 * source builds the procedure call from LicenceQueryParams, runs it and adds display columns to
 * each row. Output builds a similar call from client data, loads the raw rows through
 * LicenceQueryHelper and hands them to a LicenceExport configured by softType.
 */
namespace CarpaServer.Account
{
  using System;
  using System.Data;
  using System.Data.SqlClient;
  using Galbenia.XiWa;
  using Galbenia.XiWa.Script;
  using Galbenia.Web.Script;
  using Galbenia.Web.Ajax;
  using CarpaServer.Vch;

  /// <summary>
  /// 凭证开票数据查询
  /// </summary>
  [NeedLogin]
  public class LicenceQueryService : PageService
  {
    /// <summary>
    /// 查询参数
    /// </summary>
    [Serializable]
    public class LicenceQueryParams
    {
      /// <summary>
      /// DoQuery parses both dates with Convert.ToDateTime, so they must be parseable in the
      /// current culture; an empty or malformed string throws FormatException there.
      /// </summary>
      public string startDate = string.Empty;
      public string endDate = string.Empty;
      public string softType = string.Empty;
      public string employee = string.Empty;
      public string btype = string.Empty;
      public string stock = string.Empty;
      public string billType = string.Empty;
      public string summary = string.Empty;
      public string comment = string.Empty;
      /// <summary>
      /// Only 20 and 30 make DoQuery take the prefix from each row's voucherchar column; any other
      /// value, including the 10 set by Initialize, uses the fixed "记" prefix.
      /// </summary>
      public int billwordType; //凭证字类型
      /// <summary>
      /// The field initializer reads UserInfo.StypeID when the instance is constructed, so each new
      /// instance captures the current user's value.
      /// </summary>
      public string stypeid = UserInfo.StypeID;    //单据网点
    }

    /// <summary>
    /// 凭证数据源
    /// </summary>
    [Serializable]
    public class LicenceQueryDataSource : XWDbPagerDataSource<LicenceQueryParams>
    {
      public LicenceQueryDataSource(string connStr, LicenceQueryParams objParam) : base(connStr)
      {
        // queryParams comes from the generic base class; DoQuery reads it on every query.
        queryParams = objParam;
      }

      protected override DataTable DoQuery(DbHelper dbHelper)
      {
        // The sixteen positional arguments must match the procedure's parameter order; Output uses
        // the same layout with different trailing values, so change both together. Dates are
        // reformatted with ToShortDateString, which uses the current culture's short format.
        string commStr = string.Format("exec Web_InterFaceAccountQuery '{0}', '{1}',  '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}' , '{12}', '{13}', '{14}','{15}'",
                                        SqlQuote(UserInfo.UserID), SqlQuote(queryParams.softType),
                                        Convert.ToDateTime(queryParams.startDate).ToShortDateString(),
                                        Convert.ToDateTime(queryParams.endDate).ToShortDateString(),
                                        SqlQuote(queryParams.employee), SqlQuote(queryParams.btype), SqlQuote(queryParams.stock),
                                        SqlQuote(queryParams.billType), SqlQuote(queryParams.summary), SqlQuote(queryParams.comment),
                                        string.Empty, 10, 0, 0, 1, SqlQuote(queryParams.stypeid));
        DataTable table = dbHelper.ExecuteSQL(commStr);
        // These computed columns are filled row by row below, so the grid can bind to them instead
        // of the raw total_j, total_d and pzh columns.
        table.Columns.Add("billTypeString", typeof(string));
        table.Columns.Add("licenceNum", typeof(string));
        table.Columns.Add("d_total", typeof(decimal));
        table.Columns.Add("j_total", typeof(decimal));
        table.Columns.Add("licenceChar");
        // Raising the limit leaves room for the voucher suffix appended to comment below, because
        // a DataTable rejects strings longer than MaxLength on assignment.
        table.Columns["comment"].MaxLength = 300;
        if (table != null)
        {
          // Computed once because billwordType is the same for every row of this query.
          bool useVoucherChar = queryParams.billwordType == 20 || queryParams.billwordType == 30;
          foreach (DataRow row in table.Rows)
          {
            row["billTypeString"] = AppUtils.CheckBillInfo(Convert.ToInt32(row["billtype"]), 2, 0);
            // Overwrites btypefullname with itself followed by btypefullname1, so the procedure
            // result must contain both columns.
            row["btypefullname"] = row["btypefullname"].ToString() + row["btypefullname1"].ToString();

            //凭证号
            string prefix = useVoucherChar ? row["voucherchar"].ToString() : "记 ";
            // Example: with billwordType 20, voucherchar "收" and pzh "12", this gives "收12"; with
            // billwordType 10 it gives "记 12", with a space after the character.
            row["licenceNum"] = prefix + row["pzh"].ToString();

            //借方、贷方金额为0时不显示
            if (Convert.ToDouble(row["total_j"]) == 0)
              row["j_total"] = DBNull.Value;
            else
              row["j_total"] = Convert.ToDecimal(row["total_j"]);

            // A zero amount becomes DBNull so the cell shows blank instead of 0; the comparison is
            // made on the value converted to double.
            if (Convert.ToDouble(row["total_d"]) == 0)
              row["d_total"] = DBNull.Value;
            else
              row["d_total"] = Convert.ToDecimal(row["total_d"]);

            // Set to "记" for every row whatever billwordType is, unlike licenceNum above.
            row["licenceChar"] = "记";

            //摘要后附凭证字号
            string comment = row["comment"].ToString();
            // The space sits before the character here, unlike the prefix above: comment "货款" with
            // pzh "12" becomes "货款 记12", or "货款收12" when voucherchar "收" is used.
            comment += useVoucherChar ? row["voucherchar"].ToString() : " 记";
            row["comment"] = comment + row["pzh"].ToString();
          }
        }
        return table;
      }
    }

    /// <summary>
    /// 凭证数据查询帮助类
    /// </summary>
    public class LicenceQueryHelper
    {
      /// <summary>
      /// Borrowed from the caller, who creates it in a using block and disposes it, so a helper is
      /// only usable inside that block.
      /// </summary>
      private DbHelper dbHelper;

      public LicenceQueryHelper(DbHelper dbHelper)
      {
        this.dbHelper = dbHelper;
      }

      public DataTable Query(string commStr)
      {
        // Runs the command text as given, with no quoting.
        return dbHelper.ExecuteSQL(commStr);
      }

      /// <summary>
      /// 获取本期开始日期
      /// </summary>
      public string GetCurrentSpan()
      {
        // Reads the start date of the period row marked '本期'; an empty string is returned when no
        // such row exists.
        IHashObject row = dbHelper.SelectFirstRow("SELECT StartDate FROM MonthProc WHERE MonthNo = '本期'");
        if (row != null)
          return row["startdate"].ToString();
        return string.Empty;
      }
    }

    /// <summary>
    /// Static and shared by every request; it is filled only by the static constructor and read by
    /// Initialize and GetBillName.
    /// </summary>
    public static IHashObjectList billTypeList = new HashObjectList();
    private static IHashObject billWordType20;    //账务类型 收、付、转
    private static IHashObject billWordType30;    //账务类型 银收、银付、现收、现付、转
    private static IHashObject billWordType100;    //账务类型 转

    /// <summary>
    /// Runs once per application domain, so changes to AppUtils.productName, AppUtils.QPVer or
    /// SysData.Costing after that are not reflected in the lists.
    /// </summary>
    static LicenceQueryService()
    {
      string[] billTypes = null;
      string[] billTypeNames = null;
      // Four code and name sets are chosen from productName and, for "QP", from QPVer.
      if (AppUtils.productName != "QP")
      {
        if (AppUtils.productName == "V3")
        {
          billTypes = new string[] {"-1","305","11","45","160","4","189","34","6","161","66","190","21","57","14","9",
                                    "139","126","16","201","202","148","150","149","151","116","115","128","129",
                                    "36","158","93","77","159","140","141","142","144","145","146","84","85","78",
                                    "5","10","181","183","167","168","170","172"
                                   };
          //单据类型名称
          billTypeNames = new string[] {"所有单据","零售单","销售出库单","销售退货单","销售换货单","收款单","预收款单","采购入库单","采购退货单","采购换货单","付款单",
                                      "预付款单","变价调拨单","成本调价单","报溢单","报损单","赠送单","获赠单","生产拆装单","其他入库单","其他出库单",
                                      "返利执行单","价保执行单","获得价保","获利执行单","应收款增加","应收款减少","应付款增加",
                                      "应付款减少","费用单","现金费用单","其他收入单","转款单","业务凭证","委托代销发货","委托代销结算","委托代销退货",
                                      "受托代销收货","受托代销结算","受托代销退货","固定资产购买","固定资产变卖","固定资产折旧","待摊费用发生",
                                      "待摊费用摊销","会员储值充值单","积分兑换单","维修取件单","整机更换单","送修返回单","上门维修单"
                                    };
        }
        else
        {
          // Same as the "V3" set except that codes "187" and "188" are inserted with their two
          // names at the matching positions.
          billTypes = new string[] {"-1","305","11","45","160","4","189","34","6","161","66","190","21","57","14","9",
                                    "139","126","187","188","16","201","202","148","150","149","151","116","115","128","129",
                                    "36","158","93","77","159","140","141","142","144","145","146","84","85","78",
                                    "5","10","181","183","167","168","170","172"
                                   };
          //单据类型名称
          billTypeNames = new string[] {"所有单据","零售单","销售出库单","销售退货单","销售换货单","收款单","预收款单","采购入库单","采购退货单","采购换货单","付款单",
                                      "预付款单","变价调拨单","成本调价单","报溢单","报损单","赠送单","获赠单","分支机构调拨出库单",
                                      "分支机构调拨入库单","生产拆装单","其他入库单","其他出库单",
                                      "返利执行单","价保执行单","获得价保","获利执行单","应收款增加","应收款减少","应付款增加",
                                      "应付款减少","费用单","现金费用单","其他收入单","转款单","业务凭证","委托代销发货","委托代销结算","委托代销退货",
                                      "受托代销收货","受托代销结算","受托代销退货","固定资产购买","固定资产变卖","固定资产折旧","待摊费用发生",
                                      "待摊费用摊销","会员储值充值单","积分兑换单","维修取件单","整机更换单","送修返回单","上门维修单"
                                    };
        }
      }
      else
      {
        if (AppUtils.QPVer == "2")
        {
          billTypes = new string[] {"-1","305","11","45","160","4","189","34","6","161","66","190","21","57","14","9",
                                    "139","126","16","201","202","148","150","116","115","128","129",
                                    "36","158","93","77","159","140","141","142","144","145","146","84","85","78",
                                    "5","10","178","179","181","182","183","186"
                                   };
          //单据类型名称
          billTypeNames = new string[] {"所有单据","零售单","销售出库单","销售退货单","销售换货单","收款单","预收款单","采购入库单","采购退货单","采购换货单","付款单",
                                      "预付款单","变价调拨单","成本调价单","报溢单","报损单","赠送单","获赠单","生产拆装单","其他入库单","其他出库单",
                                      "返利执行单","获利执行单","应收款增加","应收款减少","应付款增加",
                                      "应付款减少","费用单","现金费用单","其他收入单","转款单","会计凭证","委托代销发货","委托代销结算","委托代销退货",
                                      "受托代销收货","受托代销结算","受托代销退货","固定资产购买","固定资产变卖","固定资产折旧","待摊费用发生",
                                      "待摊费用摊销","快修单","洗车结算单","会员储值充值单","洗车次数充值单","积分兑换单","保险理赔单"
                                    };
        }
        else
        {
          // Extends the QPVer "2" set with five more codes at the end, each paired with a trailing
          // name.
          billTypes = new string[] {"-1","305","11","45","160","4","189","34","6","161","66","190","21","57","14","9",
                                    "139","126","16","201","202","148","150","116","115","128","129",
                                    "36","158","93","77","159","140","141","142","144","145","146","84","85","78",
                                    "5","10","178","179","181","182","183","186","191","197","200","196","195"
                                   };
          //单据类型名称
          billTypeNames = new string[] {"所有单据","零售单","销售出库单","销售退货单","销售换货单","收款单","预收款单","采购入库单","采购退货单","采购换货单","付款单",
                                      "预付款单","变价调拨单","成本调价单","报溢单","报损单","赠送单","获赠单","生产拆装单","其他入库单","其他出库单",
                                      "返利执行单","获利执行单","应收款增加","应收款减少","应付款增加",
                                      "应付款减少","费用单","现金费用单","其他收入单","转款单","会计凭证","委托代销发货","委托代销结算","委托代销退货",
                                      "受托代销收货","受托代销结算","受托代销退货","固定资产购买","固定资产变卖","固定资产折旧","待摊费用发生",
                                      "待摊费用摊销","快修单","洗车结算单","会员储值充值单","洗车次数充值单","积分兑换单","保险理赔单",
                                      "领料出库单","领料退回单","三包索赔单","救援单","维修结算单"
                                    };
        }
      }
      // The loop indexes billTypeNames by the position in billTypes, so the two arrays must stay
      // the same length and in the same order; a code added without its name shifts every later
      // label or throws IndexOutOfRangeException.
      for (int i = 0; i < billTypes.Length; i++)
      {
        IHashObject hash = new HashObject();
        hash["value"] = billTypes[i];
        hash["text"] = billTypeNames[i];
        billTypeList.Add(hash);
      }
      // Code "205" is appended only when Costing is 0 at static construction time.
      if (SysData.Costing == 0)
      {
        HashObject itemHash = new HashObject();
        itemHash["value"] = "205";
        itemHash["text"] = "采购费用分摊单";
        billTypeList.Add(itemHash);
      }

      //账务类型
      billWordType20 = new HashObject();
      // Keys equal their display values, so the hash serves both as the option value and the
      // label.
      billWordType20["收"] = "收";
      billWordType20["付"] = "付";
      billWordType20["转"] = "转";

      billWordType30 = new HashObject();
      billWordType30["银收"] = "银收";
      billWordType30["银付"] = "银付";
      billWordType30["现收"] = "现收";
      billWordType30["现付"] = "现付";
      billWordType30["转"] = "转";

      billWordType100 = new HashObject();
      billWordType100["转"] = "转";
    }

    public override void Initialize()
    {
      base.Initialize();
      // The page size comes from the user's configured row count.
      Context["pageSize"] = UserInfo.UserDeRowCount;
      Context["billTypeList"] = billTypeList;
      LicenceQueryHelper helper;
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        helper = new LicenceQueryHelper(dbHelper);
        // The default range runs from the first day of the month to the current date.
        Context["startDate"] = SysData.MothFirstDay;
        Context["endDate"] = AppUtils.GetCruDate();
      }
      LicenceQueryParams p = new LicenceQueryParams();
      p.startDate = Context["startDate"].ToString();
      p.endDate = Context["endDate"].ToString();
      // These defaults match the first softType branch in Output and the fixed "记" prefix, so only
      // billWordType100 (just "转") is offered as the voucher-word list.
      p.softType = "GJP_BiaoJunBan";
      p.billType = "";
      p.billwordType = 10;
      p.stypeid = UserInfo.StypeID;
      Context["billWordTypeList"] = billWordType100;
      // The data source keeps the parameter object and runs DoQuery against the user's connection
      // string.
      Context["dataSource"] = new LicenceQueryDataSource(UserInfo.ConnectionString, p);
    }

    /// <summary>
    /// 查询往来单位或仓库
    /// </summary>
    [WebMethod]
    public IHashObject Search(string dbname, string usercodeOrfullname)
    {
      string btypeid = "";
      // Maps the requested base-info kind to the type id passed to BillUtils.QueryBaseInfo:
      // "btype" becomes "7" and "stock" becomes "4".
      switch (dbname)
      {
        case "btype":
          btypeid = "7";
          break;
        case "stock":
          btypeid = "4";
          break;
        default:
          // Any other dbname goes to AppUtils.CheckError with this message.
          AppUtils.CheckError(true, "无此基本信息类型！", "");
          break;
      }
      IHashObject hash = BillUtils.QueryBaseInfo(btypeid, usercodeOrfullname);
      return hash;
    }

    /// <summary>
    /// 根据单据类型获取名称
    /// </summary>
    /// <param name="billType">单据类型</param>
    /// <returns>单据名称</returns>
    public static string GetBillName(string billType)
    {
      // Linear scan that returns the first entry whose value equals billType exactly, or an empty
      // string when none does; "205" is found only if it was appended at static construction.
      for (int i = 0; i < billTypeList.Count; i++)
      {
        if (Convert.ToString(billTypeList[i]["value"]) == billType)
          return Convert.ToString(billTypeList[i]["text"]);
      }
      return string.Empty;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private static string SqlQuote(object value)
    {
      // Doubles each single quote so the value stays inside its quoted SQL literal; for example
      // O'Brien becomes O''Brien. Null gives an empty string.
      return value == null ? string.Empty : value.ToString().Replace("'", "''");
    }

    /// <summary>
    /// 导出功能
    /// </summary>
    [WebMethod]
    public int Output(HashObject data)
    {
      // Unlike DoQuery, the dates go through SqlQuote as the client sent them, without reparsing.
      // stypeid falls back to the user's own value when the client omits it.
      string commStr = string.Format("exec Web_InterFaceAccountQuery '{0}', '{1}',  '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}' , '{12}', '{13}', '{14}','{15}'",
                                      SqlQuote(UserInfo.UserID), SqlQuote(data["softType"]), SqlQuote(data["startDate"]), SqlQuote(data["endDate"]),
                                      SqlQuote(data["employee"]), SqlQuote(data["btype"]), SqlQuote(data["stock"]), SqlQuote(data["billType"]), SqlQuote(data["summary"]),
                                      SqlQuote(data["comment"]), string.Empty, 10, 1, SqlQuote(data["operation"]), SqlQuote(data["outputConfig"]), SqlQuote(data.GetValue<string>("stypeid", UserInfo.StypeID)));  //用于输出数据记录0的导出操作参数为1,
      string softType = data["softType"].ToString();
      LicenceExport export = new LicenceExport();
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        LicenceQueryHelper helper = new LicenceQueryHelper(dbHelper);
        // The rows are loaded raw and the helper's connection is closed before export, so none of
        // DoQuery's per-row changes, such as the voucher suffix on comment, apply here.
        export.ExportDataList = helper.Query(commStr);
      }

      // softType selects the interface type, file type, template and field mapping; any value not
      // matched below falls into the last branch.
      if (softType == "GJP_BiaoJunBan") //管家婆凭证标准版
      {
        export.InterfaceType = "0";    //管家婆
        export.OutputFileType = "1";    //文本文件(TXT)格式
        export.TemplateFileName = "gjp.txt";
        export.Memo = "管家婆凭证数据V3.5及其以下版本";
        // The two comma lists pair up by position (21 entries each here): the first names the
        // source columns and the second names the target fields of the template.
        export.SetFields("BillDate,voucherChar,PZH,##0,Comment,SubjectCode,Total_j,Total_D,##0,##0,##0,CheckName,,,,,EtypeFullName ,BtypeFullName1 ,BtypeFullName,,",
                       "BillDate,voucherChar,PZH,voucherChar,Comment,SubjectCode,Total_j,Total_D,Total_JW,Qty_D,Qty_J,CheckName,Other1,other2,other3,PM,EFullName,GFullName,BFullName,other,other4");
      }
      else if (softType == "GJP_BiaoJunBan1")    //管家婆凭证标准版1
      {
        export.InterfaceType = "0";    //管家婆
        export.OutputFileType = "1";    //文本文件(TXT)格式
        export.TemplateFileName = "gjp.txt";
        export.Memo = "管家婆凭证数据V4.0及其以上版本";
        export.SetFields("BillDate,voucherChar,PZH,##0,Comment,SubjectCode,Total_j,Total_D,##0,##0,##0,##0,CheckName,,,,,EtypeFullName ,BtypeFullName1 ,BtypeFullName,,",
                       "BillDate,voucherChar,PZH,voucherChar,Comment,SubjectCode,Total_j,Total_D,Total_JW,Total_DW,Qty_D,Qty_J,CheckName,AOther1,Aother2,Aother3,PM,EFullName,GFullName,BFullName,XMBH,JSFS");
      }
      else if (softType == "JD_K3") //金蝶K3
      {
        export.InterfaceType = "1";    //金蝶
        export.OutputFileType = "0";    //DBF
        export.TemplateFileName = "jd_K3.dbf";
        export.Memo = "金蝶K3凭证数据";
        export.SetFields("BillDate,BillDate,##12,voucherChar,PZH,FENTRYID,Comment ,subjectCode ,AtypeFullName ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,## ,##RMB ,##0,JD ,##0,##0,##0,Total_J,Total_D,## ,## ,CheckName ,## ,## ,## ,## ,##0,##.F.,## ,##.F.,##0",
                         "FDATE,FTRANSDATE,FPERIOD,FGROUP,FNUM,FENTRYID,FEXP,FACCTID,FCLSNAME1,FOBJID1,FOBJNAME1,FCLSNAME2,FOBJID2,FOBJNAME2,FCLSNAME3,FOBJID3,FOBJNAME3,FCLSNAME4,FOBJID4,FOBJNAME4,FCLSNAME5,FOBJID5,FOBJNAME5,FCLSNAME6,FOBJID6,FOBJNAME6,FCLSNAME7,FOBJID7,FOBJNAME7,FCLSNAME8,FOBJID8,FOBJNAME8,FTRANSID,FCYID,FEXCHRATE,FDC,FFCYAMT,FQTY,FPRICE,FDEBIT,FCREDIT,FSETTLCODE,FSETTLENO,FPREPARE,FPAY,FCASH,FPOSTER,FCHECKER,FATTCHMENT,FPOSTED,FMODULE,FDELETED,FSERIALNO");
      }
      else if (softType == "JD_BiaoJunBanV7.0") //金蝶标准版V7.0
      {
        export.InterfaceType = "1";    //金蝶
        export.OutputFileType = "0";    //DBF
        export.TemplateFileName = "jd_V70.dbf";
        export.Memo = "金蝶标准版V7.0数据";
        export.SetFields("BillDate,##12,voucherChar,PZH,FENTRYID,Comment , SubjectCode,## ,## ,## ,## ,## ,BtypeFullName ,## ,## ,## ,## ,## ,EtypeFullName ,## ,##RMB ,##0 ,## ,##0 ,##0 ,##0 ,Total_J ,Total_D ,## ,## ,CheckName ,## ,## ,##,## ,##0,##.F.,##,##.F.,##0",
                         "FDATE,FPERIOD,FGROUP,FNUM,FENTRYID,FEXP,FACCTID,FCLSNAME1,FOBJID1,FOBJNAME1,FCLSNAME2,FOBJID2,FOBJNAME2,FCLSNAME3,FObjID3,FOBJNAME3,FCLSNAME4,FOBJID4,FOBJNAME4,FTRANSID,FCYID,FEXCHRATE,FDC,FFCYAMT,FQTY,FPRICE,FDEBIT,FCREDIT,FSETTLCODE,FSETTLENO,FPREPARE,FPAY,FCASH,FPOSTER,FCHECKER,FATTCHMENT,FPOSTED,FMODULE,FDELETED,FSERIALNO");
      }
      else//用友凭证
      {
        export.InterfaceType = "2";    //用友
        export.OutputFileType = "1";    //文本文件(TXT)格式
        export.TemplateFileName = "yy.txt";
        export.Memo = "用友凭证数据";
        export.SetFields("BillDate,voucherChar,PZH,##0,Comment,SubjectCode,Total_j,Total_D,##0,##0,##0, , , , , , ,##0,##0",
                       "BillDate,voucherChar,PZH,voucherChar,Comment,SubjectCode,Total_j,Total_D,Other2,Other3,Other4,Other5,Other6,Other7,Other8,Other9,Other10,Other11,Other12");
      }
      // Returns 0 when Export finishes and 1 for any exception, which is discarded, so callers
      // only see success or failure.
      try
      {
        export.Export();
        return 0;
      }
      catch
      {
        return 1;
      }
    }
  }
}
