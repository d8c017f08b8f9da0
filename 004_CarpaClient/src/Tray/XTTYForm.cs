using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using System.ServiceModel;
using Carpa.Collections;

namespace CarpaClient.Tray
{
    
}
