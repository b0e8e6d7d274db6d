// Stand-in for the native UdImage ActiveX control (CLSID 726cee05-a023-46ac-993f-c9c0134ebfe8),
// which runs only in Windows programs and Internet Explorer. It has no window, so it never raises
// OnClick or OnDblClick; License is kept and checked by nothing (the real licensing is its maker's).
// Encrypted images are decrypted with the UdImgTools stand-in's routine.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxUdImageLib;

namespace UdImageLib
{
    public class UdImageCtl : IUdImageCtl
    {
        private const int NotAnImage = 2;
        private const int DownloadFailed = 3;

        public _IUdImageEvents Sink;
        private int errorCode, width, height, bpp, size, rotation;
        private bool fullScreen;

        public uint FillColor { get; set; }
        public uint BorderColor { get; set; }
        public string License { get; set; }
        public string HashKey { get; set; }
        public string FileId { get; set; }
        public float Zoom { get; set; } = 1;
        public bool Encrypted { get; set; }
        public bool ShowBorder { get; set; }
        public bool EnableZoom { get; set; }
        public uint TextColor { get; set; }
        public bool EnableCapture { get; set; }
        public string EncryptConfig { get; set; }
        public bool IsReady { get; private set; }

        // The host's part, which Mono's AxHost does not do: creates the control where GetOcx() finds it,
        // lets the AxUdImage attach to it, and connects the control's events to the AxUdImage.
        public static UdImageCtl Attach(AxUdImage ax)
        {
            UdImageCtl ctl = new UdImageCtl();
            typeof(AxHost).GetField("instance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ax, ctl);
            typeof(AxUdImage).GetMethod("AttachInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ax, null);
            ctl.Sink = new AxUdImageEventMulticaster(ax);
            return ctl;
        }

        public int GetErrorCode() { return errorCode; }
        public int GetImageWidth() { return width; }
        public int GetImageHeight() { return height; }
        public int GetImageBPP() { return bpp; }
        public int GetImageSize() { return size; }
        public string GetVersion() { return "1.0"; }

        public void ToggleFullScreen()
        {
            fullScreen = !fullScreen;
            if (fullScreen) Sink.OnFullScreen();
            else Sink.OnExitFullScreen();
        }

        public void EncryptExecute(string encCmd)
        {
            string[] args = Regex.Matches(encCmd ?? "", "\"([^\"]*)\"|\\S+").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
            int code = UdImgTools.Program.Run(args, TextWriter.Null);
            errorCode = code;
            if (code != 0) Sink.OnError(code);
        }

        public void Close()
        {
            IsReady = false;
            width = height = bpp = size = 0;
        }

        public void ZoomIn() { ZoomBy(1.25f); }
        public void ZoomOut() { ZoomBy(0.8f); }
        public void RotateLeft() { RotateBy(270); }
        public void RotateRight() { RotateBy(90); }

        private void ZoomBy(float factor)
        {
            Zoom *= factor;
            Sink.OnZoom((int)Math.Round(Zoom * 100));
        }

        private void RotateBy(int degrees)
        {
            rotation = (rotation + degrees) % 360;
            Sink.OnRotate(rotation);
        }

        public void LoadFromWeb(string url, object method)
        {
            byte[] data;
            try
            {
                using (WebClient client = new WebClient())
                {
                    if ("POST".Equals(method))
                    {
                        client.Headers["UdImage-Version"] = GetVersion();
                        NameValueCollection form = new NameValueCollection();
                        form["pelbedex_getfile"] = "1";
                        form["pelbedex_fileid"] = FileId;
                        if (Encrypted) form["pelbedex_encrypted"] = "1";
                        data = client.UploadValues(url, "POST", form);
                    }
                    else data = client.DownloadData(url);
                }
            }
            catch (WebException)
            {
                Fail(DownloadFailed);
                return;
            }
            Sink.OnDownload(data.Length, data.Length);
            LoadFromData(data);
        }

        public void LoadFromData(object pData)
        {
            try
            {
                byte[] data = (byte[])pData;
                if (Encrypted) data = UdImgTools.Program.Crypt(data, HashKey, false);
                using (Image image = Image.FromStream(new MemoryStream(data)))
                {
                    width = image.Width;
                    height = image.Height;
                    bpp = Image.GetPixelFormatSize(image.PixelFormat);
                    size = data.Length;
                }
            }
            catch (Exception)
            {
                Fail(NotAnImage);
                return;
            }
            errorCode = 0;
            IsReady = true;
            Sink.OnReady(width, height, bpp, size);
        }

        public void LoadFromFile(string fileName)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(fileName);
            }
            catch (Exception)
            {
                Fail(NotAnImage);
                return;
            }
            LoadFromData(data);
        }

        private void Fail(int code)
        {
            Close();
            errorCode = code;
            Sink.OnError(code);
        }
    }
}
