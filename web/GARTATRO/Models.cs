namespace GARTATRO.Models
{
    /// <summary>A helpdesk team; Agent keeps the teams it belongs to by their ID.</summary>
    public class Team
    {
    }

    /// <summary>A helpdesk custom field; CustomFieldValue keeps the fields it is linked to by their ID.</summary>
    public class HDCustomField
    {
    }
}
