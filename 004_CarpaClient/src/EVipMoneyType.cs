/// <summary>
/// Four money-type codes, numbered 0 to 3, declared in the global namespace.
/// </summary>
public enum EVipMoneyType
{
    None = 0,
    Total = 1,
    TotalIn = 2,
    Preperence = 3,
}
