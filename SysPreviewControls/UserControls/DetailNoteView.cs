/*
 * Shows one note in a preview pane through either a read-only rich text box or a web browser,
 * stacked and both filling the control. AssignValues clears both views, then shows the HTML body
 * in the browser or else the RTF or plain body in the text box. Both public methods re-run
 * themselves on the UI thread when called from another thread, and errors are logged rather than
 * thrown.
 */
using System;
using System.Windows.Forms;
using Logger;
using GalneVan.Tools.SysMVPCommon;
using SysPreviewControls.Classes;

namespace SysPreviewControls.UserControls
{
    public class DetailNoteView : MVPUserControlView
    {
        #region Class variables

        /// <summary>
        /// Logger for exceptions of this view
        /// </summary>
        private static ExceptionLogger m_LogObj;

        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysRichTextBox.SysRichTextBox sysrichTextBox_Note;
        private System.Windows.Forms.WebBrowser webBrowser;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Constructor for class DetailNoteView
        /// </summary>
        public DetailNoteView()
        {
            InitializeComponent();
            // The logger is static, so each new view replaces the one shared by all instances.
            m_LogObj = new ExceptionLogger("DetailNoteView");
        }
        #endregion

        /// <summary>
        /// Delegate to clear the values
        /// </summary>

        internal delegate void ClearValuesDel();

        /// <summary>
        /// Delegate to assign the values
        /// </summary>
        internal delegate void f_AssignValues(object f_obj);

        /// <summary>
        /// Get data from Applogic Layer and populates in the note page.
        /// </summary>
        /// <param name="p_NoteItemObj">Contains Note item values.</param>
        public void AssignValues(object p_NoteItemObj)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run this method with the same note;
                    // returning keeps this thread off the controls.
                    Invoke(new f_AssignValues(AssignValues), new object[] { p_NoteItemObj });
                    return;
                }

                // Clearing first means a null note, another type, or a note with no body leaves
                // the views empty instead of showing the previous note.
                ClearValues();
                if (p_NoteItemObj == null)
                {
                    m_LogObj.LogError("DetailNoteView", "AssignValues", "Note object is null");
                    return;
                }
                // Convert.ToString of a Type gives its full name, compared without case; a
                // non-matching object is skipped with no log entry.
                if (Convert.ToString(p_NoteItemObj.GetType()).ToLower() == MessageClass.NoteItemNameSpace.ToLower())
                {
                    TORTEZA.SysMessagingItems.NoteItem note = (TORTEZA.SysMessagingItems.NoteItem)p_NoteItemObj;
                    // HTML wins over RTF and RTF over plain text: a note with only Body shows that
                    // text, and one with no body shows an empty box.
                    if (string.IsNullOrEmpty(note.HTMLBody))
                    {
                        sysrichTextBox_Note.Visible = true;
                        webBrowser.Visible = false;
                        if (!string.IsNullOrEmpty(note.RTFBody))
                            sysrichTextBox_Note.Rtf = note.RTFBody;
                        else if (!string.IsNullOrEmpty(note.Body))
                            sysrichTextBox_Note.Text = note.Body;
                    }
                    else
                    {
                        webBrowser.Dock = DockStyle.Fill;
                        sysrichTextBox_Note.Visible = false;
                        webBrowser.Visible = true;

                        if (!string.IsNullOrEmpty(note.HTMLBody))
                        {
                            webBrowser.Navigate("about:blank");
                            // Navigate is asynchronous: until about:blank has loaded there is no
                            // Document to clear, and DocumentText below still shows the body.
                            if (webBrowser.Document != null)
                                webBrowser.Document.Write(string.Empty);
                            webBrowser.DocumentText = note.HTMLBody;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("DetailNoteView", "AssignValues", e);
            }            
        }

        /// <summary>
        /// Clears the control values
        /// </summary>
        public void ClearValues()
        {
            try
            {
                // Called from AssignValues after marshalling, this already runs on the UI thread.
                if (InvokeRequired)
                    this.Invoke(new ClearValuesDel(ClearValues));
                else
                {
                    sysrichTextBox_Note.Rtf = string.Empty;
                    sysrichTextBox_Note.Text = string.Empty;

                    webBrowser.DocumentText = string.Empty;
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("DetailNoteView", "ClearValues", e);
            }                         
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both children fill the control at the same size, so only their Visible flags decide
        /// which one shows; the browser starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.sysrichTextBox_Note = new GalneVan.Tools.SysRichTextBox.SysRichTextBox();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(494, 465);
            this.webBrowser.TabIndex = 1;
            this.webBrowser.Visible = false;
            // 
            // sysrichTextBox_Note
            // 
            this.sysrichTextBox_Note.BackColor = System.Drawing.Color.White;
            this.sysrichTextBox_Note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysrichTextBox_Note.Location = new System.Drawing.Point(0, 0);
            this.sysrichTextBox_Note.Margin = new System.Windows.Forms.Padding(0);
            this.sysrichTextBox_Note.Name = "sysrichTextBox_Note";
            this.sysrichTextBox_Note.ReadOnly = true;
            this.sysrichTextBox_Note.Size = new System.Drawing.Size(494, 465);
            this.sysrichTextBox_Note.TabIndex = 0;
            this.sysrichTextBox_Note.Text = "";
            // 
            // DetailNoteView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.sysrichTextBox_Note);
            this.Name = "DetailNoteView";
            this.Size = new System.Drawing.Size(494, 465);
            this.ResumeLayout(false);
        }
    }
}
