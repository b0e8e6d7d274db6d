/*
 * Sends a stored image only for a form post with pelbedex_getfile=1 and a non-empty
 * UdImage-Version header. Any other request renders the page normally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace UdImageWeb
{
    public class UdImage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Form["pelbedex_getfile"] == "1")
            {
                if (string.IsNullOrEmpty(Request.Headers["UdImage-Version"])) return;
                // Requests whose mapped path falls outside the images/p prefix get nothing.
                if (!Server.MapPath("images/p" + Request.Form["pelbedex_fileid"]).StartsWith(Server.MapPath("images/p"), StringComparison.Ordinal)) return;

                // For id 5, flag "1" gives p5.enjpg, and any other value gives p5.jpg.
                if (Request.Form["pelbedex_encrypted"] == "1")
                {
                    Response.WriteFile(Server.MapPath("images/p" + Request.Form["pelbedex_fileid"] + ".enjpg"));
                }
                else
                {
                    Response.WriteFile(Server.MapPath("images/p" + Request.Form["pelbedex_fileid"] + ".jpg"));
                }
                // Ends the response so no page markup follows the file bytes.
                Response.End();
            }
        }
    }
}
