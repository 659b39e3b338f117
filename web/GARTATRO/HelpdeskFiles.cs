using System.Web;

namespace GARTATRO.Enums
{
    /// <summary>The kind of text whose images and attachments GlobalActions handles.</summary>
    public enum TextType
    {
        Ticket,
        Knowledgebase,
        Footer,
        GlobalFooter,
        EmailTemplate,
        Template
    }

    /// <summary>The kinds of attachment that come with a text (the keys of GlobalActions.AddingAllAttachements).</summary>
    public enum TextAttachments
    {
        Dragged,
        FileCollection,
        Inline,
        Template,
        FromOtherNote
    }

    /// <summary>The folders of the website that hold helpdesk files.</summary>
    public enum LSFolder
    {
        HelpdeskFiles,
        HelpdeskTemplateFiles,
        KbFiles
    }

    public static class FolderMethods
    {
        /// <summary>
        /// The full path of the folder, ending with "/". Attachments (named by their uid) are kept in
        /// App_Data, out of the browser's reach; the pages link to template files directly.
        /// </summary>
        public static string GetPath(LSFolder folder)
        {
            switch (folder)
            {
                case LSFolder.HelpdeskFiles: return HttpRuntime.AppDomainAppPath + "App_Data/helpdeskfiles/";
                case LSFolder.HelpdeskTemplateFiles: return HttpRuntime.AppDomainAppPath + "helpdesk/templatefiles/";
                default: return HttpRuntime.AppDomainAppPath + "Knowledgebase/kbfiles/";
            }
        }
    }
}
