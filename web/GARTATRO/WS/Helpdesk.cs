using System.Data;

namespace GARTATRO.WS
{
    public static class Helpdesk
    {
        /// <summary>The helpdesk user's row of htblusers (uid is his userid); no rows when there is no such user.</summary>
        public static DataTable GetHelpdeskUserInfo(User user, string uid)
        {
            return DB.ExecuteDataset("SELECT htblusers.* FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", uid));
        }
    }
}
