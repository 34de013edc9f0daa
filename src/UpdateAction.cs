namespace UCClientUI
{
    /// <summary>
    /// What an available update asks of the user. Callers compare the values with '>', so the
    /// order (weakest first) matters.
    /// </summary>
    public enum UpdateAction
    {
        None,
        Notify,
        Remind,
        Force
    }
}
