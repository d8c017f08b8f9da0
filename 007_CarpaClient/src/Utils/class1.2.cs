/*
 * Declares an empty public class with no members in this namespace.
 */
namespace CarpaClient.Utils
{
    public class class1
    {

    }
}
