/*
 * Callback that takes a CommonQueryAction and returns nothing.
 */
namespace CarpaClient.SysUtils
{
    public delegate void QueryExtFunction(CommonQueryAction action);
}
