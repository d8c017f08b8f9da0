/*
 * Each routine fills a fresh HashObject with a fixed set of named arguments and runs one stock
 * query stored procedure through AppUtilsFunction.ExecuteProcedure. The methods share no fields,
 * so any one can be called alone and in any order. Argument names and value types differ from
 * procedure to procedure: the operator is OperatorID, OperatorId, chvOperatorID or chvOperator,
 * and flags go in as strings in some calls and as integers in others. So each argument set has to
 * match what its own procedure expects.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stock
{
    public class stock_Function_Test
    {  
        /// <summary>
        /// Runs the stock status list for one category under a view condition, with no warehouse
        /// filter and an empty period.
        /// </summary>
        public void StockStatusListService_Test()
        {          //库存状态list兼统计明细页    
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["EndDataPoint"] = "";
            pageParams["Parid"] = "00000"; //查询参数，查询类别
            pageParams["szKtypeId"] = "";//如果不为空就按指定的库类查询
            pageParams["IfLendBorrow"] = 0;//是否出借和借入商品 ,0为不查询，1为只查询出借的，2为只查询借入的
            pageParams["szPeriod"] = ""; //开始结束日期
            pageParams["UserCode"] = ""; //查询条件
            pageParams["FullName"] = "";//查询条件
            pageParams["EntryCode"] = "";//查询条件
            pageParams["Standard"] = "";//查询条件
            pageParams["type"] = "";//查询条件
            pageParams["area"] = "";//查询条件
            // PriceType is passed as the string "0", while IfLendBorrow goes in as the integer 0.
            pageParams["PriceType"] = "0";//查询条件
            pageParams["stypeid"] = "00000";//视图条件
               DataTable result = AppUtilsFunction.ExecuteProcedure("Gp_qrStockAll_List", pageParams);
        }
        /// <summary>
        /// Takes mostly the same filters as the list query, adding sorttype, SortField set to
        /// usercode, and showzeroqty passed as the integer 1.
        /// </summary>
        public void StockStatusLineService_Test()
        {
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["EndDataPoint"] = "";
            pageParams["Parid"] = "00001";
            pageParams["szKtypeId"] = "";
            pageParams["szPeriod"] = "";
            pageParams["usercode"] = "";
            pageParams["fullname"] = "";
            pageParams["sorttype"] = "";
            pageParams["SortField"] = "usercode";
            pageParams["showzeroqty"] = 1;
            pageParams["IfLendBorrow"] = 0;//是否出借和借入商品 ,0为不查询，1为只查询出借的，2为只查询借入的
            pageParams["EntryCode"] = "";
            pageParams["Standard"] = "";
            pageParams["type"] = "";
            pageParams["area"] = "";
            pageParams["PriceType"] = "0";
            pageParams["stypeid"] = "00000";
            // The line query uses lower-case usercode and fullname keys, where the list query uses
            // UserCode and FullName.
            DataTable result = AppUtilsFunction.ExecuteProcedure("Gp_qrStockAll_Line",pageParams);
        }
        public void StockStatusDetailService_Test()        
        {
            // Start and end date carry the same value, so the detail query covers a single day.
            IHashObject pageParams = new HashObject();
            pageParams["startdate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-04";
             pageParams["AtypeId"] = "0000100001";
            pageParams["typeId"] = "00001";
            // BtypeId goes in as the string "0" here, while the in-out detail query passes the
            // integer 0.
            pageParams["BtypeId"] = "0";
            pageParams["KtypeId"] = "";
             pageParams["cMode"] = ""; //查询参数
             pageParams["sortfield"] = "";
            pageParams["OperatorId"] = "00001";
            pageParams["showRedWord"] = "0";
            pageParams["intType"] = 1;
            pageParams["stypeid"] = "00000";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Gp_qrStockAll_Detail", pageParams);
        }
        public void StockFlowListService_Test()
        {
            // This procedure takes chv-prefixed argument names for operator, product, warehouse
            // and dates, plus intRange set to 1.
            IHashObject pageParams = new HashObject();
            pageParams["chvOperatorID"]= "00001";
            pageParams["chvPTypeID"] ="";
            pageParams["chvKTypeID"] ="";
            pageParams["chvStartDate"] = "2011-01-04";
            pageParams["chvEndDate"] = "2011-01-10";
            pageParams["intRange"] = 1;
             pageParams["StypeId"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("WEB_Stock_Flow_List", pageParams);
        }
        public void KinOutStockListService_Test()
        {
            // Runs the in-out total base query, starting at page 1 through intBpageNo, with flag,
            // Button and PRINT as string zeros.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["Startdate"] = "2011-01-04";
            pageParams["Enddate"] = "2011-01-10";
            pageParams["ptypeid"] = "";
            pageParams["ktypeid"] = "";
            pageParams["flag"] = "0";
            pageParams["Button"] = "0";
            pageParams["PRINT"] = "0";
            pageParams["intBpageNo"] = 1;
            pageParams["Stypeid"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Web_InOutStockTotalBase", pageParams);
        }
        public void KinOutStockLineService_Test()
        {
            // The line version names the operator chvOperator, passes a product id and
            // strShowStock, and adds UserCode, FullName and EntryCode filters.
            IHashObject pageParams = new HashObject();
            pageParams["chvOperator"] = "00001";
            pageParams["Startdate"] = "2011-01-04";
            pageParams["Enddate"] = "2011-01-10";
            pageParams["ptypeid"] = "00000"; //line标签查询会有商品参数传进去
            pageParams["ktypeid"] = ""; 
            pageParams["flag"] = "0";
            pageParams["Button"] = "0";
            pageParams["intBpageNo"] = 1;
            pageParams["strShowStock"] = 1;
            pageParams["UserCode"] = "";
            pageParams["FullName"] = "";
            pageParams["EntryCode"] = "";
            pageParams["stypeid"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Web_InOutStockTotal", pageParams);
        }
        public void StockDistributingListService_Test()
        {
            // Uses the same paging arguments that DoQuery sets in the cargo distribution data
            // source: PageRows, GoPageNo, Flag, Index, Sort ascending and StockPageNo. It also
            // passes srcKTypeId for the source warehouse.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["PTypeId"] = "00000"; //商品id
            pageParams["PageRows"] = 9999999;
            pageParams["GoPageNo"] = 1; //页号
            pageParams["Flag"] = 1;
            pageParams["Index"] = 1;
            pageParams["Sort"] = "ASC"; //无序就升序
            pageParams["StockPageNo"] = 1; //line标签的页号
            pageParams["srcKTypeId"] = "00003";//查询那个库的库存 
            pageParams["stypeid"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Web_QueryStockDistributingList", pageParams);
        }
        public void StockDistributingLineService_Test()
        {
            // Unlike the list, the line query pages with PageNo and ten PageRows and uses GoFlag
            // and INDEX. It takes the product through PTypeIdMx, the same name DoQuery maps
            // ptypeid onto.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["PTypeIdMx"] = "00000"; //商品id
            pageParams["UserCode"] = ""; //查询参数，查询条件
            pageParams["FullName"] = "";//查询参数，分类
            pageParams["Ptypeid"] = "";
            pageParams["PageRows"] = 10;
            pageParams["PageNo"] = 1; //页号
            pageParams["GoFlag"] = 1;
            pageParams["Flag"] = 1;
            pageParams["INDEX"] = 1;
            pageParams["Sort"] = "ASC";
            pageParams["StockPageNo"] = 1; //line标签的页号
            // showzeroqty is the string "0" here, the same default the cargo distribution data
            // source sets.
            pageParams["showzeroqty"] = "0"; //隐藏零值，
            pageParams["srcKTypeId"] = "00003";//查询那个库的库存 
            pageParams["szEntryCode"] = "";//单据号
            pageParams["stypeid"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Web_QueryStockDistributingLine", pageParams);
        }
        public void VirtualStockStausListService_Test()
        {          //虚仓查询list   
            // The virtual stock list takes no period, sort type or showzeroqty, and its Type and
            // Area keys are capitalised, unlike type and area in the stock status queries.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["Parid"] = "00000"; //查询参数，查询类别
            pageParams["szKtypeId"] = "";//如果不为空就按指定的库类查询
            pageParams["sortfield"] = "";
            pageParams["EntryCode"] = "";//查询条件
            pageParams["Standard"] = "";//查询条件
            pageParams["Type"] = "";//查询条件
            pageParams["Area"] = "";//查询条件
            pageParams["stypeid"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Gp_VirtualStockStatus", pageParams);
        }
        public void VirtualStockStausLineService_Test()
        {
            // Adds period, usercode, fullname, sortfield, sorttype and showzeroqty to the virtual
            // stock list arguments.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["Parid"] = "00000"; //查询参数，查询类别
            pageParams["szKtypeId"] = "";//如果不为空就按指定的库类查询
            pageParams["szPeriod"] = "";//2010-11
            pageParams["usercode"] = "";
            pageParams["fullname"] = "";
            pageParams["sortfield"] = "";
            pageParams["sorttype"] = ""; //升序还是降序
            // Here showzeroqty is the string "1", while the stock status line query passes the
            // integer 1.
            pageParams["showzeroqty"] = "1";//是否显示零值
           
            pageParams["EntryCode"] = "";//查询条件
            pageParams["Standard"] = "";//查询条件
            pageParams["Type"] = "";//查询条件
            pageParams["Area"] = "";//查询条件
            pageParams["stypeid"] = "00001";
            DataTable result = AppUtilsFunction.ExecuteProcedure("Gp_VirtualStockStatus_Line", pageParams);
        }
        //Comm_StockChangeRep   被两个service调用
        public void InOutStockTotalLineService_Test()
        {
            // Calls Comm_StockChangeRep for one employee through szEtypeId, with strBdSp "A" and
            // szPTypeKind "one", 14 rows per page and page 1.
            IHashObject pageParams = new HashObject();
            //上商品础ptypeid dc表示类别id
            pageParams["OperatorID"] = "00001";
            pageParams["startdate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-10";
            pageParams["szPtypeId"] = "";
            pageParams["szKtypeId"] = "";
            pageParams["szEtypeId"] = "00001";
            pageParams["strBdSp"] = "A";
            pageParams["Web"] = 0;
            pageParams["UserCode"] = ""; //这俩构成类别id
            pageParams["FullName"] = "";
            pageParams["PTypeid"] = ""; //查询的ptypeid，我自己定义的
            pageParams["PageRows"] = 14;
            pageParams["GoPageFlag"] = 1; //只在line标签有。。
            pageParams["PageNo"] = 1;
            pageParams["szPTypeKind"] = "one"; //表示当前的煤炭是最大的还是最小的，这个应该会根据code构造出来的。。在xsl进行判断的
            pageParams["szPEntryCode"] = "";//单据code

            pageParams["stypeid"] = "00001";

            DataTable result = AppUtilsFunction.ExecuteProcedure("Comm_StockChangeRep", pageParams);
        }
        public void InOutStockTotalDetailService_Test()//需要查询进出的
        {
            // The in-out detail query passes PreQty and PreTotal as doubles and BtypeId as the
            // integer 0, and sorts by ByDate_a.
            IHashObject pageParams = new HashObject();
            //下明细础ptypeid dc表示类别id
            pageParams["startdate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-10";            
            pageParams["AtypeId"] = "0000100001";
            pageParams["PtypeId"] = "";
            pageParams["BtypeId"] = 0;
            pageParams["KtypeId"] = "";
            pageParams["EtypeId"] = "00001";
            pageParams["cMode"] = "";
            pageParams["PreQty"] = 0d;
            pageParams["PreTotal"] = 0d;
            pageParams["sortfield"] = "ByDate_a";
            pageParams["OperatorId"] = "00001";
            pageParams["Stypeid"] = "00001";
          
            DataTable result = AppUtilsFunction.ExecuteProcedure("Comm_StockChangeRep_Mx", pageParams);
        }
        public void InOutStockTotalListService_Test()
        {
            // Calls the same procedure as the in-out line query. It differs only in an empty
            // szEtypeId, strBdSp "P" and szPTypeKind "Type", which set what this call returns.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001"; 
            //下list础ptypeid dc表示类别id
            pageParams["startdate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-10";
            pageParams["szPtypeId"] = "";
            pageParams["szKtypeId"] = "";
            pageParams["szEtypeId"] = "";
            pageParams["strBdSp"] = "P";
            pageParams["Web"] = 0;
            pageParams["UserCode"] = "";
            pageParams["FullName"] = "";
            pageParams["PTypeid"] = "";
            pageParams["PageRows"] = 14;
            pageParams["GoPageFlag"] = 1;
            pageParams["PageNo"] = 1;
            pageParams["szPTypeKind"] = "Type";
            pageParams["szPEntryCode"] = "";//单据code

            pageParams["stypeid"] = "00001";

            DataTable result = AppUtilsFunction.ExecuteProcedure("Comm_StockChangeRep", pageParams);
        }
        public void AllotQueryListService_Test()
        { 
            // KtypeID and KtypeID1 receive the same comma-separated list of six ids, and
            // KtypeIDAll is "1".
            IHashObject pageParams = new HashObject();

            pageParams["OperatorID"] = "00001";
            pageParams["StartDate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-10";              
            pageParams["PtypeID"] = "00000";
            pageParams["EtypeID"] = "0000100001";
            pageParams["KtypeID"] = "00006,00007,00004,00005,00001,00003";
            pageParams["KtypeID1"] = "00006,00007,00004,00005,00001,00003";
            pageParams["SortFild"] = "";
            // SortKind, QueryType and BillType go in as integer zeros, and the sort key is spelled
            // SortFild as this procedure expects.
            pageParams["SortKind"] = 0;
            pageParams["QueryType"] = 0;
            pageParams["BillType"] = 0;
            pageParams["KtypeIDAll"] = "1";
            pageParams["stypeId"] = "00001";

                    DataTable result = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeAllot", pageParams);
        }
        public void AllotQueryDetailService_Test()
        {
            // The detail query targets one PtypeID, drops KtypeIDAll, adds WhichK, and passes
            // SortKind as the string "asc" where the list and line queries pass the integer 0.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["StartDate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-10";
            pageParams["PtypeID"] = "00001";
            pageParams["EtypeID"] = "0000100001";
            pageParams["KtypeID"] = "00006,00007,00004,00005,00001,00003";
            pageParams["KtypeID1"] = "00006,00007,00004,00005,00001,00003";
            pageParams["SortFild"] = "";
            pageParams["SortKind"] = "asc";
            pageParams["QueryType"] = 0;
            pageParams["BillType"] = 0;
            pageParams["WhichK"] = "0";
            pageParams["stypeid"] = "00001";

            DataTable result = AppUtilsFunction.ExecuteProcedure("Web_QueryPtypeAllotDetail", pageParams);
        }
         public void AllotQueryLineService_Test()
        {
            // Its arguments match the allot list query except for stypeid, which has a lower-case
            // key and its own value here; the procedure name is the other difference.
            IHashObject pageParams = new HashObject();
            pageParams["OperatorID"] = "00001";
            pageParams["StartDate"] = "2011-01-04";
            pageParams["EndDate"] = "2011-01-10";
            pageParams["PtypeID"] = "00000";
            pageParams["EtypeID"] = "0000100001";
            pageParams["KtypeID"] = "00006,00007,00004,00005,00001,00003";
            pageParams["KtypeID1"] = "00006,00007,00004,00005,00001,00003";
            pageParams["SortFild"] = "";
            pageParams["SortKind"] = 0;
            pageParams["QueryType"] = 0;
            pageParams["BillType"] = 0;
            pageParams["KtypeIDAll"] = "1";
            pageParams["stypeid"] = "00000";

                    DataTable result = AppUtilsFunction.ExecuteProcedure("Web_QueryPtypeAllotLine", pageParams);
        }
    }
}
