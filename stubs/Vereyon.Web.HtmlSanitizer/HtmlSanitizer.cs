// Stand-in for Vereyon.Web.HtmlSanitizer, which the package registry does not serve: the two static
// calls that the product makes. HtmlAgilityPack parses the HTML.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace Vereyon.Web
{
    public static class HtmlSanitizer
    {
        private static readonly string[] SimpleTags = { "a", "b", "strong", "i", "em", "u", "p", "br", "span", "div", "ul", "ol", "li", "h1", "h2", "h3", "h4", "img", "table", "tr", "td", "th" };

        /// <summary>The HTML with only simple formatting tags left.</summary>
        public static string SanitizeHtml(string html)
        {
            return SanitizeHtml(html, SimpleTags);
        }

        /// <summary>
        /// The HTML with only the allowed tags left: other tags go but their text stays; scripts, styles and
        /// comments go whole; event handlers and script links go from the tags that stay, also where tabs, line
        /// breaks or spaces, which browsers ignore there, stand in the link.
        /// </summary>
        public static string SanitizeHtml(string html, string[] allowedTags)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html ?? "");
            foreach (var node in document.DocumentNode.Descendants().Reverse().ToList())
            {
                if (node.NodeType == HtmlNodeType.Comment || node.Name == "script" || node.Name == "style")
                    node.Remove();
                else if (node.NodeType == HtmlNodeType.Element && !allowedTags.Contains(node.Name))
                    node.ParentNode.RemoveChild(node, true);
                else if (node.NodeType == HtmlNodeType.Element)
                    foreach (var attribute in node.Attributes.Where(a => a.Name.StartsWith("on") || Regex.Replace(a.DeEntitizeValue, @"[\x00-\x20]", "").StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)).ToList())
                        attribute.Remove();
            }
            return document.DocumentNode.InnerHtml;
        }
    }
}
