/*
 * Hosts file previews inside a Windows Forms user control. When the control loads, it reads an XML
 * list of file-type groups and file types, then scans its own assembly for Action subclasses and
 * registers them as action types. Preview_File and Preview_Object later turn a file extension into
 * a search pattern, pick the single matching file type and the single default action, and create
 * that action to do the preview, passing this control as its container. The three lists are filled
 * only by the Load handler, so a preview asked for before Load does nothing but still reports
 * true. Errors are logged through one static logger shared by every instance, and most methods
 * return a fallback instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using PreviewHandlers.PreviewControls;
using PreviewHandlers.Enums;
using PreviewHandlers.Attributes;
using System.Reflection;
using Action = PreviewHandlers.AbstractClasses.Action;


namespace PreviewHandlers
{
    public class MainPreviewControl : UserControl
    {
		#region *********************Variable Declaration**********************
        /// <summary>
        /// Static, so one logger is shared by every instance of this control; each catch block
        /// below reports through it with CLASS_NAME and a method label.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
		#endregion

        #region *************Constants******************************
        /// <summary>
        /// Serves both as the source label in every log call and as the control's Name set in
        /// InitializeComponent.
        /// </summary>
        public const string CLASS_NAME = "MainPreviewControl";
        #endregion

        #region *************Local Member Variables******************************
        /// <summary>
        /// Created in InitializeComponent and docked to fill the control; DisposeControls disposes
        /// its nested children and then the panel itself.
        /// </summary>
        private System.Windows.Forms.Panel pnlPreview;
        /// <summary>
        /// Filled from the XML by ReadFileTypesandGroups; the preview methods look up entries by
        /// SearchCriteria and use one only when exactly one entry matches.
        /// </summary>
        List<FileType> fileTypes = new List<FileType>();
        /// <summary>
        /// Each group is added before its file types are read, so a group stays listed even when
        /// reading its file types fails part way.
        /// </summary>
        List<FileTypeGroup> groups = new List<FileTypeGroup>();
        /// <summary>
        /// Filled by the reflection scan in the Load handler; the preview methods need exactly one
        /// entry with IsDefaultAction set, otherwise they do nothing.
        /// </summary>
        List<ActionType> actionTypes = new List<ActionType>(); 



        /// <summary>
        /// Resolved beside the executing assembly with backslash separators written in, e.g. an
        /// assembly in C:\App\bin gives C:\App\bin\XML\PreviewFileTypes.xml.
        /// </summary>
        string m_FileTypesXML_Path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
            "\\XML\\PreviewFileTypes.xml";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region *************Constructor******************************
        /// <summary>
        /// Only builds the designer layout; the data lists stay empty until the Load event runs.
        /// </summary>
        public MainPreviewControl()
        {
            // InitializeComponent also wires MainPreviewControl_Load to the Load event, which is
            // where the configuration is read and the actions are registered.
            InitializeComponent();            
          
        }

        #endregion
    
        #region *************Methods******************************
        /// <summary>
        /// Runs when the control loads. It reads the file-type configuration first, then registers
        /// action types, and logs any error instead of letting it reach the hosting form.
        /// </summary>
        private void MainPreviewControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors in the XML read are logged inside CreateFileTypesGroups itself, so a bad
                // configuration file does not stop the action scan that follows.
                CreateFileTypesGroups(); //Creates FileType Groups. This is for the interface used 
                //Use the defined action to create Action Types.
                foreach (Type tp in Assembly.GetExecutingAssembly().GetTypes())
                {
                    // Matches only direct subclasses of Action; a class that derives from another
                    // Action subclass is not registered.
                    if (tp.BaseType == typeof(Action))
                    {
                        // Each matched type must carry ActionAttributes. Without it the attribute
                        // array is empty, indexing [0] throws, and the catch below ends the scan,
                        // so types after it are not registered.
                        string strName = ((ActionAttributes)tp.GetCustomAttributes(typeof(ActionAttributes), true)[0]).ActionName;
                        bool blIsDefault = ((ActionAttributes)tp.GetCustomAttributes(typeof(ActionAttributes), true)[0]).IsDefaultAction;
                        GroupTypes[] arrGrpTypes = ((ActionAttributes)tp.GetCustomAttributes(typeof(ActionAttributes), true)[0]).ActionsGroupTypes;
                        // The default flag comes from the attribute; the preview methods later
                        // pick the one action type marked as default.
                        ActionType objActionType = new ActionType (strName,tp,blIsDefault);
                        // Copies the attribute's group types into the ActionType's own list one at
                        // a time, keeping their order.
                        foreach (GroupTypes grType in arrGrpTypes)
                        {
                            objActionType.ActionsGroupTypes.Add(grType);
                        }
                        // Types are added in the order reflection returns them; nothing here
                        // checks that only one of them is marked as default.
                        actionTypes.Add(objActionType);
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " MainPreviewControl_Load ", ex);
            }


        }

        /// <summary>
        /// Thin wrapper that keeps any error from the XML read inside this method and logs it under
        /// its own label.
        /// </summary>
        private void CreateFileTypesGroups()
        {
            try
            {
                ReadFileTypesandGroups(); //Reads the Configuration XML that contains file types List
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " CreateFileTypesGroups", ex);
            }
        }
      
        /// <summary>
        /// Walks every FileTypeGroup element under a Category under FileTypes. Each one becomes a
        /// FileTypeGroup in groups, and each element nested inside it becomes a FileType in
        /// fileTypes. Only the eight GroupName values in the switch are read; a group with any
        /// other name is skipped together with its file types.
        /// </summary>
        private void ReadFileTypesandGroups()
        {
            try
            {
                // ReadXMLFile returns null when loading fails; the Descendants call below then
                // throws, the outer catch logs it, and groups and fileTypes stay empty.
                System.Xml.Linq.XDocument m_srootNode = ReadXMLFile(m_FileTypesXML_Path);
                // Chained Descendants calls search at any depth, so FileTypeGroup elements need
                // not be direct children of Category, nor Category of FileTypes.
                var leafNode = from el in m_srootNode.Descendants("FileTypes").Descendants("Category").Descendants("FileTypeGroup")
                               select el;


                foreach (var el in leafNode)
                {

                    // Attribute(...) returns null when the attribute is absent, so a group without
                    // GroupName is passed over and the groups after it still load.
                    if (el.Attribute("GroupName") != null)
                    {
                        // The match is exact and case-sensitive, so "pdf" or "Pdf" falls through
                        // every case and that group is ignored.
                        switch (el.Attribute("GroupName").Value)
                        {
                            // Each case below runs the same steps and differs only in the local
                            // variable that holds the group; a change to one case must be repeated
                            // in the other seven.
                            case "PDF":
                                FileTypeGroup grPDF = new FileTypeGroup();
                                grPDF.GroupName = el.Attribute("GroupName").Value;
                                // The same rule applies to GroupType, ShowInExplorer and
                                // HeaderName. If one is missing, that property keeps its default
                                // and the group still loads.
                                if (el.Attribute("GroupType") != null)
                                {
                                    grPDF.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    // Convert.ToBoolean accepts only "True" or "False" in any
                                    // letter case. Any other text throws here, outside the inner
                                    // try, so the outer catch ends the whole read and later groups
                                    // are not loaded.
                                    grPDF.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grPDF.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                // Added before its file types are read, so the group is kept even
                                // if the loop below fails.
                                groups.Add(grPDF);
                                try
                                {
                                    // Descendants returns nested elements at every depth, not just
                                    // direct children, so every element inside this group, however
                                    // deep, becomes a FileType.
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        // Attribute returns null for a missing attribute, and
                                        // reading .Value on that throws. Each nested element
                                        // therefore needs Description, SearchCriteria, PreviewType
                                        // and FileTypeGroupName; a missing one sends control to
                                        // the inner catch, which skips the rest of this group's
                                        // file types.
                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            // SearchCriteria is stored as written. The preview
                                            // methods compare it exactly with a lowercase pattern
                                            // such as "*.pdf", so an entry written as "*.PDF"
                                            // never matches.
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            // GetPreviewType maps the text to a control type and
                                            // falls back to HTMLPreview for unknown names.
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        // Only the presence of this attribute matters; its value
                                        // is never compared, and the file type is always tied to
                                        // the enclosing group.
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grPDF;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Logs the error, and the outer loop moves on to the next
                                    // FileTypeGroup; file types read before the failure stay in
                                    // fileTypes.
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            // Same steps as the PDF case, with the file types tied to grIMG.
                            case "Images":
                                FileTypeGroup grIMG = new FileTypeGroup();
                                grIMG.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grIMG.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grIMG.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grIMG.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grIMG);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grIMG;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            // The group name "Other" is matched only here; the PreviewType string
                            // "Other" is a separate case in GetPreviewType.
                            case "Other":
                                FileTypeGroup grOT = new FileTypeGroup();
                                grOT.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grOT.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grOT.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grOT.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grOT);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grOT;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            // Same steps again, with the group and its file types going through
                            // grVIDEO.
                            case "Video":
                                FileTypeGroup grVIDEO = new FileTypeGroup();
                                grVIDEO.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grVIDEO.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grVIDEO.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grVIDEO.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grVIDEO);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grVIDEO;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            case "Audio":
                                FileTypeGroup grAUDIO = new FileTypeGroup();
                                grAUDIO.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grAUDIO.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grAUDIO.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grAUDIO.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grAUDIO);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grAUDIO;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            case "Text":
                                FileTypeGroup grTXT = new FileTypeGroup();
                                grTXT.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grTXT.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grTXT.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grTXT.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grTXT);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grTXT;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            case "HTML":
                                FileTypeGroup grHTML = new FileTypeGroup();
                                grHTML.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grHTML.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grHTML.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grHTML.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grHTML);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grHTML;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            case "EML":
                                FileTypeGroup grEML = new FileTypeGroup();
                                grEML.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grEML.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grEML.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grEML.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grEML);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grEML;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                            // The last case; a GroupName matching none of the cases leaves the
                            // switch without adding anything.
                            case "Office":
                                FileTypeGroup grOF = new FileTypeGroup();
                                grOF.GroupName = el.Attribute("GroupName").Value;
                                if (el.Attribute("GroupType") != null)
                                {
                                    grOF.GroupType = GetGroupType(el.Attribute("GroupType").Value);
                                }
                                if (el.Attribute("ShowInExplorer") != null)
                                {
                                    grOF.ShowInExplorer = Convert.ToBoolean(el.Attribute("ShowInExplorer").Value);
                                }
                                if (el.Attribute("HeaderName") != null)
                                {
                                    grOF.HeaderName = el.Attribute("HeaderName").Value;
                                }
                                groups.Add(grOF);
                                try
                                {
                                    var elSub = el.Descendants();
                                    foreach (var ftType in elSub)
                                    {
                                        FileType ft = new FileType();

                                        if (ftType.Attribute("Description").Value != null)
                                        {
                                            ft.Description = ftType.Attribute("Description").Value;
                                        }
                                        if (ftType.Attribute("SearchCriteria").Value != null)
                                        {
                                            ft.SearchCriteria = ftType.Attribute("SearchCriteria").Value;
                                        }
                                        if (ftType.Attribute("PreviewType").Value != null)
                                        {
                                            ft.PreviewType = GetPreviewType(ftType.Attribute("PreviewType").Value);
                                        }
                                        if (ftType.Attribute("FileTypeGroupName").Value != null)
                                        {
                                            ft.Group = grOF;
                                        }
                                        fileTypes.Add(ft);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.LogError(CLASS_NAME, " ReadFileTypesandGroups foreach SubNodes", ex);
                                }
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the per-group inner try, such as a null document or a
                // bad ShowInExplorer value; groups read before the failure are kept.
                m_objLogFile.LogError(CLASS_NAME, " showSettingsWindow() Reading Configurable settings xml File ", ex);
            }
        }

       

        /// <summary>
        /// Maps a PreviewType string from the XML to the control class that will show the preview.
        /// The match is exact and case-sensitive; "Other" and any unrecognised value, e.g.
        /// "pdfpreview", give HTMLPreview.
        /// </summary>
        private Type GetPreviewType(string p_strPreviewType)
        {
            try
            {
                switch (p_strPreviewType)
                {
                    case "EMLPreview":
                        return typeof(EMlPreview);
                    case "HTMLPreview":
                        return typeof(HTMLPreview);
                    case "ImagePreview":
                        return typeof(ImagePreview);
                    case "MediaPreview":
                        return typeof(MediaPreview);
                    case "OfficeFilesPreviewControl":
                        return typeof(OfficeFilesPreviewControl);
                    case "PdfPreview":
                        return typeof(PdfPreview);
                    case "TextPreview":
                        return typeof(TextPreview);
                    case "Other":
                        return typeof(HTMLPreview);
                    default:
                        return typeof(HTMLPreview);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " GetPreviewType ", ex);
            }
            // Reached only if the switch throws, and returns the same fallback as the default
            // case.
            return typeof(HTMLPreview);
        }

        /// <summary>
        /// Turns a GroupType string into a GroupTypes value by comparing it with each checked enum
        /// name in turn. The comparison is case-sensitive, so anything unmatched, including "file",
        /// gives GroupTypes.File.
        /// </summary>
        private GroupTypes GetGroupType(string p_strGrpType)
        {
            try
            {

                // An enum value's ToString gives its name, e.g. GroupTypes.FolderUp gives
                // "FolderUp", which is what the XML text must equal.
                if (GroupTypes.File.ToString() == p_strGrpType) return GroupTypes.File;
                else if (GroupTypes.Drive.ToString() == p_strGrpType) return GroupTypes.Drive;
                else if (GroupTypes.Folder.ToString() == p_strGrpType) return GroupTypes.Folder;
                else if (GroupTypes.FolderUp.ToString() == p_strGrpType) return GroupTypes.FolderUp;


            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, " GetGroupType", ex);
            }
            // This is also the result for any string that names none of the four checked values,
            // so callers cannot tell an unknown string from File.
            return GroupTypes.File;//Just to return some value finally
        }

        /// <summary>
        /// Loads an XML document from a path. On any failure the error is logged and null is
        /// returned, so callers must allow for null.
        /// </summary>
        private System.Xml.Linq.XDocument ReadXMLFile(string p_strFilePath)
        {
            string strMethodName = "ReadXMLFile";
            System.Xml.Linq.XDocument objRootNode = null;
            try
            {
                // XDocument.Load throws for a missing file or for malformed XML; both are caught
                // below.
                objRootNode = System.Xml.Linq.XDocument.Load(p_strFilePath);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, strMethodName, ex);
            }
            return objRootNode;
        }
        
        #endregion

        #region Preview File methods

        /// <summary>
        /// Previews a file on disk. It finds the file's FileType from its extension, finds the
        /// default action, creates a new instance of it and calls DoAction with the path, the file
        /// type and this control. Returns false only when an exception is thrown; true does not
        /// mean a preview was shown.
        /// </summary>
        public bool Preview_File(string File_Path)
        {
            FileType objFileType = null;
            try
            {
                System.IO.FileInfo objFile = new FileInfo(File_Path);
                // Extension keeps the dot, e.g. C:\Docs\Report.PDF gives ".PDF", lower-cased to
                // ".pdf", so Criteria is "*.pdf"; a file without an extension gives just "*".
                string Criteria = "*" + objFile.Extension.ToLower();
                var r = from a in fileTypes
                        where a.SearchCriteria == Criteria
                        select a;
                // Exactly one match is needed; no match, or a duplicate entry in the XML, leaves
                // objFileType null, and the action still runs with null.
                if (r.Count() == 1)
                {
                    objFileType = r.First();
                }
                // Only IsDefaultAction is checked; neither the file type nor the action's group
                // types take part in choosing the action.
                var act = from a in actionTypes
                          where a.IsDefaultAction == true
                          select a;
                // With no default action, or more than one, nothing is previewed and the method
                // still returns true; the same happens before the Load handler has run.
                if (act.Count() == 1)
                {
                    // A new action instance is built on every call, so the action type needs a
                    // public parameterless constructor, and no instance state carries over between
                    // previews.
                    Type tp = act.First().Action;                 
                    ((Action)Activator.CreateInstance(tp)).DoAction(File_Path, objFileType, this);
                }                
                return true;
            }
            catch (Exception ex)
            {
                // A null or empty path makes FileInfo throw and lands here; errors thrown inside
                // DoAction end up here as well.
                m_objLogFile.LogError(CLASS_NAME, "Preview_File", ex);
                return false;
            }
        }

        /// <summary>
        /// Same lookup as Preview_File, but the extension comes from the PreviewParam, and the
        /// action receives everything bundled in an ActionParam through DoActionParam.
        /// </summary>
        public bool Preview_Object(PreviewParam p_object)
        {
            FileType objFileType = null;
            ActionParam action_param = null;
            try
            {
                // m_preview_extension must include its leading dot, as FileInfo.Extension does, to
                // form patterns like "*.pdf"; a null extension throws and the method returns
                // false.
                string Criteria = "*" + p_object.m_preview_extension.ToLower();
                var r = from a in fileTypes
                        where a.SearchCriteria == Criteria
                        select a;
                if (r.Count() == 1)
                {
                    objFileType = r.First();
                }
                var act = from a in actionTypes
                          where a.IsDefaultAction == true
                          select a;
                // Same rule as Preview_File: without exactly one default action nothing happens
                // and true is returned.
                if (act.Count() == 1)
                {
                    // The bundle carries the original parameters, the matched file type (which may
                    // be null) and this control as the preview container.
                    action_param = new ActionParam();
                    action_param._PreviewParams = p_object;
                    action_param._parFileType = objFileType;
                    action_param._Preview_Container = this;
                    Type tp = act.First().Action;                    
                    ((Action)Activator.CreateInstance(tp)).DoActionParam(action_param);
                }               
                return true;
            }
            catch (Exception ex)
            {
                // Any error, including one thrown by the action, is logged and reported as false.
                m_objLogFile.LogError(CLASS_NAME, "Preview_File", ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the panel's nested child controls, then the panel itself. Dispose calls this
        /// inside a try, so errors here do not stop base disposal.
        /// </summary>
        public void DisposeControls()
        {
            if (pnlPreview != null)
            {
                DisposeAll(pnlPreview.Controls);
            }
            pnlPreview.Dispose();

        }
        #region Disposing
        /// <summary>
        /// Walks a control tree depth-first. A control that has children is descended into and is
        /// not disposed here, while a control without children is disposed. Any exception ends the
        /// walk silently.
        /// </summary>
        protected void DisposeAll(Control.ControlCollection ctrls)
        {
            try
            {

                if (ctrls != null)
                {
                    foreach (Control ctrl in ctrls)
                    {
                        // The Count test decides between recursing into a container and disposing
                        // a leaf control.
                        if (ctrl.Controls != null && ctrl.Controls.Count > 0)
                        {

                            DisposeAll(ctrl.Controls);
                        }
                        else
                            ctrl.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                //Do nothing here
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this step is
            // skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                // Runs on both the disposing and the finalizer path; errors are swallowed so that
                // base.Dispose is always reached.
                DisposeControls();
            }
            catch (Exception)
            {
                //Do nothing here
            }
            // Called last, after the child controls have been handled.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlPreview
            // 
            this.pnlPreview.AutoScroll = true;
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreview.Location = new System.Drawing.Point(0, 0);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(626, 361);
            this.pnlPreview.TabIndex = 0;
            // 
            // MainPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPreview);
            this.Name = CLASS_NAME;
            this.Size = new System.Drawing.Size(626, 361);
            this.Load += new System.EventHandler(this.MainPreviewControl_Load);
            this.ResumeLayout(false);
        }
        #endregion


    }
}
