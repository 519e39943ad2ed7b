namespace SysPreviewControls.Classes
{
    /// <summary>
    /// The full type names of the messaging items the detail views show.
    /// </summary>
    public class MessageClass
    {
        public const string NoteItemNameSpace = "TORTEZA.SysMessagingItems.NoteItem";
    }
}
