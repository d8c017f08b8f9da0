/*
 * Handles a data-import HTTP request. The request must carry a fixed validation string. GetConfig
 * then stores a connection string, looked up in the runtime cache, in connectData, which every
 * later database call uses, so it must run before any of them. The "inidata" action returns the
 * sysdata table as JSON. The "execsql" action runs the import named by "procname", routing it
 * through three name lists: listed init procedures go to importer classes, voucher-template and
 * Atype names send the whole sheet as one DataTable to a stored procedure, and bill names go to
 * per-bill BillSave routines fed by ReadConfigInfo. Any other name is called as a stored procedure
 * once per sheet row. Request fields are re-read and re-deserialized on every property access, and
 * each import path ends by writing a JSON list of ResultData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Web.Script;
using CarpaServer.ImportService;
using Galbenia.Web.Ajax;
using System.Data;
using CarpaServer.ImportService.BillBll;
using CarpaServer.ImportService.BillModel;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Utils;
using System.Reflection;
using CarpaServer.Common;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// DataImport模块最终处理Handler
    /// </summary>
    public class ImportData : System.Web.IHttpHandler
    {
        // 验证串
        private const string SERVICE_VALID_STR = "ComDataImportValidString";

        /// <summary>
        /// Set first in ProcessRequest; every private property reads request fields through it, so
        /// nothing may touch those properties before it is assigned.
        /// </summary>
        private System.Web.HttpContext Context;
        /// <summary>
        /// Stays null when the "config" field does not deserialize to a HashObject; otherwise
        /// GetConfig fills it and every DbHelper in this class is created from it.
        /// </summary>
        private ConnectData connectData = null;

        public void ProcessRequest(System.Web.HttpContext context)
        {
            context.Response.ContentType = "text/html";
            this.Context = context;

            // 权限验证
            if (_IsValidStr())
            {
                GetConfig();

                // The action match is exact and case-sensitive; a missing or unknown value, like a
                // failed validation, ends the request with an empty body.
                switch (UserAction)
                {
                    case "inidata":
                        IniData();
                        break;
                    case "execsql":
                        ExecProc();
                        break;
                }
            }
        }

        // 加载初始化数据
        private void IniData()
        {
            // The result of GetData is serialized as it stands, so the client receives every
            // sysdata row and column.
            string jsonstr = JavaScriptSerializer.CreateInstance().Serialize(this.GetData());
            Context.Response.Write(jsonstr);
        }

        #region DB处理方法

        private IHashObjectList GetData()
        {
            // The helper is disposed when the method returns, after Select has produced the list
            // that is handed back.
            using (DbHelper helper = ImportUtils.CreateDbHelper(connectData))
                return helper.Select(@"select * from sysdata");
        }

        /// <summary>
        /// 读取相关配置信息
        /// </summary>
        /// <returns></returns>
        private ConfigInfo ReadConfigInfo()
        {
            // Collects settings from two tables into one key/value hash: sysdata rows whose
            // SubValue is '0' or '1', and Userconfig rows whose value is '0' to '4'. The hash is
            // then copied onto a ConfigInfo by property name.
            IHashObject hashObject = new HashObject();
            using (DbHelper helper = ImportUtils.CreateDbHelper(connectData))
            {
                StringBuilder sb = new StringBuilder(200);
                sb.Append("SELECT SubName AS k, SubValue AS v ");
                sb.Append("FROM sysdata ");
                sb.Append("WHERE SubValue = '0' OR SubValue = '1' ");
                sb.Append("UNION ALL ");
                sb.Append("SELECT ConfigName AS k, value AS v ");
                sb.Append("FROM Userconfig ");
                sb.Append("WHERE value in ('0', '1', '2', '3', '4') ");

                try
                {
                    IHashObjectList hashObjectList = helper.Select(sb.ToString());
                    // 组织返回hashObject，配置值
                    foreach (IHashObject item in hashObjectList)
                    {
                        // Keys are lowercased before the duplicate check, so two rows whose names
                        // differ only in case count as one key, and the first row read for that
                        // key is kept.
                        string key = item.GetValue<string>("k", string.Empty).ToLower();
                        if (!hashObject.ContainsKey(key))
                        {
                            string value = item.GetValue<string>("v", string.Empty) ?? string.Empty;
                            // '0' and '1' become booleans, except for "gridtype", which keeps an
                            // int. Any other value becomes an int. For example, a row
                            // ("GridType","1") yields gridtype = 1, a row ("Flag","0") yields flag
                            // = false, and a Userconfig value '3' yields 3.
                            if (value == "0" || value == "1")
                            {
                                if (key == "gridtype")
                                    hashObject.Add(key, Convert.ToInt32(value));
                                else
                                    hashObject.Add(key, value == "0" ? false : true);
                            }
                            else
                            {
                                hashObject.Add(key, Convert.ToInt32(value));
                            }

                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any failure while querying or converting ends the method with null instead
                    // of a partly filled ConfigInfo.
                    return null;
                }
            }

            if (hashObject == null) return null;

            Type configInfoType = typeof(ConfigInfo);
            ConfigInfo configInfo = new ConfigInfo();
            // Each public property of ConfigInfo is set only when the hash holds a key equal to
            // its name under the hash's own key comparison. The keys were lowercased above, so
            // matching depends on that comparison.
            PropertyInfo[] propertyInfo = configInfoType.GetProperties();
            foreach (PropertyInfo item in propertyInfo)
            {
                try
                {
                    // SetValue throws when the stored type does not fit the property, for example
                    // a bool placed into an int property; the catch below passes that exception on
                    // to the caller.
                    if (item != null && hashObject.ContainsKey(item.Name))
                        item.SetValue(configInfo, hashObject[item.Name], null);
                }
                catch (Exception exp)
                {
                    // The exception reaches the try in ExecProc's bill branch, which reports its
                    // message as the single result row.
                    throw exp;
                }
            }
            return configInfo;
        }

        #endregion DB处理方法

        /// <summary>
        /// 列入清单的处理存储过程
        /// </summary>
        /// <returns></returns>
        private List<string> getInitProcList()
        {
            // Names here send ExecProc into its first branch, where each one needs a matching case
            // in the switch. A listed name without a case gets the "not found" result row.
            List<string> ProcList = new List<string>(new string[] {
                "GP_ImportInitCommission",  //初始化提成导入
                "GP_ImportInitWxStock",     //初始化维修工单
                "GP_ImportIniLendDT",       //借用单
                "GP_ImportIniStockDT",      //初始化盘点
            });
            return ProcList;
        }

        /// <summary>
        /// 单据类型的Atype
        /// </summary>
        /// <returns></returns>
        private List<string> getAtype()
        {
            // These names are not called as procedures themselves: ExecProc passes the chosen name
            // as @Template to GP_ImportBillAtype, together with the whole sheet.
            List<string> group = new List<string>(new string[] {
                "GP_ImportBillAtype1",  //库存单据
                "GP_ImportBillAtype2",  //维修单据
                "GP_ImportBillAtype3",  //提成单据
            });
            return group;
        }

        /// <summary>
        /// 单据独立过程
        /// </summary>
        /// <returns></returns>
        private List<string> getInitBill()
        {
            //节点信息
            List<string> BillList = new List<string>(new string[] {
                "GP_ImportInitSale",                //销售
                "GP_ImportInitGoto",                //租赁
                "GP_ImportInitGetBack",             //收回
                "GP_ImportInitSendBack",            //发回
                "GP_ImportInitReplace",             //替换                                
                "GP_InsertAdDebtBillDT_GatherAdd",  //收款单（其他应收增加） 
                "GP_InsertAdDebtBillDT_GatherDec",  //收款单（其他应收减少）
                "GP_InsertAdDebtBillDT_PayAdd",     //付款单（其他应付增加）
                "GP_InsertAdDebtBillDT_PayDec",     //付款单（其他应付减少）
                "GP_InsertPreBillDT_PreGather",     //预收款单
                "GP_InsertPreBillDT_PrePay",        //预付款单
                "Gp_InsertCommissionBillDT_Buy",    //采购提成
                "Gp_InsertCommissionBillDT_Sale",   //销售提成
                "GP_ImportInitExpense",             //费用单导入
                "GP_ImportInitInCome",              //收入单
                "GP_ImportInitFixedBuy",            //固定资产买入
                "GP_ImportInitFixedSale",           //固定资产卖出

    "ADVANTAGE",            //其他入库
    "ADVANTAGE_GET",        //其他出库
    "PRICEPROTECT",         //调价单
    "PRICEPROTECT_GET",     //调价单
    "GP_ImportInitBuyExchange",			//采购调拨
    "GP_ImportInitSaleExchange",		//销售调拨
    "GP_ImportInitSaleBack",		    //销售退货
    "GP_ImportInitBuyBack",		        //采购退货
    "GP_ImportInitBuy",                 //采购单
            });
            // Each name in this list should have a case in ExecProc's bill switch. A listed name
            // with no case falls to the default there and returns an empty result list.
            return BillList;
        }

        /// <summary>
        /// 执行Sql处理
        /// </summary>
        private void ExecProc()
        {
            // Each branch below assigns a list before the final serialization, so the response is
            // a JSON array even when an import fails inside a try.
            List<ResultData> ResultList = null;

            //---采取处理
            if (getInitProcList().Contains(ExecProcName))
            {
                try
                {
                    // Each importer gets the connection data, the "userid" value from sqlparams
                    // (empty string when absent) and the full sqlparams hash.
                    switch (ExecProcName)
                    {
                        //初始化提成导入
                        case "GP_ImportInitCommission":
                            ImportCommissionInit InitCommission = new ImportCommissionInit(connectData, OperData.GetValue<string>("userid", string.Empty) ?? string.Empty, OperData);
                            // Reading ExcelData deserializes the "datatable" request field again,
                            // so it is read once here and handed to the importer.
                            InitCommission.SorDataList = ExcelData;
                            ResultList = InitCommission.DoImport();
                            break;

                        //初始化维修工单
                        case "GP_ImportInitWxStock":                            
                            ImportInitWxStock ImportRepair = new ImportInitWxStock(connectData, OperData.GetValue<string>("userid", string.Empty) ?? string.Empty, OperData);
                            ImportRepair.SorDataList = ExcelData;
                            ResultList = ImportRepair.DoImport();
                            break;

                        //借用单
                        case "GP_ImportIniLendDT":
                            {
                                ImportInitLent InitOchLendDT = new ImportInitLent(connectData, OperData.GetValue<string>("userid", string.Empty) ?? string.Empty, OperData);
                                InitOchLendDT.Data = ExcelData;
                                // These two importers use a Check-then-Add sequence instead of
                                // DoImport, and their Msg list is taken as the result only after
                                // Add returns.
                                InitOchLendDT.Check();
                                InitOchLendDT.Add();
                                ResultList = InitOchLendDT.Msg;
                                break;
                            }
                        //初始化盘点
                        case "GP_ImportIniStockDT":
                            {
                                IniStock InitStock = new IniStock(connectData, OperData.GetValue<string>("userid", string.Empty) ?? string.Empty, OperData);
                                InitStock.Data = ExcelData;
                                InitStock.Check();
                                InitStock.Add();
                                ResultList = InitStock.Msg;
                                break;
                            }

                        // 其他
                        default:
                            // Reached only when a name is in getInitProcList but has no case here;
                            // the client gets one error row with returnid -1.
                            ResultList = new List<ResultData>{new ResultData{rowid = 1, returnid = -1,
                            errmsg = "相应的处理过程未找到, 请确认后重试!"}};
                            break;
                    }
                }
                catch (Exception exc)
                {
                    // Any exception from an importer replaces all results with one row: rowid 1,
                    // returnid -1 and the exception message.
                    ResultList = new List<ResultData>();
                    ResultList.Add(new ResultData { rowid = 1, returnid = -1, errmsg = exc.Message });
                }
            }
            else
            {
                //---存储过程
                if (ExecProcName == "GP_ImportVoucherTemplate" || getAtype().Contains(ExecProcName))
                {//excel导入凭证|单据
                    // The whole sheet is sent as a single DataTable, so this branch returns one
                    // result row for the entire import rather than one per Excel row.
                    ResultList = new List<ResultData>();

                    DataTable dt = new DataTable();
                    // Column names come from the keys of the first row, so the sheet must hold at
                    // least one row.
                    foreach (KeyValuePair<string, object> k in ExcelData[0])
                    {
                        dt.Columns.Add(k.Key);
                    }
                    foreach (IHashObject htb in (HashObjectList)ExcelData)
                    {
                        IHashObject next = htb;
                        DataRow dr = dt.NewRow();
                        int index = 0;
                        // Values are placed by position, not by key, so every row must list its
                        // keys in the first row's order and have no more values than it. For
                        // example, if the first row is {A,B} and a later row is {B,A}, that row's
                        // B value lands in column A.
                        foreach (KeyValuePair<string, object> item in next)
                        {
                            dr[index] = item.Value;
                            index++;
                        }
                        dt.Rows.Add(dr);
                    }

                    using (DbHelper helper = ImportUtils.CreateDbHelper(connectData))
                    {
                        Int32 rid = 0;
                        // This branch passes a fixed operator id instead of taking one from
                        // sqlparams.
                        helper.AddParameter("@OperatorId", "00001");
                        helper.AddParameter("@Data", dt);
                        // The errmsg output parameter is returned in param after the call and
                        // alone decides the result below.
                        helper.AddOutputParameter("errmsg", string.Empty);
                        IHashObject param = new HashObject();
                        // An Atype name is sent as @Template to the shared GP_ImportBillAtype
                        // procedure, while GP_ImportVoucherTemplate is called by its own name
                        // without a template parameter.
                        if (ExecProcName != "GP_ImportVoucherTemplate")
                        {
                            helper.AddParameter("@Template", ExecProcName);
                            rid = helper.ExecuteOutputParameterProcedureAndReturnValue("GP_ImportBillAtype", out param);
                        }
                        else
                        {
                            rid = helper.ExecuteOutputParameterProcedureAndReturnValue(ExecProcName, out param);
                        }


                        // The result is decided from errmsg alone: an empty message gives returnid
                        // 0, and anything else gives returnid -1 with that message, both as rowid
                        // 1.
                        if (param["errmsg"].ToString() == "")
                        {
                            ResultList.Add(new ResultData(1, 0, param["errmsg"].ToString()));
                        }
                        else
                        {
                            ResultList.Add(new ResultData(1, -1, param["errmsg"].ToString()));
                        }
                    }

                }
                else if (getInitBill().Contains(ExecProcName))
                {
                    ResultList = new List<ResultData>();

                    try
                    {
                        // Settings are read fresh for each request, and the user id must come from
                        // sqlparams under "UserID". An empty user id throws, and the catch below
                        // turns that into the single error row.
                        ConfigInfo configInfo = this.ReadConfigInfo();
                        if (OperData != null) configInfo.UserID = OperData.GetValue<string>("UserID", string.Empty) ?? string.Empty;
                        if (string.IsNullOrEmpty(configInfo.UserID)) throw new Exception("UserID Error!");

                        // Each saver receives the shared ResultList and adds its own rows to it,
                        // so the list is filled in place rather than returned.
                        switch (ExecProcName)
                        {
                            //销售单
                            case "GP_ImportInitSale":
                                {
                                    // The bill-type value from BillType is converted to int and
                                    // passed through as given.
                                    InitSaleUstInitBill.BillSave(ExcelData, connectData, configInfo, ResultList, Convert.ToInt32(BillType.SALE_VCHTYPE));
                                    break;
                                }

                            //采购单
                            case "GP_ImportInitBuy":
                                {
                                    InitBuyUstInitBill.BillSave(ExcelData, connectData, configInfo, ResultList, Convert.ToInt32(BillType.BUY_VCHTYPE));
                                    break;
                                }
                            // 租赁
                            case "GP_ImportInitGoto":
                                {
                                    IniRepairGotoBill.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }

                            // 收回
                            case "GP_ImportInitGetBack":
                                {
                                    IniRepairGetBackBill.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }

                            // 发回
                            case "GP_ImportInitSendBack":
                                {
                                    InitRepairSendBackBill.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }

                            // 替换
                            case "GP_ImportInitReplace":
                                {
                                    InitRepairReplace.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }

                            // 费用单导入
                            case "GP_ImportInitExpense":
                                {
                                    InitExpenseBillBll.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            // 收入单
                            case "GP_ImportInitInCome":
                                {
                                    InitInComeBillBll.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            // 固定资产买入
                            case "GP_ImportInitFixedBuy":
                                {
                                    InitFixedBuyBillBll.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            // 固定资产卖出
                            case "GP_ImportInitFixedSale":
                                {
                                    InitFixedSaleBillBll.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }

                            //收款单增加
                            case "GP_InsertAdDebtBillDT_GatherAdd":
                                {
                                    // Both gather cases pass true and both pay cases pass false;
                                    // the numeric type values are passed to InitGatherPayBillBll
                                    // unchanged.
                                    InitGatherPayBillBll.BillSaveGatherPay(ExcelData, connectData, configInfo, ResultList, 116, true);
                                    break;
                                }
                            //收款单减少
                            case "GP_InsertAdDebtBillDT_GatherDec":
                                {
                                    InitGatherPayBillBll.BillSaveGatherPay(ExcelData, connectData, configInfo, ResultList, 115, true);
                                    break;
                                }
                            //付款单增加
                            case "GP_InsertAdDebtBillDT_PayAdd":
                                {
                                    InitGatherPayBillBll.BillSaveGatherPay(ExcelData, connectData, configInfo, ResultList, 128, false);
                                    break;
                                }
                            //付款单减少
                            case "GP_InsertAdDebtBillDT_PayDec":
                                {
                                    InitGatherPayBillBll.BillSaveGatherPay(ExcelData, connectData, configInfo, ResultList, 129, false);
                                    break;
                                }
                            //预收款
                            case "GP_InsertPreBillDT_PreGather":
                                {
                                    // Pre-gather and pre-pay use a separate saver that takes only
                                    // the numeric type, with no boolean flag.
                                    InitGatherPayBillBll.BillSavePreGatherPay(ExcelData, connectData, configInfo, ResultList, 189);
                                    break;
                                }
                            //预付款
                            case "GP_InsertPreBillDT_PrePay":
                                {
                                    InitGatherPayBillBll.BillSavePreGatherPay(ExcelData, connectData, configInfo, ResultList, 190);
                                    break;
                                }
                            //采购提成
                            case "Gp_InsertCommissionBillDT_Buy":
                                {
                                    // Buy and sale commission share one saver and differ only in
                                    // the numeric type passed.
                                    InitCommissionBillBll.BillSaveCommission(ExcelData, connectData, configInfo, ResultList, 145);
                                    break;
                                }
                            //销售提成
                            case "Gp_InsertCommissionBillDT_Sale":
                                {
                                    InitCommissionBillBll.BillSaveCommission(ExcelData, connectData, configInfo, ResultList, 141);
                                    break;
                                }

                            // 其他出库
                            case "ADVANTAGE_GET":
                                {
                                    // Other-out and other-in share InitOchAdvantageBill and differ
                                    // only in the BillType value, and the two price-protect cases
                                    // below follow the same pattern.
                                    InitOchAdvantageBill.BillSave(ExcelData, connectData, configInfo, ResultList, Convert.ToInt32(BillType.ADVANTAGE_GET_VCHTYPE));
                                    break;
                                }

                            // 其他入库
                            case "ADVANTAGE":
                                {
                                    InitOchAdvantageBill.BillSave(ExcelData, connectData, configInfo, ResultList, Convert.ToInt32(BillType.ADVANTAGE_VCHTYPE));
                                    break;
                                }

                            // 调价减少单
                            case "PRICEPROTECT_GET":
                                {
                                    InitOchPriceProtectBill.BillSave(ExcelData, connectData, configInfo, ResultList, Convert.ToInt32(BillType.PRICEPROTECT_GET_VCHTYPE));
                                    break;
                                }

                            // 调价增加单
                            case "PRICEPROTECT":
                                {
                                    InitOchPriceProtectBill.BillSave(ExcelData, connectData, configInfo, ResultList, Convert.ToInt32(BillType.PRICEPROTECT_VCHTYPE));
                                    break;
                                }
                            //采购调拨单
                            case "GP_ImportInitBuyExchange":
                                {

                                    // These four savers take no bill-type argument, so each one
                                    // handles a single bill kind.
                                    CarpaServer.ImportService.BillBll.InitBuyExchange.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            //销售调拨单
                            case "GP_ImportInitSaleExchange":
                                {

                                    CarpaServer.ImportService.BillBll.InitSaleExchange.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            //销售退货
                            case "GP_ImportInitSaleBack":
                                {

                                    CarpaServer.ImportService.BillBll.InitSaleBackBll.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            //采购退货                            
                            case "GP_ImportInitBuyBack":
                                {

                                    CarpaServer.ImportService.BillBll.InitBuyBackBll.BillSave(ExcelData, connectData, configInfo, ResultList);
                                    break;
                                }
                            // A name listed in getInitBill that has no case here leaves ResultList
                            // empty, which is serialized as [].
                            default:
                                break;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Rows a saver added before failing are discarded, so the client sees only
                        // the error row, with rowid 0.
                        ResultList.Clear();
                        ResultList.Add(new ResultData { rowid = 0, returnid = -1, errmsg = exc.Message });
                    }
                }
                else
                {
                    // Any other procedure name is called once per Excel row, so each row produces
                    // its own result entry.
                    ResultList = new List<ResultData>();

                    try
                    {
                        // 获取操作数据库类
                        using (DbHelper helper = ImportUtils.CreateDbHelper(connectData))
                        {

                            // 循环处理
                            var RowID = 1;
                            // Result row ids count from 1 in sheet order. For example, a three-row
                            // sheet gives rowid 1, 2 and 3, each with that call's return value and
                            // errmsg.
                            foreach (IHashObject Row in ExcelData)
                            {
                                Int32 returnValue = 0;
                                IHashObject outParams = new HashObject();

                                // sql输出参数
                                foreach (var item in Row)
                                {
                                    // Row keys are used directly as parameter names, so the
                                    // sheet's column headers must match the procedure's parameter
                                    // names.
                                    helper.AddParameter(item.Key, item.Value);
                                }
                                // The sqlparams entries are added after the row values on every
                                // call, so every row receives the same operator data.
                                if (OperData != null)
                                {
                                    foreach (var item in (System.Collections.Generic.Dictionary<string, object>)OperData)
                                    {
                                        helper.AddParameter(item.Key, item.Value);
                                    }
                                }

                                // The errmsg output is registered last for each call and is read
                                // back from outParams after execution.
                                helper.AddOutputParameter("errmsg", string.Empty);
                                returnValue = helper.ExecuteOutputParameterProcedureAndReturnValue(ExecProcName, out outParams);

                                ResultList.Add(new ResultData { rowid = RowID, returnid = returnValue, errmsg = outParams["errmsg"].ToString() });
                                RowID++;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // One failing row discards the results of every earlier row and replaces
                        // them with one error row, rowid 1 and returnid -1.
                        ResultList.Clear();
                        ResultList.Add(new ResultData { rowid = 1, returnid = -1, errmsg = exc.Message });
                    }
                }
            }

            // 返回
            string jsonstr = JavaScriptSerializer.CreateInstance().Serialize(ResultList);
            // The handler writes the JSON result list itself; nothing is written after it.
            Context.Response.Write(jsonstr);
        }

        #region 私有属性

        // 初始化config设置属性
        private void GetConfig()
        {
            // The "config" field must be JSON that deserializes to a HashObject. Its
            // "connectionstring" entry is used as a cache key, not as the connection string
            // itself, and a cache miss leaves ConnectionString null.
            HashObject configObj = JavaScriptSerializer.CreateInstance().DeserializeObject(Context.Request["config"]) as HashObject;
            if (configObj != null)
            {
                connectData = new ConnectData();
                // the key under which AXDBHelperService.GetConfig keeps the user's connection string
                connectData.ConnectionString = System.Web.HttpRuntime.Cache[configObj["connectionstring"].ToString()] as string;
            }
        }

        // 全局服务验证
        private bool _IsValidStr()
        {
            // The comparison is exact and case-sensitive; a missing VALID field returns false, so
            // the request ends with no output.
            if (SERVICE_VALID_STR.Equals(Context.Request["VALID"]))
            {
                return true;
            }
            return false;
        }

        // useraction
        private string UserAction
        {
            get
            {
                // Read straight from the request on every access, so query string and form values
                // are both accepted.
                return Context.Request["useraction"];
            }
        }
        private string ExecProcName
        {
            get
            {
                return Context.Request["procname"];
            }
        }

        // datatable
        private HashObjectList ExcelData
        {
            get
            {
                // The "datatable" field is deserialized again on every read. The DataTable branch
                // reads ExcelData more than once, so each read parses the whole field anew.
                HashObjectList param = JavaScriptSerializer.CreateInstance().Deserialize<HashObjectList>(Context.Request["datatable"]);
                return param;
            }
        }

        // 数据
        private HashObject OperData
        {
            get
            {
                // Returns null when "sqlparams" is missing or empty, which ExecProc checks before
                // adding operator parameters.
                HashObject param = null;
                if (!string.IsNullOrEmpty(Context.Request["sqlparams"]))
                    param = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(Context.Request["sqlparams"]);
                return param;
            }
        }

        /// <summary>
        /// Returning false makes the runtime create a new handler per request, which the
        /// per-request Context and connectData fields rely on.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
