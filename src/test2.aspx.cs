/*
 * Shows an overlay while a slow button postback runs. The button's client onclick makes divOver
 * visible, the server handler sleeps five seconds, and the re-rendered page hides it again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Wating
{
    public partial class test2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Button1.Attributes.Add( "onclick","javascript:document.getElementById('divOver').style.visibility='visible';");
                divOver.Style.Add("visibility", "hidden");
            }
        }
        protected override void OnPreRenderComplete(EventArgs e)
        {
            // Runs on every request, postbacks included, unlike the first-load branch in
            // Page_Load.
            divOver.Style.Add("visibility","hidden");
        }

        protected void Button1_Click1(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(5000);
        }
    }
}
