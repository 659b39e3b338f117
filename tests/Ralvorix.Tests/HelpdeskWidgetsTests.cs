using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk, RSS and news widgets of the dashboard, over HTTP against the running site.</summary>
    public class HelpdeskWidgetsTests
    {
        private static int AgentID => Convert.ToInt32(Site.Scalar("SELECT htblagents.agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.username = 'agent'"));

        /// <summary>Posts a widget's settings form as the browser does (a postback: __VIEWSTATE is there).</summary>
        internal static string Post(HttpClient browser, string path, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("__VIEWSTATE", "") };
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            var response = browser.PostAsync(path, new FormUrlEncodedContent(form)).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, path + ": " + body);
            return body;
        }

        /// <summary>A viewer who may use the website (or the user of the browser given) is sent to noaccess.aspx with the permissions he lacks.</summary>
        internal static void AssertTurnedAway(string path, string permissions, HttpClient browser = null)
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            var response = (browser ?? Site.Browser("viewer")).GetAsync(path).Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/noaccess.aspx?failed=1&permissions=" + permissions, response.Headers.Location.OriginalString);
        }

        private static void Ticket(string subject, string columns, params object[] values)
        {
            Site.Sql("INSERT INTO htblticket (subject, " + columns + ") VALUES (@p0" + string.Concat(values.Select((value, i) => ", @p" + (i + 1))) + ")",
                new object[] { "h11 " + subject }.Concat(values).ToArray());
        }

        private static void TicketsAndStates()
        {
            Site.Sql("DELETE FROM htblticket WHERE subject LIKE 'h11 %'");
            Site.Sql("DELETE FROM htblticketstates WHERE ticketstateid IN (1101, 1102, 1103)");
            Site.Sql("INSERT INTO htblticketstates (ticketstateid, closed, statename) VALUES (1101, 0, 'h11 open'), (1102, 1, 'h11 closed'), (1103, 0, 'h11 waiting')");
        }

        [Fact]
        public void HelpdeskNewsShowsTheEnabledNewsSanitized()
        {
            Site.Sql("DELETE FROM htblnewsLang WHERE message LIKE 'h11 %'");
            Site.Sql("DELETE FROM htblnews WHERE message LIKE 'h11 %'");
            Site.Sql("INSERT INTO htblnews (type, enabled, message) VALUES (2, 1, 'h11 plain news'), (5, 1, 'h11 untranslated'), (3, 0, 'h11 switched off')");
            Site.Sql("INSERT INTO htblnewsLang (newsid, language, message) SELECT newsid, 'en', 'h11 <b>bold</b><script>evil()</script><a href=\"jav&#x09;ascript:alert(3)\">x</a><a href=\"https://example.test/a b\">y</a>' FROM htblnews WHERE message = 'h11 untranslated'");

            string page = Site.Get(Site.Browser("agent"), "Widgets/HelpdeskNews.aspx?TabControlID=1101");
            Assert.Contains("$('#WTitle1101', window.top.document).text('News');", page);
            Assert.Contains("images/p2.png\"/>", page);
            Assert.Contains("<td width=\"100%\">h11 plain news</td>", page);
            Assert.Contains("<td width=\"100%\">h11 <b>bold</b><a>x</a><a href=\"https://example.test/a b\">y</a></td>", page);
            Assert.DoesNotContain("evil()", page);
            Assert.DoesNotContain("images/p5.png", page);
            Assert.DoesNotContain("switched off", page);
        }

        [Fact]
        public void MonthlyTicketsCountsTheTicketsOfTheChosenYearPerPriority()
        {
            TicketsAndStates();
            Site.Sql("DELETE FROM htblpriorities WHERE priority = 1101");
            Site.Sql("INSERT INTO htblpriorities (priority, name) VALUES (1101, 'h11 urgent')");
            Ticket("march", "priority, date", 1101, new DateTime(2015, 3, 5));
            Ticket("march too", "priority, date", 1101, new DateTime(2015, 3, 20));
            Ticket("december", "priority, date", 1101, new DateTime(2015, 12, 31, 23, 0, 0));
            Ticket("next year", "priority, date", 1101, new DateTime(2016, 1, 1));
            Ticket("spam", "priority, date, spam", 1101, new DateTime(2015, 3, 5), true);

            var agent = Site.Browser("agent");
            Post(agent, "Widgets/MonthlyTickets.aspx?TabControlID=1102", "monthwidgettype", "2", "monthwidgetyear", "2015");
            string page = Site.Get(agent, "Widgets/MonthlyTickets.aspx?TabControlID=1102");
            Assert.Contains("text('Tickets per month 2015')", page);
            Assert.Contains("<tr><td>h11 urgent</td><td>0</td><td>0</td><td>2</td>" + string.Concat(Enumerable.Repeat("<td>0</td>", 8)) + "<td>1</td></tr>", page);

            AssertTurnedAway("Widgets/MonthlyTickets.aspx", "Agent%20Permissions");
        }

        [Fact]
        public void RssSearchAnswersTheChosenFeed()
        {
            var admin = Site.Browser("admin");
            Assert.Equal("{\"Error\":false,\"Emsg\":\"\",\"AddedRows\":[[\"http://feeds.example/news\"]]}",
                Post(admin, "Widgets/RSS_search.aspx", "selectedrss", "http://feeds.example/news").Trim());
            Assert.Equal("{\"Error\":true,\"Emsg\":\"\",\"AddedRows\":[[\"\"]]}", Post(admin, "Widgets/RSS_search.aspx", "selectedrss", "").Trim());
        }

        [Fact]
        public void RssShowsTheSavedFeedInEachLayout()
        {
            string feedUrl = new UriBuilder(Site.Url) { Port = new Uri(Site.Url).Port + 8, Path = "h11feed/" }.Uri.ToString();
            var server = new HttpListener();
            server.Prefixes.Add(feedUrl);
            server.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    var context = server.GetContext();
                    using (var writer = new StreamWriter(context.Response.OutputStream))
                        writer.Write("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>h11 feed</title>"
                            + "<item><title>h11 first &amp; news</title><link>http://feeds.example/1</link><description>&lt;p&gt;Body &lt;img src=\"http://feeds.example/a.png\"&gt; one&lt;script&gt;evil()&lt;/script&gt;&lt;/p&gt;</description></item>"
                            + "<item><title>h11 second</title><link>http://feeds.example/2</link><description>Two</description></item></channel></rss>");
                }
            });
            try
            {
                var agent = Site.Browser("agent");
                var layouts = new Dictionary<string, string>
                {
                    { "1", "<b>h11 first &amp; news</b></a><br />Body  one</div>" },
                    { "2", "<b>h11 first &amp; news</b></a><br /></div>" },
                    { "3", "<b>h11 first &amp; news</b></a><br /><p>Body <img src=\"http://feeds.example/a.png\"> one</p></div>" },
                    { "5", "<div class=\"rssitem\">\n        <p>Body <img src=\"http://feeds.example/a.png\"> one</p></div>" },
                    { "4", "<a href=\"http://feeds.example/1\" target=\"_blank\"><img src=\"http://feeds.example/a.png\" alt=\"\" /></a></div>" }
                };
                foreach (var layout in layouts)
                {
                    Post(agent, "Widgets/rss.aspx?TabControlID=1103", "FeedUrl", feedUrl, "FeedCount", "5", "layout", layout.Key, "refresh", "30", "save", "Save Settings");
                    string page = Site.Get(agent, "Widgets/rss.aspx?TabControlID=1103").Replace("\r\n", "\n");
                    Assert.Contains("text('h11 feed')", page);
                    Assert.Contains(layout.Value, page);
                    Assert.DoesNotContain("evil()", page);
                    Assert.Contains("<option selected=\"selected\" value=\"" + layout.Key + "\">", page);
                    Assert.Contains("1800000);", page);
                }
                Post(agent, "Widgets/rss.aspx?TabControlID=1103", "FeedUrl", feedUrl, "FeedCount", "5", "layout", "1", "refresh", "", "save", "Save Settings");
                Assert.Contains("3600000);", Site.Get(agent, "Widgets/rss.aspx?TabControlID=1103"));
            }
            finally
            {
                server.Close();
            }
            AssertTurnedAway("Widgets/rss.aspx", "Asset management%20or%20Agent%20Permissions");
        }

        [Fact]
        public void NewTicketOffersTheNewTicketButton()
        {
            string page = Site.Get(Site.Browser("agent"), "Widgets/newticket.aspx?TabControlID=1104");
            Assert.Contains("$('#WTitle1104', window.top.document).text('New ticket');", page);
            Assert.Contains("<a href=\"/helpdesk/NewTicket.aspx?tid=-5\" class=\"btn\"", page);

            AssertTurnedAway("Widgets/newticket.aspx", "Asset management%20or%20Agent%20Permissions");
        }

        [Fact]
        public void TasksShowTheEventRemindersAndKeepTheCachedDueTimes()
        {
            Site.Grant("agent", "EditOwnHelpdeskEvents");
            int userId = Convert.ToInt32(Site.Scalar("SELECT userid FROM htblusers WHERE username = 'agent'"));
            Site.Sql("DELETE FROM htbleventreminders WHERE userid = @p0", userId);
            Site.Get(Site.Browser("agent"), "Widgets/tasks.aspx");
            var due = DateTime.Now.AddSeconds(3);
            Site.Sql("INSERT INTO htbleventreminders (userid, description, due) VALUES (@p0, 'h11 call Bob & Alice', @p1)", userId, due);

            var agent = Site.Browser("agent");
            string dueText = due.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Contains("<td>h11 call Bob &amp; Alice</td><td>Due " + dueText + "</td>", Site.Get(agent, "Widgets/tasks.aspx"));
            Thread.Sleep(due.AddSeconds(1) - DateTime.Now);
            Assert.Contains("<td>h11 call Bob &amp; Alice</td><td>Overdue since " + dueText + "</td>", Site.Get(agent, "Widgets/tasks.aspx"));

            Site.Sql("DELETE FROM tsysWebUserRights WHERE Username = 'agent' AND Permission = 'EditOwnHelpdeskEvents'");
            Assert.Contains("No reminders", Site.Get(Site.Browser("agent"), "Widgets/tasks.aspx"));
        }

        [Fact]
        public void UnresolvedListsTheOpenTicketsByTheChosenDeadlines()
        {
            TicketsAndStates();
            Ticket("late answer", "ticketstateid, initialdue, resolutiondue", 1101, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(5));
            Ticket("soon resolved", "ticketstateid, resolutiondue", 1101, DateTime.Now.AddHours(1));
            Ticket("closed", "ticketstateid, resolutiondue", 1102, DateTime.Now.AddHours(-2));
            Ticket("no deadline", "ticketstateid", 1101);

            var agent = Site.Browser("agent");
            string page = Post(agent, "Widgets/Unresolved.aspx?TabControlID=1105", "initial", "on", "resolved", "on", "slawidgetheight", "240");
            Assert.Contains("max-height: 240px;", page);
            Assert.Contains("h11 late answer</a></td>\n                <td class=\"overdue\">-0d 1h 0m</td>", page);
            Assert.True(page.IndexOf("h11 late answer") < page.IndexOf("h11 soon resolved"), page);
            Assert.DoesNotContain("h11 closed", page);
            Assert.DoesNotContain("h11 no deadline", page);

            Post(agent, "Widgets/Unresolved.aspx?TabControlID=1105", "resolved", "on", "slawidgetheight", "240");
            page = Site.Get(agent, "Widgets/Unresolved.aspx?TabControlID=1105");
            Assert.Contains("h11 late answer</a></td>\n                <td class=\"intime\">0d 4h 59m</td>", page);
            Assert.True(page.IndexOf("h11 soon resolved") < page.IndexOf("h11 late answer"), page);

            AssertTurnedAway("Widgets/Unresolved.aspx", "Agent%20Permissions");
        }

        [Fact]
        public void FollowUpListsTheAgentsOrAllFollowUps()
        {
            TicketsAndStates();
            Ticket("follow mine", "agentid, followup", AgentID, DateTime.Today.AddDays(1));
            Ticket("follow other", "agentid, followup", 999, DateTime.Today);
            Ticket("no follow", "agentid", AgentID);

            var agent = Site.Browser("agent");
            string page = Post(agent, "Widgets/FollowUp.aspx?TabControlID=1106", "report", "1", "height", "220");
            Assert.Contains("h11 follow mine", page);
            Assert.DoesNotContain("h11 follow other", page);
            Assert.DoesNotContain("h11 no follow", page);

            Post(agent, "Widgets/FollowUp.aspx?TabControlID=1106", "report", "2", "height", "220");
            page = Site.Get(agent, "Widgets/FollowUp.aspx?TabControlID=1106");
            Assert.Contains("<option value=\"2\" selected=\"selected\">All follow ups</option>", page);
            Assert.Contains("max-height: 220px;", page);
            Assert.True(page.IndexOf("h11 follow other") < page.IndexOf("h11 follow mine"), page);

            AssertTurnedAway("Widgets/FollowUp.aspx", "Agent%20Permissions");
        }

        [Fact]
        public void GaugeMetersTheOpenTickets()
        {
            TicketsAndStates();
            Site.Sql("DELETE FROM htblticket");
            Ticket("unassigned", "ticketstateid", 1101);
            Ticket("over time", "ticketstateid, agentid, resolutiondue", 1101, AgentID, DateTime.Now.AddHours(-1));
            Ticket("in time", "ticketstateid, agentid, resolutiondue", 1101, AgentID, DateTime.Now.AddHours(1));
            Ticket("closed", "ticketstateid, agentid, resolutiondue", 1102, AgentID, DateTime.Now.AddHours(-1));

            var agent = Site.Browser("agent");
            string page = Site.Get(agent, "Widgets/gauge.aspx?TabControlID=1107");
            Assert.Contains("$('#WTitle1107', window.top.document).text('Ticket info meter');", page);
            Assert.Contains("<span id=\"finalNumberChartOne\">3</span>", page);
            Assert.Contains("<span class=\"info1\">Assigned: 2</span>", page);
            Assert.Contains("<span class=\"info2\">Open: 1</span>", page);
            Assert.Contains("<span id=\"finalNumberChartTwo\">3</span>", page);
            Assert.Contains("SLA violated: 1", page);

            Post(agent, "Widgets/gauge.aspx?TabControlID=1107", "hfShowGauges", "sla-violated", "widgetId", "widget1107");
            Assert.Contains("name=\"hfShowGauges\" value=\"widget1107|sla-violated\"", Site.Get(agent, "Widgets/gauge.aspx?TabControlID=1107"));

            AssertTurnedAway("Widgets/gauge.aspx", "Agent%20Permissions");
        }

        [Fact]
        public void StateSummaryCountsTheTicketsPerState()
        {
            TicketsAndStates();
            Ticket("mine", "ticketstateid, agentid", 1101, AgentID);
            Ticket("other", "ticketstateid, agentid", 1101, 999);
            Ticket("mine closed", "ticketstateid, agentid", 1102, AgentID);
            Ticket("spam", "ticketstateid, agentid, spam", 1101, AgentID, true);
            Ticket("waiting", "ticketstateid, agentid", 1103, AgentID);

            var agent = Site.Browser("agent");
            string page = Post(agent, "Widgets/StateSummary.aspx?TabControlID=1108", "report", "1", "excludestates", "1103");
            Assert.Contains("<tr><td>h11 open</td><td class=\"total\">2</td></tr>", page);
            Assert.Contains("<tr><td>h11 closed</td><td class=\"total\">1</td></tr>", page);
            Assert.DoesNotContain("<tr><td>h11 waiting</td>", page);
            Assert.Contains("<input type=\"checkbox\" data-id=\"1103\" /> h11 waiting", page);

            Post(agent, "Widgets/StateSummary.aspx?TabControlID=1108", "report", "2", "excludestates", "1103");
            Assert.Contains("<tr><td>h11 open</td><td class=\"total\">1</td></tr>", Site.Get(agent, "Widgets/StateSummary.aspx?TabControlID=1108"));

            AssertTurnedAway("Widgets/StateSummary.aspx", "Agent%20Permissions");
        }
    }
}
