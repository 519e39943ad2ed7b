/*
 * Takes a file path and opens it as a stream, or takes an in-memory stream from ActionParam. Both
 * routes then go through Show, which finds the container's pnlPreview, disposes the viewers it
 * holds, adds a new viewer of the file type's PreviewType and passes it the content and extension.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PreviewHandlers.Attributes;
using PreviewHandlers.Enums;
using PreviewHandlers.Interfaces;
using Action = PreviewHandlers.AbstractClasses.Action;

namespace PreviewHandlers
{
    /// <summary>
    /// The default action: shows the item in a new viewer of its file type's PreviewType, docked in
    /// the container's pnlPreview in place of the previous viewer. Without a file type it shows nothing.
    /// </summary>
    [ActionAttributes(ActionName = "Preview", IsDefaultAction = true, ActionsGroupTypes = new[] { GroupTypes.File })]
    public class PreviewAction : Action
    {
        public override void DoAction(string p_strPath, FileType p_objFileType, Control p_objContainer)
        {
            if (p_objFileType == null)
                return;
            // The file stream closes as soon as ShowContent returns, so a viewer must read what it
            // needs during that call; TextPreview, HTMLPreview and ImagePreview read or copy the
            // content there.
            using (Stream objContent = File.OpenRead(p_strPath))
            {
                Show(objContent, Path.GetExtension(p_strPath), p_objFileType, p_objContainer);
            }
        }

        public override void DoActionParam(ActionParam p_objActionParam)
        {
            if (p_objActionParam._parFileType == null)
                return;
            // The caller's stream is passed on as it is and is not disposed here.
            Show(p_objActionParam._PreviewParams.m_preview_stream, p_objActionParam._PreviewParams.m_preview_extension,
                p_objActionParam._parFileType, p_objActionParam._Preview_Container);
        }

        private static void Show(Stream p_objContent, string p_strExtension, FileType p_objFileType, Control p_objContainer)
        {
            // The search also looks in nested children, and [0] throws when no control named
            // pnlPreview exists under the container.
            Control objPanel = p_objContainer.Controls.Find("pnlPreview", true)[0];
            Control objViewer = (Control)Activator.CreateInstance(p_objFileType.PreviewType);
            objViewer.Dock = DockStyle.Fill;
            // Disposing a child removes it from its parent's Controls, so the count drops on each
            // pass until the panel is empty.
            while (objPanel.Controls.Count > 0)
                objPanel.Controls[0].Dispose();
            objPanel.Controls.Add(objViewer);
            ((IPreviewControl)objViewer).ShowContent(p_objContent, p_strExtension);
        }
    }
}
