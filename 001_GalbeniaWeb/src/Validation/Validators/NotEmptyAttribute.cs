namespace Galbenia.Web.Validation.Validators
{
    /// <summary>
    /// The value must be given: not null, not empty text.
    /// </summary>
    public sealed class NotEmptyAttribute : ValidatorAttribute
    {
        protected override bool IsValid(object value)
        {
            return value != null && !(value is string && ((string)value).Length == 0);
        }

        protected override string DefaultMessage
        {
            get { return "“{0}”不能为空"; }
        }

        protected override string RuleName
        {
            get { return "notEmpty"; }
        }
    }
}
