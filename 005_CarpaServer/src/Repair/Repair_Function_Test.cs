/*
 * Manual harness that calls six stored procedures through AppUtilsFunction.ExecuteProcedure, each
 * with a hand-built IHashObject of fixed parameters. Each method works on its own: it fills a
 * fresh HashObject, runs one procedure and keeps the returned DataTable in a local. No state is
 * shared between the methods, so they can run in any order. Parameter key spellings differ from
 * procedure to procedure and are passed exactly as written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Repair
{
    public class Repair_Function_Test
    {
 

        /// <summary>
        /// Runs Web_QueryWxStockList with most text filters set to empty strings; flags such as
        /// PriceType and IFLENDBorrow are sent as strings, not integers.
        /// </summary>
        public void WxStockStatusListService_Test()
        {
            IHashObject dataObj = new HashObject();
            dataObj["OperatorID"] = "00001";
            dataObj["EndDataPoint"] = "";
            dataObj["Parid"] = "00000";
            dataObj["szKtypeId"] = "";
            dataObj["IFLENDBorrow"] = "0";
            dataObj["szPeriod"] = "";
            dataObj["szUserCode"] = "";
            dataObj["szFullName"] = "";
            dataObj["szPEntryCode"] = "";
            dataObj["szPStandard"] = "";
            dataObj["szPType"] = "";
            dataObj["szPArea"] = "";
            dataObj["PriceType"] = "0";
            dataObj["stypeid"] = "00001";
            DataTable tmpTreeNode =AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockList", dataObj);
        }
          /// <summary>
          /// Runs Web_QueryWxStockLine with the list query's filters plus sort keys, SortField set
          /// to usercode and ShowZero set to "1"; here the borrow flag key is spelled IfLendBorrow.
          /// </summary>
          public void WxStockStatusLineService_Test()
        {
              IHashObject  dataObj = new HashObject();

        	dataObj["OperatorID"] = "00001";
		    dataObj["EndDataPoint"] ="";
		    dataObj["Parid"] = "00000";
		    dataObj["szKtypeId"] = "";
		    dataObj["szPeriod"] = "";
		    dataObj["usercode"] = "";
		    dataObj["fullname"] = "";
		    dataObj["Sort"] = "";
		    dataObj["SortField"] = "usercode";
		    dataObj["ShowZero"] = "1";
		    dataObj["IfLendBorrow"] = "0";
     	    dataObj["szPEntryCode"] = "";
		    dataObj["szPStandard"] ="";
	  	    dataObj["szPType"] ="";
	  	    dataObj["szPArea"] ="";
	  	    dataObj["PriceType"] ="0";
            dataObj["stypeid"] = "00001";
        DataTable tmpTreeNode = AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockLine", dataObj);
        }
        /// <summary>
        /// Runs Web_QueryWxStockDetail for a fixed date range; unlike the two queries above,
        /// BtypeId and intType are boxed ints and PreQty and PreTotal are doubles (the d suffix),
        /// so the dictionary carries mixed value types.
        /// </summary>
        public void WxStockStatusDetailService_Test()
        {
            IHashObject dataObj = new HashObject();

            dataObj["BeginDate"] = "2011-01-12";
            dataObj["EndDate"] = "2011-01-17";
            dataObj["AtypeId"] = "0000100001";
            dataObj["PtypeId"] = "00001";
            dataObj["BtypeId"] = 0;
            dataObj["KtypeId"] = "";
            dataObj["cMode"] = "";
            dataObj["PreQty"] = 0d;
            dataObj["PreTotal"] = 0d;
            dataObj["OrderBy"] = "";
            dataObj["OperatorId"] = "00001";
            dataObj["showRedWord"] = "0";
            dataObj["intType"] = 0;
            dataObj["stypeid"] = "00001";
      
        DataTable tmpTreeNode = AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockDetail", dataObj);
        }

        //调拨单 Web_QueryWxStockDistributingList

         public void WxStockDistributingListService_Test()
         {
             // Paging fields are sent as ints, and PageRows asks for up to 9999999 rows on one
             // page.
             IHashObject dataObj = new HashObject();
             dataObj["OperatorID"] = "00001";
             dataObj["PTypeId"] = "00000";
             dataObj["PageRows"] = 9999999;
             dataObj["GoPageNo"] = 1;
             dataObj["GoFlag"] = 0;
             dataObj["Flag"] = 1;
             dataObj["Index"] = 1;
             dataObj["Sort"] = "ASC";
             dataObj["StockPageNo"] = 1;
             dataObj["srcKTypeId"] = "00006";
             dataObj["stypeid"] = "00001";
             
             DataTable tmpTreeNode = AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockDistributingList", dataObj);
         }

         public void WxStockDistributingLineService_Test()
         {
             // Runs Web_QueryWxStockDistributingLine with a 10-row page; this query uses
             // PTypeIdMx, an upper-case INDEX key and NoZero as the string "0".
             IHashObject dataObj = new HashObject();
             dataObj["OperatorID"] = "00001";
             dataObj["PTypeIdMx"] = "00000";
             dataObj["UserCode"] = "";
             dataObj["FullName"] = "";
             dataObj["Ptypeid"] = "";
             dataObj["PageRows"] = 10;
             dataObj["GoPageNo"] = 1;
             dataObj["GoFlag"] = 1;
             dataObj["Flag"] = 1;
             dataObj["INDEX"] = 1;
             dataObj["Sort"] = "ASC";
             dataObj["StockPageNo"] = 1;
             dataObj["NoZero"] = "0";
             dataObj["srcKTypeId"] = "00006";
             dataObj["szEntryCode"] = "";
             dataObj["stypeid"] = "00001";

             DataTable tmpTreeNode = AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockDistributingLine", dataObj);
         }
       //出入库明细账 

		public void InOutStockTotalDetailService_Test()
		{
			// Runs Comm_Wx_StockChangeRep_Mx with the detail query's parameter set plus EtypeId,
			// with an empty PtypeId and OrderBy set to ByDate_a.
			IHashObject dataObj = new HashObject();

			dataObj["BeginDate"] = "2011-01-12";
		    dataObj["EndDate"] = "2011-01-17";
		    dataObj["AtypeId"] = "0000100001";
		    dataObj["PtypeId"] = "";
		    dataObj["BtypeId"] = 0;
     	    dataObj["KtypeId"] = "";
		    dataObj["EtypeId"] = "";
		    dataObj["cMode"] = "";
		    dataObj["PreQty"] = 0d;
		    dataObj["PreTotal"] = 0d;
		    dataObj["OrderBy"] = "ByDate_a";
	 	    dataObj["OperatorId"] = "00001";
		    dataObj["showRedWord"] = "0";
		    dataObj["intType"] = 0;
            dataObj["stypeid"] = "00001";
      
        DataTable tmpTreeNode = AppUtilsFunction.ExecuteProcedure("Comm_Wx_StockChangeRep_Mx", dataObj);
		}



        

    }

}
