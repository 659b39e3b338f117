/*
 * On each load, checks the current user's website access, then fills the two public tables and the
 * offset string.
 */
using GARTATRO;
using System;
using System.Data;

public partial class location : NoViewStatePage {
    public DataTable childassets = new DataTable();
    public DataTable assetdata = new DataTable();
    public string relationoffset = "0;0";
   
  protected void Page_Load(object sender, EventArgs e) {
      GARTATRO.User.Current().CheckUserWebsiteAccess();
      // Passed by ref, so the loader can replace these field values, not only fill the existing
      // tables.
      GARTATRO.WS.Asset.LoadLocation(sender, e, ref childassets, ref assetdata, ref relationoffset);
  }
}
