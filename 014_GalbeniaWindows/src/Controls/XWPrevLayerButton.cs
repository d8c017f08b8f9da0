namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Without a handler of its own, takes its form's grid back to the layer above.
    /// </summary>
    public class XWPrevLayerButton : Button
    {
        protected override void OnDefaultClick()
        {
            XWGrid grid = XWNextLayerButton.FormGrid(this);
            if (grid != null) grid.PrevLayer();
        }
    }
}
