/*
 * A dictionary of XWNumberTypeInfo keyed by string, adding only an empty public constructor.
 */
using System;
using System.Collections.Generic;
using Galbenia.Common;


namespace Galbenia.XiWa.Script
{
    /// <summary>
    ///  数字类型管理
    /// </summary>
    public class XWNumberTypes : Dictionary<String, XWNumberTypeInfo>
    {
        public XWNumberTypes()
        {

        }     
    }
}
