/*
 * Shows a loading indicator on the first visit and then fetches the real content with a second
 * request. On a plain GET, showLoading sends only a script. That script draws a spinner and posts
 * back to the same URL with Ajax=1. The Ajax branch waits three seconds and returns a short text,
 * which the script writes over the page. initJavascript and Hindinit offer a second pattern: an
 * animated progress box that is registered as a startup script and hidden later by element id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Wating
{
    public partial class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A first request without the Ajax query key gets the loading script.
            if (!IsPostBack && Request.QueryString["Ajax"] == null)
            {
                this.showLoading();
            }

            // The request carrying Ajax=1 gets the delayed content instead.
            if (!IsPostBack && Request.QueryString["Ajax"] != null)
            {
                // Holds the response for three seconds, so the spinner stays visible that long.
                System.Threading.Thread.Sleep(3000);
                Response.Write("加载好了!");
            }
        }


        /// <summary>
        /// Writes raw script straight to the response, then ends the response so no page markup
        /// follows it.
        /// </summary>
        public void showLoading()
        {
            Response.Write("<script>");
            Response.Write("function getAjaxObject() {");
            Response.Write("var xmlHttp = null;");
            Response.Write("try {");
            // Tries XMLHttpRequest first, then two ActiveX ProgIDs in turn; if all three fail, the
            // function returns null.
            Response.Write("xmlHttp = new XMLHttpRequest();");
            Response.Write("} catch (e) {");
            Response.Write("try {");
            Response.Write("xmlHttp = new ActiveXObject('Microsoft.XMLHTTP')");
            Response.Write("} catch (e) {");
            Response.Write("try {");
            Response.Write("xmlHttp = new ActiveXObject('Msxml2.XMLHTTP')");
            Response.Write("} catch (e) {");
            Response.Write("xmlHttp = null;");
            Response.Write("}");
            Response.Write("}");
            Response.Write("}");
            Response.Write("return xmlHttp;");
            Response.Write(" }");
            Response.Write("</script>");

            Response.Write("<script language=\"JavaScript\">");
            // document.write runs while the page is still being parsed, so the spinner is inserted
            // inline.
            Response.Write("document.write(\"<div style='position:absolute;top:50%;left:50%;margin:-100px 0 0 -100px;'><img src='/resources/images/loading.gif' /><div style='text-align:center; font-family:黑体; font-size:14px'>正在努力加载中...</div></div>\");");
            Response.Write("var xmlhttp = false;");
            Response.Write("var xmlhttp =getAjaxObject();");
            // An asynchronous POST to the same page with Ajax=1, which reaches the second branch
            // of Page_Load.
            Response.Write("xmlhttp.open(\"POST\",\"?Ajax=1\",true);");
            Response.Write("xmlhttp.send(null);");
            // The handler is attached after send, but it still fires because the request is
            // asynchronous and completes later.
            Response.Write("xmlhttp.onreadystatechange=function()");
            Response.Write("{");
            Response.Write("if ( xmlhttp.readyState==4 || xmlhttp.readyState=='complete')");
            Response.Write("{");
            // Called after loading has finished, document.write replaces the whole document,
            // spinner included, with the response text.
            Response.Write("document.write( xmlhttp.responseText);");
            Response.Write("}");
            Response.Write("}");
            Response.Write("</Script>");
            // Stops further processing, so the page's own markup is never rendered on this
            // request.
            Response.End();
        }

        public void initJavascript()
        {
            System.Text.StringBuilder strBudStr = new System.Text.StringBuilder();
            strBudStr.Append("<script language=JavaScript type=text/javascript>");
            // Every 20 ms: while pos is 0, len grows by 2. When len reaches 34 the bar starts
            // sliding. Once pos passes 79 it shrinks by 2 per tick. At len 0 it restarts from pos
            // 0.
            strBudStr.Append("var t_id = setInterval(animate,20);");
            strBudStr.Append("var pos=0;var dir=2;var len=0;");
            strBudStr.Append("function animate(){");
            strBudStr.Append("var elem = document.getElementById('progress');");
            strBudStr.Append("if(elem != null) {");
            strBudStr.Append("if (pos==0) len += dir;");
            strBudStr.Append("if (len>32 || pos>79) pos += dir;");
            strBudStr.Append("if (pos>79) len -= dir;");
            strBudStr.Append(" if (pos>79 && len==0) pos=0;");
            strBudStr.Append("elem.style.left = pos;");
            strBudStr.Append("elem.style.width = len;");
            strBudStr.Append("}}");
            strBudStr.Append("function remove_loading() {");
            strBudStr.Append(" this.clearInterval(t_id);");
            strBudStr.Append("var targelem = document.getElementById('loader_container');");
            strBudStr.Append("targelem.style.display='none';");
            strBudStr.Append("targelem.style.visibility='hidden';");
            strBudStr.Append("}");
            strBudStr.Append("</script>");
            strBudStr.Append("<style>");
            strBudStr.Append("#loader_container {text-align:center; position:absolute; top:40%; width:100%; left: 0;}");
            strBudStr.Append("#loader {font-family:Tahoma, Helvetica, sans; font-size:11.5px; color:#000000; background-color:#FFFFFF; padding:10px 0 16px 0; margin:0 auto; display:block; width:130px; border:1px solid #5a667b; text-align:left; z-index:2;}");
            strBudStr.Append("#progress {height:5px; font-size:1px; width:1px; position:relative; top:1px; left:0px; background-color:#8894a8;}");
            strBudStr.Append("#loader_bg {background-color:#e4e7eb; position:relative; top:8px; left:8px; height:7px; width:113px; font-size:1px;}");
            strBudStr.Append("</style>");
            strBudStr.Append("<div id='loader_container'>");
            strBudStr.Append("<div id='loader'>");
            strBudStr.Append("<div align='center'>页面正在加载中...</div>");
            strBudStr.Append("<div id='loader_bg'><div id='progress'> </div></div>");
            strBudStr.Append("</div></div>");
            // Registered as a startup script, so the box and bar are emitted with the rendered
            // form.
            ClientScript.RegisterStartupScript(this.GetType().GetType(), "", strBudStr.ToString());
        }

        public void Hindinit(System.Web.UI.Control control)
        {
            // ScriptManager registration also runs on partial postbacks of the given control. It
            // hides the container created by initJavascript.
            System.Web.UI.ScriptManager.RegisterStartupScript(control, this.GetType(), "", "document.getElementById('loader_container').style.display='none'", true);
        }
    }
}
