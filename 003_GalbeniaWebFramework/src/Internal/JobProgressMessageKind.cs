namespace Galbenia.Web.Framework.Internal {
    /// <summary>
    /// Kinds of progress message a job can report.
    /// </summary>
    public enum JobProgressMessageKind {
        SetMaximum,
        SetPosition,
        SetStatus,
        AddLog,
        Succeed,
        Failed,
    }
}
