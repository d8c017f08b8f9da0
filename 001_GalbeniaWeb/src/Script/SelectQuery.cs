namespace Galbenia.Web.Script
{
    /// <summary>
    /// A select statement and the values of its named parameters (set by name, without the "@"),
    /// run by DbHelper.ExecuteSQL(SelectQuery).
    /// </summary>
    public sealed class SelectQuery
    {
        private readonly string sql;
        private readonly HashObject parameters = new HashObject();

        public SelectQuery(string sql)
        {
            this.sql = sql;
        }

        public object this[string name]
        {
            set { parameters[name] = value; }
        }

        internal string Sql
        {
            get { return sql; }
        }

        internal IHashObject Parameters
        {
            get { return parameters; }
        }
    }
}
