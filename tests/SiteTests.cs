using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using AxUdImageLib;
using UdImageLib;
using Xunit;

namespace UdImage.Tests
{
    // Starts serve.sh (the site built beforehand) on a free loopback port, stops it after the tests.
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// kill from libc sends a POSIX signal, so stopping the server relies on libc being
        /// loadable.
        /// </summary>
        [DllImport("libc")]
        private static extern int kill(int pid, int signal);

        /// <summary>
        /// The UdImageWeb folder beside serve.sh; tests read images and check the upload folder
        /// under it.
        /// </summary>
        public readonly string Root;
        public readonly string Url;
        private readonly Process server;

        public SiteFixture()
        {
            // Climbs from the test output folder until it finds serve.sh; if there is none,
            // climbing past the root gives null and Path.Combine throws.
            string top = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(top, "serve.sh"))) top = Path.GetDirectoryName(top);
            Root = Path.Combine(top, "UdImageWeb");
            // Binding port 0 makes the system pick a free port; the listener is stopped again so
            // serve.sh can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            // serve.sh receives the port as its one argument; with UseShellExecute off, bash is
            // started directly.
            server = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(top, "serve.sh") + "\" " + port) { UseShellExecute = false });
            using (WebClient client = new WebClient())
            {
                // Polls once a second; the when filter retries a WebException only while tries is
                // below 120, so the 121st failure escapes and the fixture, and with it the
                // collection, fails after about two minutes.
                for (int tries = 0; ; tries++)
                {
                    try
                    {
                        client.DownloadString(Url + "Encrypt.aspx");
                        break;
                    }
                    catch (WebException) when (tries < 120)
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        public void Dispose()
        {
            // Signal 15 is SIGTERM, sent to the bash process; WaitForExit blocks until it has
            // ended.
            kill(server.Id, 15);
            server.WaitForExit();
        }
    }

    /// <summary>
    /// ICollectionFixture makes xUnit create one SiteFixture for all classes in the "site"
    /// collection and dispose it after them; tests in one collection do not run in parallel.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    [Collection("site")]
    public class SiteTests
    {
        private readonly SiteFixture site;

        public SiteTests(SiteFixture site)
        {
            this.site = site;
        }

        // Posts Encrypt.aspx back as a browser does, with its hidden fields, the button and the file; returns the answer.
        private string Encrypt(string fileName, byte[] content)
        {
            using (HttpClient client = new HttpClient())
            {
                // The page is fetched first because its hidden fields must be posted back; the
                // pattern matches only inputs written with type, then name, then value.
                string page = client.GetStringAsync(site.Url + "Encrypt.aspx").Result;
                MultipartFormDataContent form = new MultipartFormDataContent();
                foreach (Match field in Regex.Matches(page, "type=\"hidden\" name=\"(\\w+)\"[^>]* value=\"([^\"]*)\""))
                {
                    form.Add(new StringContent(field.Groups[2].Value), field.Groups[1].Value);
                }
                // Posting the button's name with its caption makes the page handle the post as a
                // click on that button.
                form.Add(new StringContent("加密"), "btnEncrypt");
                ByteArrayContent file = new ByteArrayContent(content);
                // The file goes in the "upload" field; an empty fileName with no content is the
                // no-file case the refusal test uses.
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"upload\"", FileName = "\"" + fileName + "\"" };
                file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                form.Add(file);
                return client.PostAsync(site.Url + "Encrypt.aspx", form).Result.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Sends the same header and form fields as the stub's POST in LoadFromWeb, with file id
        /// "1"; withVersion false leaves the header out.
        /// </summary>
        private byte[] AskForImage(bool encrypted, bool withVersion)
        {
            using (WebClient client = new WebClient())
            {
                if (withVersion) client.Headers["UdImage-Version"] = "1.0";
                NameValueCollection form = new NameValueCollection { { "pelbedex_getfile", "1" }, { "pelbedex_fileid", "1" } };
                if (encrypted) form["pelbedex_encrypted"] = "1";
                return client.UploadValues(site.Url + "UdImage.aspx", form);
            }
        }

        [Fact]
        public void EncryptsAnUploadedImage()
        {
            string name = "test" + Guid.NewGuid().ToString("N");
            MemoryStream jpeg = new MemoryStream();
            using (Bitmap image = new Bitmap(5, 4)) image.Save(jpeg, ImageFormat.Jpeg);
            string answer = Encrypt(name + ".jpg", jpeg.ToArray());
            string encrypted = Path.Combine(site.Root, "upload", name + ".enjpg");
            try
            {
                Assert.Contains("加密成功", answer);
                // The answer links the encrypted file by name and extension, and only name.enjpg
                // is left in the upload folder, the name UdImgTools gives its output.
                Assert.Contains("UdImage.aspx?ext=jpg&file=" + name, answer);
                Assert.False(File.Exists(Path.Combine(site.Root, "upload", name + ".jpg")));
                Assert.True(File.Exists(encrypted));
            }
            finally
            {
                File.Delete(encrypted);
            }
        }

        [Fact]
        public void EncryptRefusesNoFileAndANonImage()
        {
            // An empty file name with no bytes gives the page's refusal text.
            Assert.Contains("请先上传文件", Encrypt("", new byte[0]));
            string name = "test" + Guid.NewGuid().ToString("N") + ".txt";
            try
            {
                // Two bytes that are not an image: the answer carries the tool's exit code 2 and
                // its "not an image: " output, and nothing is saved; File.Delete in the finally
                // does not throw when the file is absent.
                string answer = Encrypt(name, new byte[] { 104, 105 });
                Assert.Contains("加密失败，错误码：2", answer);
                Assert.Contains("not an image: ", answer);
                Assert.False(File.Exists(Path.Combine(site.Root, "upload", name)));
            }
            finally
            {
                File.Delete(Path.Combine(site.Root, "upload", name));
            }
        }

        [Fact]
        public void UdImageServesImagesOnlyToTheControl()
        {
            // With the version header, the plain and the encrypted request each get the stored
            // file's bytes; without it the answer differs from the image.
            Assert.Equal(File.ReadAllBytes(Path.Combine(site.Root, "images/p1.jpg")), AskForImage(false, true));
            Assert.Equal(File.ReadAllBytes(Path.Combine(site.Root, "images/p1.enjpg")), AskForImage(true, true));
            Assert.NotEqual(File.ReadAllBytes(Path.Combine(site.Root, "images/p1.jpg")), AskForImage(false, false));
        }

        [Fact]
        public void ControlLoadsImagesFromTheSite()
        {
            List<string> events = new List<string>();
            UdImageCtl control;
            AxUdImage viewer = AxUdImageTests.Viewer(events, out control);
            string ready;
            // Only width and height are taken for the expected prefix, so bpp and size are not
            // compared.
            using (Image p1 = Image.FromFile(Path.Combine(site.Root, "images/p1.jpg")))
            {
                ready = "ready " + p1.Width + " " + p1.Height + " ";
            }
            viewer.FileId = "1";
            viewer.Encrypted = true;
            // This must be the password the site's p1.enjpg was encrypted with, as the stub
            // decrypts it with HashKey.
            viewer.HashKey = "YOUR_PASSWORD";
            viewer.LoadFromWeb(site.Url + "UdImage.aspx", "POST");
            viewer.Encrypted = false;
            // Encrypted is turned off first, or the stub would try to decrypt the plain JPEG.
            viewer.LoadFromWeb(site.Url + "images/p1.jpg");
            // Each load must give a download and then a ready event; any error event would change
            // the count or the order.
            Assert.Equal(4, events.Count);
            Assert.StartsWith("download ", events[0]);
            Assert.StartsWith(ready, events[1]);
            Assert.StartsWith("download ", events[2]);
            Assert.StartsWith(ready, events[3]);
        }
    }
}
