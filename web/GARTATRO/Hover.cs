namespace GARTATRO.Enums
{
    /// <summary>What a hover popup (hoverasset.aspx) shows.</summary>
    public enum HoverType
    {
        Asset
    }
}

namespace GARTATRO.Models
{
    /// <summary>A calendar event that a hover popup shows; the hover of an asset shows none.</summary>
    public class Event
    {
    }
}
