// Written after its caller, IniGuideInfoAction.DoNext, which passes it as LimitUtils.Limit's third argument (warn).
namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The step that a rights check names as its third argument (LimitUtils.Limit's warn: not 0
    /// tells the operator and stops). No file numbers these codes: own codes from 1, past the 0
    /// that means no telling.
    /// </summary>
    public enum SubActionEnum
    {
        InitializeFinish = 1,
    }
}
