using System.Web.UI.WebControls;

namespace GARTATRO.CustomControls
{
    /// <summary>A box to type a password in: its text is not shown.</summary>
    public class LsPasswordControl : TextBox
    {
        public LsPasswordControl()
        {
            TextMode = TextBoxMode.Password;
        }
    }
}
