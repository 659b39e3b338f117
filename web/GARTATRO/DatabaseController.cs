using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace GARTATRO.Controllers
{
    public static class DatabaseController
    {
        /// <summary>Runs the command's SQL with its parameters through DB (so on either engine) and gives back the rows.</summary>
        public static DataTable ExecuteSQL(User user, SqlCommand command)
        {
            return DB.ExecuteDataset(command.CommandText, command.Parameters.Cast<SqlParameter>().Select(p => DB.NewDBParameter(p.ParameterName, p.Value)).ToArray());
        }
    }
}
