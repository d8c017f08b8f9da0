using System;
using System.Globalization;

using Galbenia.Documents.Excel.FormulaUtilities.Tokens;

namespace Galbenia.Documents.Excel.CalcEngine
{
    /// <summary>
    /// Base class for built-in functions.
    /// </summary>
    internal abstract class BuiltInFunctionBase : ExcelCalcFunction
    {
        #region Constructor

        /// <summary>
        /// The constructor is internal, so only types in this assembly can derive built-in
        /// functions.
        /// </summary>
        internal BuiltInFunctionBase()
        {
        }

        #endregion // Constructor
    }

    /// <summary>
    /// Function to return the sum of arguments.
    /// </summary>
    internal class UltraCalcFunctionSum : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // The total starts at zero, so a call whose flattened arguments are all blank returns
            // 0 rather than an error.
            double sum = 0;
            // get the arguments after flattening, because we support SUM(A1:A10).
            // Also, don't strip blanks since we need NULLs to count towards propagating error codes.
            ExcelCalcValue[] arguments = GetArguments(numberStack,
                argumentCount,
                true);

            // Items are scanned in order and the first error found is returned, so an error later
            // in the list is never reported if an earlier one exists.
            foreach (ExcelCalcValue item in arguments)
            {
                // blanks walk away
                if (null == item)
                    continue;

                // if any of the arguments is an error, then the SUM() is an error !!!
                if (item.IsError)
                    return new ExcelCalcValue(item.ToErrorValue());
                else
                {
                    double value;
                    // Items that fail numeric conversion are skipped without producing an error,
                    // unlike the binary operators, which return #VALUE for the same input.
                    if (item.ToDouble(out value))
                        sum += value;
                }
            }

            return new ExcelCalcValue(sum);
        }

        public override string Name
        {
            get { return "sum"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            // No upper limit on the argument count; ranges are flattened by GetArguments, so one
            // range argument can supply many values.
            get { return int.MaxValue; }
        }
    }

    /// <summary>
    /// Function to return the value of its single argument.
    /// </summary>
    internal class UltraCalcFunctionUnaryPlus : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // since all our arguments are coming in as ExcelCalcValue, there is no need for
            // us to process it. We'll just return it.	We also need to return errors for
            // the + operator.
            ExcelCalcValue arg1 = numberStack.Pop();
            // A reference is replaced by the value it points to. Nothing else is converted, so
            // text or error values are returned exactly as popped.
            if (arg1.IsReference)
                arg1 = arg1.ToReference().Value;

            return arg1;
        }

        public override string Name
        {
            get { return "+()"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 1; }
        }

        /// <summary>
        /// Index 0 is the only operand; any other index is resolved by the base class.
        /// </summary>
        internal override TokenClass GetExpectedParameterClass(int index)
        {
            if (index == 0)
                return TokenClass.Value;

            return base.GetExpectedParameterClass(index);
        }

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }

    /// <summary>
    /// Function to return the negative of a number.
    /// </summary>
    internal class UltraCalcFunctionUnaryMinus : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue arg1 = numberStack.Pop();

            // if the argument is an error, return it.
            if (arg1.IsError)
                return new ExcelCalcValue(arg1.ToErrorValue());
            else
            {
                double value;

                // Anything that cannot be read as a number gives #VALUE; errors are handled above,
                // so they keep their own code.
                if (arg1.ToDouble(out value) == false)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
                }

                // Negating by multiplication means an operand of 0 yields -0.0, which still
                // compares equal to 0.
                return new ExcelCalcValue(value * -1);
            }
        }

        public override string Name
        {
            get { return "-()"; }
        }

        public override int MinArgs
        {
            get { return 1; }
        }

        public override int MaxArgs
        {
            get { return 1; }
        }

        internal override TokenClass GetExpectedParameterClass(int index)
        {
            if (index == 0)
                return TokenClass.Value;

            return base.GetExpectedParameterClass(index);
        }

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }

    /// <summary>
    /// Function to add 2 numbers.
    /// </summary>
    internal class UltraCalcFunctionPlus : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            // in this function, we need to perform special processing to catch the date semantics
            ExcelCalcValue arg2 = numberStack.Pop();
            // The right operand is on top of the stack, so it is popped first; swapping these pops
            // would reverse operand order, which matters for subtraction, division and the date
            // rules.
            ExcelCalcValue arg1 = numberStack.Pop();

            // check to see if arg1 or arg2 is an error. If it is, we need to return
            // the error code since + operator is supposed to evaluate before the asumption rules kick in.
            if (arg1.IsError)
                return new ExcelCalcValue(arg1.ToErrorValue());
            else if (arg2.IsError)
                return new ExcelCalcValue(arg2.ToErrorValue());

            // The date checks come after the error checks, so an error operand always takes
            // precedence over date handling.
            bool arg1IsDateTime = ExcelCalcFunction.IsDateTime(arg1);
            bool arg2IsDateTime = ExcelCalcFunction.IsDateTime(arg2);

            // the rules on how to perform date addition. Note that unary + will not reach
            // this function since it is implemented by UltraCalcFunctionUnaryPLus.

            // rule 1: date + date == serial number computed by adding both dates together
            // rule 2: date + number == date is computed by adding number days to the date
            // rule 3: number + date == date is computed by adding number days to the date
            // rule 4: if there is no date operand, fall back on regular addition
            if (arg1IsDateTime || arg2IsDateTime)
            {
                DateTime resultDate;

                // With two dates, both are converted with ToInt64 and their sum is passed to the
                // DateTime constructor, which reads the value as ticks.
                if (arg1IsDateTime && arg2IsDateTime)
                    resultDate = new DateTime(arg1.ToInt64(CultureInfo.InvariantCulture) + arg2.ToInt64(CultureInfo.InvariantCulture));
                else if (arg1IsDateTime)
                {
                    double argument2;

                    // When one operand is a date, a non-numeric partner gives #NUM, not the #VALUE
                    // returned by plain addition.
                    if (arg2.ToDouble(out argument2) == false)
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

                    // The fractional part of the number moves the time of day, for example 1.5
                    // adds 36 hours. AddDays throws if the result falls outside the DateTime
                    // range.
                    resultDate = arg1.ToDateTime(CultureInfo.InvariantCulture).AddDays(argument2);
                }
                else
                {
                    double argument1;

                    if (arg1.ToDouble(out argument1) == false)
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

                    resultDate = arg2.ToDateTime(CultureInfo.InvariantCulture).AddDays(argument1);
                }

                // Any case involving a date returns a DateTime value, not a plain number.
                return new ExcelCalcValue(resultDate);
            }
            else
            {
                double dblArgument1;
                double dblArgument2;

                // The conditions short-circuit, so arg2 is converted only if arg1 converts
                // successfully. Either failure gives #VALUE.
                if (arg1.ToDouble(out dblArgument1) == false || arg2.ToDouble(out dblArgument2) == false)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
                }

                return new ExcelCalcValue(dblArgument1 + dblArgument2);
            }
        }

        public override string Name
        {
            get { return "+"; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }

        internal override TokenClass GetExpectedParameterClass(int index)
        {
            if (index == 0 || index == 1)
                return TokenClass.Value;

            return base.GetExpectedParameterClass(index);
        }

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }

    /// <summary>
    /// Function to subtract 2 numbers.
    /// </summary>
    internal class UltraCalcFunctionMinus : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue arg2 = numberStack.Pop();
            ExcelCalcValue arg1 = numberStack.Pop();

            // check to see if arg1 or arg2 is an error. If it is, we need to return
            // the error code since + operator is supposed to evaluate before the asumption rules kick in.
            if (arg1.IsError)
                return new ExcelCalcValue(arg1.ToErrorValue());
            else if (arg2.IsError)
                return new ExcelCalcValue(arg2.ToErrorValue());

            // date - date == difference of the dates
            // date - number == date moved back by number days
            // number - date = invalid
            bool arg1IsDateTime = ExcelCalcFunction.IsDateTime(arg1);
            bool arg2IsDateTime = ExcelCalcFunction.IsDateTime(arg2);

            // Only date - date and date - number are computed; number - date returns #VALUE.
            if (arg1IsDateTime || arg2IsDateTime)
            {
                long resultValue;

                // date - date == difference of the dates
                if (arg1IsDateTime && arg2IsDateTime)
                {
                    // The difference is kept as a tick count and turned back into a DateTime
                    // below, so the result is a DateTime built from the elapsed ticks rather than
                    // a day count.
                    resultValue = arg1.ToDateTime(CultureInfo.InvariantCulture).Subtract(arg2.ToDateTime(CultureInfo.InvariantCulture)).Ticks;
                }
                else if (arg1IsDateTime)
                {
                    // date - number
                    double days;
                    // As with addition, a non-numeric operand paired with a date gives #NUM.
                    if (arg2.ToDouble(out days) == false)
                        return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Num));

                    DateTime resultDate = arg1.ToDateTime(CultureInfo.InvariantCulture);
                    // Days are negated and added. A fractional value moves the time back too, for
                    // example 0.25 subtracts 6 hours.
                    resultDate = resultDate.AddDays(-days);
                    resultValue = resultDate.Ticks;
                }
                else
                {
                    // number - date
                    // this value makes no sense. The caller has passed in the arguments in the wrong order.
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
                }

                // Both date branches meet here; the number - date branch has already returned.
                return new ExcelCalcValue(new DateTime(resultValue));
            }
            else
            {
                double dblArgument1;
                double dblArgument2;

                // Same conversion rule as plain addition: both operands must convert, otherwise
                // #VALUE.
                if (arg1.ToDouble(out dblArgument1) == false || arg2.ToDouble(out dblArgument2) == false)
                {
                    return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
                }

                return new ExcelCalcValue(dblArgument1 - dblArgument2);
            }
        }

        public override string Name
        {
            get { return "-"; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }

        internal override TokenClass GetExpectedParameterClass(int index)
        {
            if (index == 0 || index == 1)
                return TokenClass.Value;

            return base.GetExpectedParameterClass(index);
        }

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }

    /// <summary>
    /// Function to multiply 2 numbers.
    /// </summary>
    internal class UltraCalcFunctionMultiply : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue arg2 = numberStack.Pop();
            ExcelCalcValue arg1 = numberStack.Pop();

            // check to see if arg1 or arg2 is an error. If it is, we need to return
            // the error code since + operator is supposed to evaluate before the asumption rules kick in.
            if (arg1.IsError)
                return new ExcelCalcValue(arg1.ToErrorValue());
            else if (arg2.IsError)
                return new ExcelCalcValue(arg2.ToErrorValue());

            double dblArgument1;
            double dblArgument2;

            // arg2 is converted first, and the condition short-circuits, so arg1 is converted only
            // if arg2 succeeds.
            if (arg2.ToDouble(out dblArgument2) == false || arg1.ToDouble(out dblArgument1) == false)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
            }

            return new ExcelCalcValue(dblArgument1 * dblArgument2);
        }

        public override string Name
        {
            get { return "*"; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }

        internal override TokenClass GetExpectedParameterClass(int index)
        {
            if (index == 0 || index == 1)
                return TokenClass.Value;

            return base.GetExpectedParameterClass(index);
        }

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }

    /// <summary>
    /// Function to divide 2 numbers.
    /// </summary>
    internal class UltraCalcFunctionDivide : BuiltInFunctionBase
    {
        /// <summary>
        /// Evaluates the result of the function.
        /// </summary>
        protected override ExcelCalcValue Evaluate(ExcelCalcNumberStack numberStack, int argumentCount)
        {
            ExcelCalcValue arg2 = numberStack.Pop();
            ExcelCalcValue arg1 = numberStack.Pop();

            // check to see if arg1 or arg2 is an error. If it is, we need to return
            // the error code since + operator is supposed to evaluate before the asumption rules kick in.
            if (arg1.IsError)
                return new ExcelCalcValue(arg1.ToErrorValue());
            else if (arg2.IsError)
                return new ExcelCalcValue(arg2.ToErrorValue());

            // Errors have already been returned above; from here on, a failed conversion gives
            // #VALUE and a zero divisor gives #DIV/0.
            double dblArgument1;
            double dblArgument2;

            // The divisor is converted first, and the zero check below runs only after both
            // conversions succeed. As a result, a non-numeric dividend gives #VALUE even when the
            // divisor is 0.
            if (arg2.ToDouble(out dblArgument2) == false || arg1.ToDouble(out dblArgument1) == false)
            {
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Value));
            }

            // div by 0 is not valid
            if (Math.Abs(dblArgument2) == 0)
                return new ExcelCalcValue(new ExcelCalcErrorValue(ExcelCalcErrorCode.Div));

            // The divisor is known to be non-zero here; Math.Abs makes -0.0 count as zero too. The
            // result can still overflow to infinity for very large quotients.
            return new ExcelCalcValue(dblArgument1 / dblArgument2);
        }

        public override string Name
        {
            get { return "/"; }
        }

        public override int MinArgs
        {
            get { return 2; }
        }

        public override int MaxArgs
        {
            get { return 2; }
        }

        internal override TokenClass GetExpectedParameterClass(int index)
        {
            if (index == 0 || index == 1)
                return TokenClass.Value;

            return base.GetExpectedParameterClass(index);
        }

        internal override TokenClass ReturnTokenClass
        {
            get { return TokenClass.Value; }
        }
    }

}
