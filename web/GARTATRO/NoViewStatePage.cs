using System.Web.UI;

namespace GARTATRO
{
    /// <summary>A page that neither writes nor reads view state.</summary>
    public class NoViewStatePage : Page
    {
        protected override void SavePageStateToPersistenceMedium(object state)
        {
        }

        protected override object LoadPageStateFromPersistenceMedium()
        {
            return null;
        }
    }
}
