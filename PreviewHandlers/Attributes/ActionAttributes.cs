using System;
using PreviewHandlers.Enums;

namespace PreviewHandlers.Attributes
{
    /// <summary>
    /// Marks an Action subclass with its name, whether it is the default action, and the group
    /// types it applies to; MainPreviewControl registers the actions by it on Load.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttributes : Attribute
    {
        public string ActionName { get; set; }
        public bool IsDefaultAction { get; set; }
        public GroupTypes[] ActionsGroupTypes { get; set; } = new GroupTypes[0];
    }
}
