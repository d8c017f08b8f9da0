using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public delegate void AfterSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject data);//选择或者回车之后
}
