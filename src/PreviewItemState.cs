namespace UCClientUI
{
    /// <summary>
    /// Whether an item of the preview window shows its details (Expanded) or only its header.
    /// </summary>
    public enum PreviewItemState
    {
        Expanded,
        Collapsed
    }
}
