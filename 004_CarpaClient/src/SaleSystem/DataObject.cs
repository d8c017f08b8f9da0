using System.ComponentModel;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// A row object that the business report grid binds to (BusinessReportGridRow): a property
    /// setter calls ModifyProperty with the property's name, which tells the bound controls that
    /// its value changed.
    /// </summary>
    public class DataObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void ModifyProperty(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
