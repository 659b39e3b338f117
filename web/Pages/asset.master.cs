using System.Web.UI.WebControls;

/// <summary>The code-behind of ~/asset.master, the asset pages' master: its placeholders assethead (in the head) and assetdetail.</summary>
public class assetmaster : System.Web.UI.MasterPage
{
    protected ContentPlaceHolder assethead;
    protected ContentPlaceHolder assetdetail;
}
