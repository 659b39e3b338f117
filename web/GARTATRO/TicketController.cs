using System.Data;

namespace GARTATRO
{
    /// <summary>Reads helpdesk tickets.</summary>
    public class TicketController
    {
        /// <summary>The ticket's row of htblticket (subject, tickettypeid, ticketstateid, …); a row of NULLs when there is no such ticket.</summary>
        public DataRow getTicketData(string ticketid)
        {
            var ticket = DB.ExecuteDataset("SELECT * FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
            return ticket.Rows.Count > 0 ? ticket.Rows[0] : ticket.NewRow();
        }
    }
}
