using System;
using System.Web;

namespace GARTATRO.WS
{
    public static class UserActions
    {
        /// <summary>The actions of UserActions.aspx (logo upload, logout), run by the page that handles this request.</summary>
        public static void Load()
        {
            var page = (global::UserActions)HttpContext.Current.Handler;
            page.LoadActions(page, EventArgs.Empty);
        }
    }
}
