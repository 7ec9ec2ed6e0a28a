/*
 * Writes the CsPermission list as JSON, then this host's CPU count, CPU ID, computer name and disk
 * ID, into one unformatted response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PermissionSystem.Model;
using PermissionSystem.BLL;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// A new business object is created with each page instance, so nothing is shared between
    /// requests.
    /// </summary>
    PermissionSystem.BLL.CsPermission permission = new PermissionSystem.BLL.CsPermission();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The list comes from GetModelList with an empty filter string.
        List<PermissionSystem.Model.CsPermission> list = permission.GetModelList("");
        // No separator follows the JSON, so the CPU count is printed directly after it.
        Response.Write(Torlalin.Common.Helper.JSONHelper.ToJSON(list));

        // Each hardware value ends with a br tag so a browser shows it on its own line.
        Response.Write(Torlalin.Common.Helper.Computer.Instance().CpuCount+"<br/>");
        Response.Write(Torlalin.Common.Helper.Computer.Instance().CpuID+"<br/>");
        Response.Write(Torlalin.Common.Helper.Computer.Instance().ComputerName+"<br/>");
        Response.Write(Torlalin.Common.Helper.Computer.Instance().DiskID+"<br/>");
    }
}
