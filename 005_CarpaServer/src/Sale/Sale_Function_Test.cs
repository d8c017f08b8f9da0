/*
 * Runs three sales report procedures with fixed parameters: operator and stype 00001, set date
 * ranges and blank filters. Each method keeps the returned table in a local variable and does
 * nothing more with it.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Sale
{
    public class Sale_Function_Test
    {
        public void SaleCostCxService_Test()
        {
            IHashObject paras = new HashObject();
            paras["OperatorId"] = "00001";
            paras["StartDate"] = "2010-12-28";
            paras["EndDate"] = "2011-01-07";
            paras["BillCode"] = "";
            paras["BTypeId"] = "";
            paras["ETypeId"] = "";
            paras["KTypeId"] = "";
            // BillType passes several bill type numbers as one comma-separated string.
            paras["BillType"] = "11,305,45,141,160";
            paras["RepMode"] = "1";
            // Unlike the other values, BillNumberId and chvDX are passed as numbers, not strings.
            paras["BillNumberId"] = 0;
            paras["chvDX"] = 1;
            paras["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_SaleCostList", paras);
        }

        public void SingleProductAnalyseService_Test()
        {
            IHashObject paras = new HashObject();
            paras["chvPTypeID"] = "00001";
            paras["chvOperatorID"] = "00001";
            paras["STypeId"] = "00001";

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_z_Single_Product_Analyse", paras);
        }

        public void SaleCxZxCxService_Test()
        {
            IHashObject paras = new HashObject();
            paras["OperatorID"] = "00001";
            paras["StartDate"] = "2010-12-28";
            paras["EndDate"] = "2011-01-10";
            paras["KtypeId"] = "";
            // Percents goes in as the string "20", like the other values here.
            paras["Percents"] = "20";
            paras["model"] = "1";
            paras["UserCode"] = "";
            paras["FullName"] = "";
            paras["sortfield"] = "";
            paras["sorttype"] = "";
            paras["saleflag"] = "1";
            paras["STypeId"] = "00001";
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_Salable", paras);
        }
    }
}
