namespace Galbenia.Web.Script
{
    /// <summary>
    /// The kind of database a DbHelper talks to. SQL Server goes by two names in the framework
    /// (Sql2000, MsSql); its paging and DDL are those of SQL Server 2000 and later.
    /// </summary>
    public enum DbType
    {
        Sql2000,
        MySql,
        MsSql = Sql2000,
    }

    public enum DbHelperCommandKind
    {
        Sql,
        Procedure,
    }

    /// <summary>
    /// Creates the helper that DbHelper.GetContextDbHelper hands out, when registered as
    /// Settings.DbHelperCreator.
    /// </summary>
    public interface IDbHelperCreator
    {
        DbHelper CreateDbHelper();
    }
}
