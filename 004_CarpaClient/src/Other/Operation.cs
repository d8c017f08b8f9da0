/*
 * Internal operation codes with explicit values 0 to 5, so None (0) is the default.
 */
namespace CarpaClient.Other
{
    enum Operation
    {
        None = 0,
        Devide = 1,
        Multiply = 2,
        Subtract = 3,
        Add = 4,
        Negate = 5
    }
}
