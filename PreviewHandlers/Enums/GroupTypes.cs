namespace PreviewHandlers.Enums
{
    /// <summary>
    /// The kinds of explorer entry a file-type group or an action applies to.
    /// </summary>
    public enum GroupTypes
    {
        File,
        Drive,
        Folder,
        FolderUp
    }
}
