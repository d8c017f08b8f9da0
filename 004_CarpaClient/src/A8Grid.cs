/*
 * Declares a grid control that derives from XWGrid and adds only a parameterless constructor
 * calling the base constructor.
 */
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient
{
        /// <summary>
        /// A8Grid Class
        /// </summary>
        public class A8Grid : XWGrid
        {





                        public A8Grid()
                                : base()
                        {

                        }



}
}
