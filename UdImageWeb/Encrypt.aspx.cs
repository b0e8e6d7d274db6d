/*
 * Saves an uploaded file into the upload folder, runs UdImgTools.exe on it with a fixed password
 * and deletes the saved copy. A zero exit code yields a link to UdImage.aspx, and any other code
 * shows that code with the tool's output.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Diagnostics;

namespace UdImageWeb
{
    public class Encrypt : System.Web.UI.Page
    {
        private const string PASSWORD = "YOUR_PASSWORD";
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected FileUpload upload;
        protected Button btnEncrypt;
        protected Label lblInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnEncrypt_Click(object sender, EventArgs e)
        {
            // A zero-length upload stops here, before any file is written or the tool is started.
            if (Request.Files["upload"].ContentLength == 0)
            {
                lblInfo.Text = "<font color='red'>请先上传文件</font>";
                return;
            }

            //上传文件
            string name = Path.GetFileName(Request.Files["upload"].FileName);
            // Path.GetFileName keeps only the file name, so the file is saved directly in upload/.
            string filePath = Server.MapPath("upload/" + name);
            string toolPath = Server.MapPath("UdImage/UdImgTools.exe");
            Request.Files["upload"].SaveAs(filePath);

            //加密文件
            string args = string.Format("-input \"{0}\" -password \"{1}\"", filePath.Replace("\"", ""), PASSWORD);
            // Quotes are stripped from the path so it stays inside its quoted -input argument.
            Process pr = new Process();
            pr.StartInfo.FileName = toolPath;
            pr.StartInfo.Arguments = args;
            pr.StartInfo.UseShellExecute = false;
            pr.StartInfo.RedirectStandardOutput = true;
            pr.StartInfo.CreateNoWindow = true;
            pr.Start();
            pr.WaitForExit();
            string output = pr.StandardOutput.ReadToEnd();
            // The saved copy is removed whether the tool succeeded or not.
            File.Delete(filePath);
            if (pr.ExitCode == 0)
            {
                // For example, "photo.png" gives ext=png and file=photo, with the base name
                // URL-encoded.
                lblInfo.Text = "加密成功，<a href='UdImage.aspx?ext=" + Path.GetExtension(name).TrimStart('.') +
                               "&file=" + Server.UrlEncode(Path.GetFileNameWithoutExtension(name)) + "'>点这里查看加密文件</a>";
            }
            else
            {
                lblInfo.Text = "<font color='red'>加密失败，错误码：" + pr.ExitCode + "<br>" + output + "</font>";
            }
        }
    }
}
