using System.Text;
using System.Web;
using System.Web.UI;
using GARTATRO;

namespace Ralvorix.Web.UI.GroupedTable
{
    /// <summary>A configuration page with a toolbar above its content: a title, and buttons that run client script.</summary>
    public class lsPageBase : NoViewStatePage
    {
        private string toolbarGridTitle;
        private readonly StringBuilder toolbarItems = new StringBuilder();

        public void SetToolbarGridTitle(string title)
        {
            toolbarGridTitle = title;
        }

        /// <summary>Adds a button with its image (imageHover under the mouse); left buttons line up on the left, the others on the right.</summary>
        public void ToolBarItemAdd(string text, bool left, string onclickJs, string image, string imageHover)
        {
            string images = General.PathPrefix() + "images/";
            toolbarItems.Append("<a href=\"#\" class=\"toolbaritem\" style=\"float: " + (left ? "left" : "right") + ";\" onclick=\"" + HttpUtility.HtmlAttributeEncode(onclickJs) + " return false;\">"
                + "<img src=\"" + images + image + "\" onmouseover=\"this.src='" + images + imageHover + "'\" onmouseout=\"this.src='" + images + image + "'\" alt=\"\" /> "
                + Tr.Do(text, Tr.TranslationEncoding.Html) + "</a>");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (toolbarGridTitle != null || toolbarItems.Length > 0)
            {
                writer.Write("<div class=\"toolbar\"><div class=\"toolbartitle\">" + Tr.Do(toolbarGridTitle ?? "", Tr.TranslationEncoding.Html) + "</div>" + toolbarItems + "</div>\n");
            }
            base.Render(writer);
        }
    }
}
