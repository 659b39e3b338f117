// Stand-in for HtmlParserSharp, which the package registry does not serve: SimpleHtmlParser.ParseString,
// the one call that the product makes. HtmlAgilityPack parses the HTML; the result is copied into an
// XmlDocument with the root element html, attribute values and text decoded.
using System.Xml;
using HtmlAgilityPack;

namespace HtmlParserSharp
{
    public class SimpleHtmlParser
    {
        public XmlDocument ParseString(string html)
        {
            var source = new HtmlDocument();
            source.LoadHtml(html ?? "");
            var document = new XmlDocument();
            Copy(source.DocumentNode.SelectSingleNode("/html") ?? source.DocumentNode, document.AppendChild(document.CreateElement("html")));
            return document;
        }

        private static void Copy(HtmlNode from, XmlNode to)
        {
            foreach (var node in from.ChildNodes)
            {
                if (node.NodeType == HtmlNodeType.Text)
                {
                    to.AppendChild(to.OwnerDocument.CreateTextNode(HtmlEntity.DeEntitize(node.InnerText)));
                }
                else if (node.NodeType == HtmlNodeType.Element)
                {
                    var element = to.OwnerDocument.CreateElement(XmlConvert.EncodeLocalName(node.Name));
                    foreach (var attribute in node.Attributes)
                        element.SetAttribute(XmlConvert.EncodeLocalName(attribute.Name), attribute.DeEntitizeValue);
                    Copy(node, to.AppendChild(element));
                }
            }
        }
    }
}
