namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A control that loads its value from, and saves it back to, the form's data.
    /// </summary>
    public interface IDataBoundControl
    {
        void DataBind(IFormDataController dataController);

        void SaveData(IFormDataController dataController, bool ignoreValidation);
    }
}
