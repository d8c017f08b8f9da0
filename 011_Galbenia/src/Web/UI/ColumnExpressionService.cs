/*
 * Web methods that test whether a column formula is valid by building an XWColumnExpression and
 * evaluating it once against sample data. Each returns true on success and otherwise throws,
 * passing the original exception on when UseXiWa3 is set and a generic message otherwise.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.UI {
    public class ColumnExpressionService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public bool CheckExprValid(string pagerId, string exprText, string exprChinese) {
            // Only DbPagerDataSourceBase sources expose the QueryData table used as sample rows;
            // other source types are rejected before any evaluation.
            DbPagerDataSourceBase pagerSource = base.GetPagerDataSource(pagerId) as DbPagerDataSourceBase;
            if (pagerSource == null) {
                throw new Exception("不支持的数据源类型,数据源类型应继承于DbPagerDataSourceBase");
            }

            try {
                DataTable dataTable = pagerSource.QueryData;
                XWColumnExpression expression = new XWColumnExpression(exprText, exprChinese, XWColumnExpressionContextType.DataRow);
                // With no rows the formula is only constructed, never evaluated, so a formula that
                // fails only on data still returns true for an empty result.
                if (dataTable.Rows.Count > 0) {
                    expression.Evaluate(dataTable.Rows[0]);
                }
                return true;
            }
            catch(Exception ex) {
                if (XWSettings.UseXiWa3) {
                    throw ex;
                }
                else {
                    throw new Exception("公式非法，请检查！");
                }
            }
        }

        [WebMethod]
        public bool CheckSpExprValid(string pagerId, string exprText, string exprChinese, HashObject record) {
            SpPagerDataSourceBase pagerSource = base.GetPagerDataSource(pagerId) as SpPagerDataSourceBase;
            if (pagerSource == null) {
                throw new Exception("不支持的数据源类型,数据源类型应继承于SpPagerDataSourceBase");
            }

            try
            {
                XWColumnExpression expression = new XWColumnExpression(exprText, exprChinese, XWColumnExpressionContextType.HashObject);
                // Here the sample is the record sent by the caller; an empty record skips
                // evaluation, and a null one fails inside the try and is reported like an invalid
                // formula.
                if (record.Count > 0) {
                    expression.EvaluateHashObject(record);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (XWSettings.UseXiWa3) {
                    throw ex;
                }
                else {
                    throw new Exception("公式非法，请检查！");
                }
            }
        }
    }
}
