/*
 * Holds what registration needs for one action: its name, its implementing type and its default
 * flag, all fixed by the constructor. It also holds a group-type list that starts empty; the
 * property cannot be reassigned, but items can be added to it.
 */
using System;
using System.Collections.Generic;
using PreviewHandlers.Enums;

namespace PreviewHandlers
{
    /// <summary>
    /// A registered Action subclass with the settings of its ActionAttributes.
    /// </summary>
    public class ActionType
    {
        public ActionType(string p_strName, Type p_objAction, bool p_blIsDefault)
        {
            ActionName = p_strName;
            Action = p_objAction;
            IsDefaultAction = p_blIsDefault;
        }

        public string ActionName { get; }
        public Type Action { get; }
        public bool IsDefaultAction { get; }
        public List<GroupTypes> ActionsGroupTypes { get; } = new List<GroupTypes>();
    }
}
