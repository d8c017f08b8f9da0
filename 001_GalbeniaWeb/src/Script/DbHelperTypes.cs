namespace Galbenia.Web.Script
{
    /// <summary>
    /// The kind of database a DbHelper talks to.
    /// </summary>
    public enum DbType
    {
        MsSql,
        Sql2000,
        MySql,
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
