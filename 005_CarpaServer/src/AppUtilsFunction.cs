/*
 * Static wrappers that run stored procedures and SQL text on the context DbHelper and return
 * tables, row lists, return values or output parameters. Each procedure wrapper sets the command
 * timeout to 2000 first, then calls the matching DbHelper method, then calls GenTestCase with the
 * procedure name and a flag. The SQL-text wrappers pass straight through and leave the timeout
 * untouched. Callers share no state here beyond the context helper.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class AppUtilsFunction
    {
        /// <summary>
        /// The property has the same name as its type. Inside this class, `DbHelper.Xxx` on an
        /// instance member such as CommandTimeout binds to this property, while static calls still
        /// bind to the type. Each access calls GetContextDbHelper again, so the timeout set on one
        /// line and the call on the next reach the same object only if the context returns the same
        /// helper each time.
        /// </summary>
        private static DbHelper DbHelper
        {
            get
            {
                return DbHelper.GetContextDbHelper();
            }
        }

        public static DataTable ExecuteProcedure(string procName, IHashObject queryParams)
        {
            // The timeout is set on each call rather than once, because the helper comes from the
            // current context and may not carry it from earlier calls.
            DbHelper.CommandTimeout = 2000;
            DataTable dt = DbHelper.ExecuteProcedure(procName, queryParams);
            GenTestCase(procName, "1");
            return dt;
        }

        public static int ExecuteProcedureAndReturnValue(string procName, IHashObject queryParams)
        {
            // Starts at 0 and is passed by ref. The caller receives whatever value the helper
            // writes back.
            int returnValue = 0;
            DbHelper.CommandTimeout = 2000;
            DbHelper.ExecuteProcedureAndReturnValue(procName, ref returnValue, queryParams);
            GenTestCase(procName, "2");
            return returnValue;
        }

        public static IHashObject ExecuteProcedureAndOutputParameter(string procName, IHashObject queryParams)
        {
            IHashObject output = null;
            // This overload drops the DataTable returned by the three-argument overload and keeps
            // only the output parameters it fills.
            ExecuteProcedureAndOutputParameter(procName, queryParams, out output);
            GenTestCase(procName, "3");
            return output;
        }

        public static DataTable ExecuteProcedureAndOutputParameter(string procName, IHashObject queryParams, out IHashObject obj)
        {
            DbHelper.CommandTimeout = 2000;
            DataTable dt = DbHelper.ExecuteProcedureAndOutputParameter(procName, out obj, queryParams);
            GenTestCase(procName, "5");
            return dt;
        }

        public static int ExecuteReturnValueProcedure(string procName, IHashObject queryParams)
        {
            DbHelper.CommandTimeout = 2000;
            int ret = DbHelper.ExecuteReturnValueProcedure(procName, queryParams);
            GenTestCase(procName, "4");
            return ret;
        }

        public static IHashObjectList ProcedureSelect(string procName, IHashObject queryParams)
        {
            DbHelper.CommandTimeout = 2000;
            IHashObjectList list = DbHelper.ProcedureSelect(procName, queryParams);
            GenTestCase(procName, "6");
            return list;
        }

        public static IHashObject ExecuteOutputParameterProcedure(string procName, IHashObject queryParams)
        {
            DbHelper.CommandTimeout = 2000;
            IHashObject output = DbHelper.ExecuteOutputParameterProcedure(procName, queryParams);
            GenTestCase(procName, "7");
            return output;
        }

        internal static void ExecuteOutputParameterProcedureAndReturnValue(string procName, IHashObject queryParams, out IHashObject obj)
        {
            DbHelper.CommandTimeout = 2000;
            DbHelper.ExecuteOutputParameterProcedureAndReturnValue(procName, out obj, queryParams);
            GenTestCase(procName, "3");
        }

        public static DataTable ExecuteSQL(string sql)
        {
            // The SQL-text wrappers set no timeout, so they use whatever CommandTimeout the
            // context helper already has.
            return DbHelper.ExecuteSQL(sql);
        }

        public static int ExecuteNonQuerySQL(string sql)
        {
            return DbHelper.ExecuteNonQuerySQL(sql);
        }

        public static DataRow ExecuteFirstRowSQL(string sql)
        {
            return DbHelper.ExecuteFirstRowSQL(sql);
        }

        public static int ExecuteIntSQL(string sql)
        {
            return DbHelper.ExecuteIntSQL(sql);
        }

        public static IHashObjectList Select(string sql)
        {
            return DbHelper.Select(sql);
        }

        public static IHashObject SelectFirstRow(string sql)
        {
            return DbHelper.SelectFirstRow(sql);
        }

        public static IHashObject SelectSingleRow(string sql)
        {
            return DbHelper.SelectSingleRow(sql);
        }

        private static void GenTestCase(string procName, string flag)
        {
        }
    }
}
