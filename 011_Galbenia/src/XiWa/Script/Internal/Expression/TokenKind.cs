/*
 * Kinds of token in the expression language, each numbered explicitly from 0 to 26 so that every
 * value stays fixed.
 */
using System;

namespace Galbenia.XiWa.Script.Internal.Expression
{
    public enum TokenKind
    {
        /// <summary>
        /// EOF is 0, so a default TokenKind value reads as EOF.
        /// </summary>
        EOF = 0,
        Numberic = 1,
        Double = 2,
        Integer = 3,
        Variable = 4,
        Function = 5,
        Identity = 6,
        Plus = 7,
        Sub = 8,
        Multi = 9,
        Division = 10,
        Power = 11,
        Mod = 12,
        LParen = 13,
        RParen = 14,
        Greater = 15,
        Less = 16,
        Comma = 17,
        Not = 18,
        Equal = 19,
        Quotation = 20,
        And = 21,
        Or = 22,
        String = 23,
        StringStart = 24,
        StringEnd = 25,
        StringText = 26
    }
}
