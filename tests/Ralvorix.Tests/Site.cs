using System;
using System.Data.SqlServerCe;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Ralvorix.Tests
{
    /// <summary>The running site (RALVORIX_URL) and its database (RALVORIX_DB), as scripts/test.sh starts them.</summary>
    public static class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("RALVORIX_URL") ?? "http://127.0.0.1:8481/";
        public static readonly string Database = Environment.GetEnvironmentVariable("RALVORIX_DB");

        /// <summary>A browser of one user: his own cookies, so his own session.</summary>
        public static HttpClient Browser(string user)
        {
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = new Uri(Url) };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes("RALVORIX\\" + user + ":" + user)));
            return client;
        }

        public static string Get(HttpClient browser, string path, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var response = browser.GetAsync(path).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            if (response.StatusCode != expected) throw new Exception(path + " answered " + (int)response.StatusCode + ": " + body);
            return body;
        }

        public static int Sql(string sql, params object[] values)
        {
            using (var connection = new SqlCeConnection("Data Source=" + Database))
            using (var command = new SqlCeCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.Add(new SqlCeParameter("@p" + i, values[i] ?? DBNull.Value));
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var connection = new SqlCeConnection("Data Source=" + Database))
            using (var command = new SqlCeCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static void Grant(string user, string permission)
        {
            Sql("DELETE FROM tsysWebUserRights WHERE Userdomain = 'RALVORIX' AND Username = @p0 AND Permission = @p1", user, permission);
            Sql("INSERT INTO tsysWebUserRights (Userdomain, Username, Permission) VALUES ('RALVORIX', @p0, @p1)", user, permission);
        }
    }
}
