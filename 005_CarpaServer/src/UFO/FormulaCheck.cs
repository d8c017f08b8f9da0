/*
 * Answers a plain-text HTTP request with "true" or "false" for whether a formula passes a set of
 * text checks. ProcessRequest reads the formula from the query string, and Change masks each span
 * found between an '=' and the next '%' with a fixed placeholder text. CheckFormulat then checks,
 * in order, the last character, the first operand, the neighbours of date functions and the
 * argument counts of named functions. CheckLongChar and IsFuHao look for two operators next to
 * each other. The checks work on characters and substrings only; nothing is evaluated.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Web;

namespace CarpaServer.UFO
{
    public class FormulaCheck : IHttpHandler
    {
        /// <summary>
        /// JS 验证公式合法性
        /// </summary>
        /// <param name="context"></param>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // Nothing is written when s is missing or empty; apart from this test its value is not
            // used.
            string type = context.Request.QueryString["s"];
            if(!string.IsNullOrEmpty(type))
            {
                // formulaText must be present whenever s is given, since ToString is called on it.
                string formulatText = context.Request.QueryString["formulaText"].ToString().Trim();
                formulatText = Change(formulatText);
                if (CheckFormulat(formulatText))
                    context.Response.Write("true");
                else
                    context.Response.Write("false");
            }
        }
        /// <summary>
        /// 验证区间合法性
        /// </summary>
        /// <param name="formulaText"></param>
        /// <returns></returns>
        public string Change(string formulaText)
        {
            string[] change = getChange(formulaText);
            foreach (string s in change)
            {
                // Replace swaps every occurrence of each span, including occurrences outside the
                // '=' and '%' pair it was found in.
                formulaText = formulaText.Replace(s, "替代字段");
            }
            return formulaText;
        }
        //获取区间中所有的解析式
        public static string[] getChange(string formulaText)
        {
            string append;
            int iStart, iend;
            string newFormulaText="";
            while (true)
            {
                // Each pass takes the text between the first '=' and the first '%', then drops
                // everything up to that '%'. Example: A=x%B=y% gives x, then y, collecting x%y%,
                // which the split below turns into [x, y]. When no '=' remains, iend is -1 and the
                // whole text before the '%' is taken.
                if (formulaText.IndexOf("%") >= 0)
                {
                    iend = formulaText.IndexOf("=");
                    iStart = formulaText.IndexOf("%");
                    append = formulaText.Substring(iend + 1, iStart - iend - 1);
                    formulaText = formulaText.Substring(iStart + 1);
                    newFormulaText = newFormulaText + append + "%";
                }
                else
                {
                    break;
                }
            }
            char delimiter = '%';
            // Empty pieces are removed, so a '%' right after an '=' adds nothing to the result.
            string[] spFormulaText = newFormulaText.Split(new char[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            return spFormulaText;
        }
        private bool CheckFormulat(string formulatText)
        {
            // check is only ever set to true, so any formula that reaches the end without an early
            // return passes.
            bool check = true;
            //以)结束的公式
            if(formulatText.Length > 0)
            {
                // A formula ending in ')' or '"' skips CheckLongChar and the digit test below.
                if(formulatText.Substring(formulatText.Length - 1) == ")" || formulatText.Substring(formulatText.Length-1) == "\"")
                {
                    //格式错误检查括号
                    if(formulatText.IndexOf(")") != -1 && formulatText.IndexOf("\"") != -1 )
                    {
                        // Applied only when the text holds both a ')' and a '"'. The two
                        // characters before the last ')' are tested, and likewise the two before
                        // the last '"'. Example: in QM("a"))) the last ')' is at 8 and
                        // Substring(6,2) is "))", so it fails, while QM("a") passes.
                        if (formulatText.Length >= formulatText.IndexOf(")") + 2 || formulatText.Length >= formulatText.LastIndexOf("\"") + 2)
             
                            if (formulatText.Substring(formulatText.LastIndexOf(")") - 2,2) == "))" || formulatText.Substring(formulatText.LastIndexOf("\"") - 2, 2) == "\"\"")
                            return false;
                    }
                    check = true;

                }
                else
                {
                    // Otherwise the formula must pass CheckLongChar and end in a digit. For
                    // example, 1+2 passes, but 1+a fails because int.Parse throws on "a".
                    if(!CheckLongChar(formulatText))
                        return false;
                    //公式以数字结束
                    try
                    {
                        int.Parse(formulatText.Substring(formulatText.Length - 1));
                        check = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            char[] array = new char[] {'+', '-', '*', '/'};

            // textStr drops empty pieces for the operand checks. textAry keeps them, so a leading
            // operator shows up as an empty first piece.
            string[] textStr = formulatText.Split(array,
                StringSplitOptions.RemoveEmptyEntries);

            string[] textAry = formulatText.Split(array);

            if(textAry.Length > 0)
            {
                // A formula that starts with an operator, such as -5, fails here because its first
                // piece is blank. An empty formula also fails, since splitting it yields a single
                // blank piece.
                if (string.IsNullOrEmpty(textAry[0].Trim()))
                    return false;
            }
            //判断
            if (formulatText.Contains("TYear") || formulatText.Contains("TMoth") || formulatText.Contains("TDay") || formulatText.Contains("TDate"))
            {
                // When a date function is an operand, the operands next to it must contain a '"'.
                // TYear() must be the whole operand, while TMoth(), TDay() and TDate() only need
                // to appear in it. Example: TYear()+5 fails because 5 has no quote, while
                // TYear()+"x" passes.
                if (textStr.Length > 1)
                {
                    for (int i = 0; i < textStr.Length; i++)
                    {
                        // Only operands with a neighbour on both sides are checked here. For the
                        // first and last operand, the else branch always compares textStr[0] with
                        // textStr[1].
                        if (i + 1 < textStr.Length && i - 1 >= 0)
                        {
                            if (textStr[i] == "TYear()" || textStr[i].Contains("TMoth()") || textStr[i].Contains("TDay()") || textStr[i].Contains("TDate()"))
                            {
                                string indexFront = textStr[i + 1];
                                string indexBack = textStr[i - 1];
                                if (!indexFront.Contains("\"") || !indexBack.Contains("\""))
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            string indextFive = textStr[0];
                            string indextSix = textStr[1];
                            if (indextFive == "TYear()" || indextFive.Contains("TMoth()") || indextFive.Contains("TDay()") || indextFive.Contains("TDate()"))
                            {
                                if (!indextSix.Contains("\""))
                                    return false;
                            }
                            else if (indextSix == "TYear()" || indextSix.Contains("TMoth()") || indextSix.Contains("TDay()") || indextSix.Contains("TDate()"))
                            {
                                if (!indextFive.Contains("\""))
                                    return false;
                            }
                        }
                    }
                }
            }

            char[] formulaSign = new char[] {',', '(', ')'};
            for (int i = 0; i < textStr.Length; i++)//获取公式中的每项解析式
            {
                // Each operand is split on ',', '(' and ')', so allStr[0] is the function name and
                // the rest are its arguments. For example, QM("a","b","c","d","e","f") gives seven
                // pieces, that is six arguments. A comma or bracket inside a quoted argument also
                // splits it, and operators inside it were already split on above.
                string[] allStr = textStr[i].Split(formulaSign, StringSplitOptions.RemoveEmptyEntries);//分割获取每项解析式所有项的值

                // The name is compared in upper case, so qm is handled the same as QM.
                switch (allStr[0].ToUpper())//判断解析式名称
                {
                    #region QM()
                    // QM, QC, XFS and LFS take six arguments, JE four and XJLL five, and every
                    // argument must contain a '"'. A wrong count returns false.
                    case "QM":
                        {
                            //判断QM()参数
                            if (allStr.Length - 1 != 6)
                            {
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < allStr.Length; j++)//判断QM()参数合法性
                                {
                                    if (!(allStr[j].Contains("\"")))
                                    {
                                        return false;
                                    }
                                }
                            }
                        } break;   
                    #endregion
                    #region QC
                    case "QC":
                           { if (allStr.Length - 1 != 6)
                            {
                                //判断QC()参数
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < allStr.Length; j++)//判断QC()参数合法性
                                {
                                    if (!(allStr[j].Contains("\"")))
                                    {
                                        return false;
                                    }
                                }
                            }}break ;
                    #endregion

                    #region XFS
                        case "XFS":
                            { 
                                 if (allStr.Length - 1 != 6)
                            {
                                //判断XFS()参数
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < allStr.Length; j++)//判断XFS()参数合法性
                                {
                                    if (!(allStr[j].Contains("\"")))
                                    {
                                        return false;
                                    }
                                }
                            }} break ;
                        #endregion
                        #region JE
                        case "JE":
                            { 
                                 if (allStr.Length - 1 != 4)
                            {
                                //判断JE()参数
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < allStr.Length; j++)//判断JE()参数合法性
                                {
                                    if (!(allStr[j].Contains("\"")))
                                    {
                                        return false;
                                    }
                                }
                            } }break ;
                        #endregion              
                        #region XJLL
                        case "XJLL":
                            {                                
                                 if (allStr.Length - 1 != 5)
                            {
                                //判断XJLL()参数
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < allStr.Length; j++)//判断XJLL()参数合法性
                                {
                                    if (!(allStr[j].Contains("\"")))
                                    {
                                        return false;
                                    }
                                }
                            }} break ;
                        #endregion
                        #region LFS
                        case "LFS":
                            { 
                                 if (allStr.Length - 1 != 6)
                            {
                                //判断LFS()参数
                                return false;
                            }
                            else
                            {
                                for (int j = 1; j < allStr.Length; j++)//判断LFS()参数合法性
                                {
                                    if (!(allStr[j].Contains("\"")))
                                    {
                                        return false;
                                    }
                                }
                            }} break ;
                        #endregion
                        #region SUM
                        // SUM and IF accept any arguments without checking them.
                        case "SUM":
                            {
                                check = true;
                            } break;
                        #endregion
                        #region IF
                        case "IF":
                            {
                                check = true;
                            } break;
                        #endregion
                    default:

                        // Any other name is accepted only when the operand has no bracket or comma
                        // pieces, such as a plain number or a bare name. For example, ABC(1)
                        // splits into two pieces and fails.
                        if(allStr.Length == 1)//自定义公式
                        {

                        }
                        else
                        {
                            return false;
                        }break ;
                }
            }
            return check;
        }
        /// <summary>
        /// Only one operator kind is examined: the first found in the order '*', '+', '-', '/', and
        /// only its first occurrence. In 5++3*2 only the '*' is looked at, with neighbours 3 and 2,
        /// so this returns true.
        /// </summary>
        private bool CheckLongChar(string formulatText)
        {
            string str = string.Empty, str_1 = string.Empty;
            if (formulatText.IndexOf('*') >= 0)//判断乘
            {

                try
                {
                    // str is the operator plus the next character. When the operator is last,
                    // Substring throws, the catch leaves str empty, and IsFuHao then returns
                    // false.
                    str = formulatText.Substring(formulatText.IndexOf('*'), 2);
                }
                catch { }
                // str_1 is the previous character plus the operator, and it is taken only when the
                // operator is not at the start.
                if (formulatText.IndexOf('*') > 0)
                    str_1 = formulatText.Substring(formulatText.IndexOf('*') - 1, 2);
                if (str == "**")
                    return false;
                // Fails when the character before or after the operator is also an operator. For
                // example, 5*-3 gives str "*-" and is rejected.
                if (IsFuHao(str_1, str, 1))
                    return false;
            }
            else if (formulatText.IndexOf('+') >= 0)//判断加  
            {

                try
                {
                    str = formulatText.Substring(formulatText.IndexOf('+'), 2);
                }
                catch
                {
                }
                if (formulatText.IndexOf('+') > 0)
                    str_1 = formulatText.Substring(formulatText.IndexOf('+') - 1, 2);
                if (str == "++")
                    return false;
                if (IsFuHao(str_1, str, 1))
                    return false;
            }
            else if (formulatText.IndexOf('-') >= 0)//判断减
            {

                try
                {
                    str = formulatText.Substring(formulatText.IndexOf('-'), 2);
                }
                catch { }
                if (formulatText.IndexOf('-') > 0)
                    str_1 = formulatText.Substring(formulatText.IndexOf('-') - 1, 2);
                if (str == "--")
                    return false;
                if (IsFuHao(str_1, str, 1))
                    return false;
            }
            else if (formulatText.IndexOf('/') >= 0)//判断除
            {

                try
                {
                    str = formulatText.Substring(formulatText.IndexOf('/'), 2);
                }
                catch { }
                if (formulatText.IndexOf('/') > 0)
                    str_1 = formulatText.Substring(formulatText.IndexOf('/') - 1, 2);
                if (str == "//")
                    return false;
                if (IsFuHao(str_1, str, 1))
                    return false;

            }
            return true;
        }
        /// <summary>
        /// index selects the character after the operator in strString, and index-1 selects the
        /// character before it in str_1. Callers pass 1, which picks exactly those positions in the
        /// two-character strings.
        /// </summary>
        private bool IsFuHao(string str_1, string strString, int index)
        {
            // With either string empty there is no neighbour to test, so no conflict is reported.
            if (strString.Length < 1 || str_1.Length < 1)
                return false;
            string str = strString.Substring(index, 1);
            string str__1 = str_1.Substring(index-1,1);
            if (str == "+" || str == "-" || str == "*" || str == "/" || str__1 == "+" || str__1 == "-" || str__1 == "*" || str__1 == "/")
                return true;
            return false;
        }
        /// <summary>
        /// Returning false tells ASP.NET not to reuse one handler instance across requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
