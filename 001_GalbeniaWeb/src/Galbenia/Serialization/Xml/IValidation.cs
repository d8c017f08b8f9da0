namespace Galbenia.Serialization.Xml
{
    /// <summary>
    /// An object read by XmlSerializer that checks itself once its attributes are read.
    /// </summary>
    public interface IValidation
    {
        void Validate(ValidationHelper helper);
    }
}
