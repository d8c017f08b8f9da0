/*
 * Declares an internal callback that takes a SchemeUtilsEventArgs and returns nothing.
 */
namespace CarpaServer.SelectScheme
{
    internal delegate void SchemeUtilsEventHandler(SchemeUtilsEventArgs args);
}
