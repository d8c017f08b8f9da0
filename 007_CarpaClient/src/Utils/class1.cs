/*
 * Declares an empty utility class with no members.
 */
namespace CarpaClient.Utils
{
    public class class1
    {
    }
}
