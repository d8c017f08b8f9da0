namespace Galbenia.Windows.Controls
{
    public class SpeedButton : Button
    {
    }
}
