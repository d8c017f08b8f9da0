/*
 * Lists six arithmetic operations; None is the default value 0, and the others take 1 through 5.
 */
using System.Windows.Controls;
using System.Windows;
using CarpaClient;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;

namespace CarpaClient.Help
{
    public enum Operation
    {
        None,
        Devide,
        Multiply,
        Subtract,
        Add,
        Negate
    }

}
