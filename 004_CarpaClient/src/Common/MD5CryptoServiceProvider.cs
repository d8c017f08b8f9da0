/*
 * Declares an empty class deriving from MD5 that adds no members.
 */
using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    public class MD5CryptoServiceProvider : MD5
    {
    }
}
