namespace CarpaClient
{
    /// <summary>
    /// The answer of a yes/no GraspMessageBox.Ask: the index of the button chosen, the pages
    /// passing their buttons as { "是(Y)", "否(N)" }.
    /// </summary>
    public enum AskClosedAction
    {
        Yes = 0,
        No = 1,
    }
}
