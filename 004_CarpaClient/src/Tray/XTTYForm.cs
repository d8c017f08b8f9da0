using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Tray
{
    
}
