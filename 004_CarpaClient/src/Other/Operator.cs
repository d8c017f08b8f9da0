namespace CarpaClient.Other
{
    /// <summary>
    /// The operator's rights that the member pages check through LimitUtils, by name.
    /// </summary>
    public static class Operator
    {
        public static class OpName
        {
            // no file numbers this right: a code of its own past every right number that a file
            // states, so no operator's rights string holds a flag for it
            public const int OModifyInitBalance = 5300;
        }
    }
}
