/*
 * Declares an empty report service class with no base type or members.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using Carpa;

namespace CarpaServer.Report
{
    public class UQuerySaleStatusService 
    {

    }
}
