/*
 * Holds a read-only record of one database helper's state: its connection and connection string,
 * database type, whether a transaction has begun, the command kind and text, and whether a select
 * is running. All values are fixed in the constructor and exposed only through getters.
 */
using System.Data;
using System.Security;

using Galbenia;
using Galbenia.Web.Script;
using Galbenia.Web.Configuration;
using Galbenia.Web.Ajax;
using System.Data.Common;
using Galbenia.Web.Common;
using System.Resources;

namespace Galbenia.Web.Script.Internal
{
    internal sealed class DbHelperState
    {
        private DbConnection connection;
        public DbConnection Connection
        {
            get { return connection; }
        }

        private string connectionString;
        public string ConnectionString { get { return connectionString; } }

        private DbType dbType;
        public DbType DbType { get { return dbType; } }

        private bool hasBegunTransaction;
        public bool HasBegunTransaction { get { return hasBegunTransaction; } }

        private DbHelperCommandKind commandKind;
        public DbHelperCommandKind CommandKind { get { return commandKind; } }

        private string commandText;
        public string CommandText { get { return commandText; } }

        private bool isSelecting;
        public bool IsSelecting { get { return isSelecting; } }

        /// <summary>
        /// Only code in this assembly can create one; the arguments are stored as given and are not
        /// checked, so null connections or command text are kept as null.
        /// </summary>
        internal DbHelperState(
            DbConnection connection
            , string connectionString
            , DbType dbType
            , bool hasBegunTransaction
            , DbHelperCommandKind commandKind
            , string commandText
            , bool isSelecting
        )
        {
            this.connection = connection;
            this.connectionString = connectionString;
            this.dbType = dbType;
            this.hasBegunTransaction = hasBegunTransaction;
            this.commandKind = commandKind;
            this.commandText = commandText;
            this.isSelecting = isSelecting;
        }
    }
}
