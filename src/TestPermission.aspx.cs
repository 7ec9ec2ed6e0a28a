/*
 * Sends a fixed CPU and disk pair to a remote checkPermission API through SecurityBuilder and
 * writes the raw reply back as the whole response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Torlalin.Common.Permission;

public partial class TestPermission : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SecurityBuilder builder = new SecurityBuilder();
        builder.DesKey = "YOUR_DES_KEY";
        builder.Md5Key = "YOUR_MD5_KEY";
        builder.PropertyId = 1;
        builder.APIUrl = "http://license-api.example";
        // The values are literals, not read from this machine's hardware.
        string parameter = string.Format("cpu={0}&harddisk={1}", "BFEBFBFF000406E3", "WDC WD5000LPVX-08V0TT6 ATA Device");
        string result = builder.SendGetRequest(parameter, "checkPermission");
        Response.Write(result);
        // Ending the response here keeps the page markup out, so the client receives only the API
        // reply.
        Response.End();
    }
}
