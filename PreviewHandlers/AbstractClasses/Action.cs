using System.Windows.Forms;

namespace PreviewHandlers.AbstractClasses
{
    /// <summary>
    /// Something done with an item in a preview container: a file by its path, or in-memory
    /// content through ActionParam.
    /// </summary>
    public abstract class Action
    {
        public abstract void DoAction(string p_strPath, FileType p_objFileType, Control p_objContainer);

        public abstract void DoActionParam(ActionParam p_objActionParam);
    }
}
