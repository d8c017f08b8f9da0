// Written after OperatorItem and GoodsLimit: the right that the initialisation wizard checks (IniGuideInfoAction.DoNext).
namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that pages check as OperatorLimitClass members (LimitUtils.Limit((int)OperatorLimitClass.X, kind, warn)):
    /// the same codes as OperatorLimit's members of the same names.
    /// </summary>
    public enum OperatorLimitClass
    {
        IniWizard = OperatorLimit.IniWizard,
    }
}
