using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AxUdImageLib;
using UdImageLib;
using Xunit;

namespace UdImage.Tests
{
    public class AxUdImageTests
    {
        // An AxUdImage on the control's stand-in, each event it hears written into events.
        internal static AxUdImage Viewer(List<string> events, out UdImageCtl control)
        {
            AxUdImage viewer = new AxUdImage();
            control = UdImageCtl.Attach(viewer);
            // Tests compare whole strings, so the field order and spacing here must match the
            // expected strings they build, e.g. "ready 3 2 32 <bytes>".
            viewer.OnReady += (s, e) => events.Add("ready " + e.imageWidth + " " + e.imageHeight + " " + e.imageBpp + " " + e.imageSize);
            viewer.OnError += (s, e) => events.Add("error " + e.errorCode);
            viewer.OnDownload += (s, e) => events.Add("download " + e.totalSize + " " + e.downSize);
            viewer.OnZoom += (s, e) => events.Add("zoom " + e.zoom);
            viewer.OnRotate += (s, e) => events.Add("rotate " + e.rotation);
            viewer.OnFullScreen += (s, e) => events.Add("fullscreen");
            viewer.OnExitFullScreen += (s, e) => events.Add("exitfullscreen");
            viewer.OnClick += (s, e) => events.Add("click " + e.x + " " + e.y);
            viewer.OnDblClick += (s, e) => events.Add("dblclick " + e.x + " " + e.y);
            return viewer;
        }

        /// <summary>
        /// Builds an exception for the same member name and invoke kind, whose text the test
        /// compares with the one the wrapper threw.
        /// </summary>
        private static string Expected(string name, AxHost.ActiveXInvokeKind kind)
        {
            return new AxHost.InvalidActiveXStateException(name, kind).ToString();
        }

        [Fact]
        public void CallsWithoutTheControlThrowInvalidActiveXState()
        {
            // No Attach here, so the wrapper has no control behind it.
            AxUdImage viewer = new AxUdImage();
            Exception get = Assert.Throws<AxHost.InvalidActiveXStateException>(() => viewer.HashKey);
            Exception set = Assert.Throws<AxHost.InvalidActiveXStateException>(() => viewer.Encrypted = true);
            Exception call = Assert.Throws<AxHost.InvalidActiveXStateException>(() => viewer.LoadFromWeb("images/p1.jpg"));
            Assert.Equal(Expected("HashKey", AxHost.ActiveXInvokeKind.PropertyGet), get.ToString());
            Assert.Equal(Expected("Encrypted", AxHost.ActiveXInvokeKind.PropertySet), set.ToString());
            Assert.Equal(Expected("LoadFromWeb", AxHost.ActiveXInvokeKind.MethodInvoke), call.ToString());
        }

        [Fact]
        public void LoadsPlainAndEncryptedImagesAndReportsFailures()
        {
            // A fresh folder under the temp path keeps runs apart; the finally deletes it with
            // everything in it, including the encrypted copy.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "small.png");
            // A 3 x 2 bitmap saved as PNG; the expected line assumes it loads back at 32 bits per
            // pixel, and its size is the file's length because the stub reports the byte count it
            // loaded.
            using (Bitmap image = new Bitmap(3, 2)) image.Save(file, ImageFormat.Png);
            List<string> events = new List<string>();
            UdImageCtl control;
            AxUdImage viewer = Viewer(events, out control);
            try
            {
                viewer.LoadFromFile(file);
                string ready = "ready 3 2 32 " + new FileInfo(file).Length;
                Assert.Equal(new[] { ready }, events);
                Assert.True(viewer.IsReady);
                Assert.Equal(ready, "ready " + viewer.GetImageWidth() + " " + viewer.GetImageHeight() + " " + viewer.GetImageBPP() + " " + viewer.GetImageSize());

                viewer.EncryptExecute("-input \"" + file + "\" -password \"secret key\"");
                viewer.Encrypted = true;
                viewer.HashKey = "secret key";
                // The stub sets size after decrypting, so the decrypted image gives exactly the
                // same ready line as the plain one.
                viewer.LoadFromFile(Path.Combine(dir, "small.enpng"));
                Assert.Equal(new[] { ready, ready }, events);

                // With the wrong key, decryption either throws or yields bytes that are not an
                // image, and the missing file fails to read; the stub reports both as the same
                // code, so the two error lines are alike.
                viewer.HashKey = "wrong";
                viewer.LoadFromFile(Path.Combine(dir, "small.enpng"));
                viewer.LoadFromFile(Path.Combine(dir, "missing.png"));
                // Fail calls Close, which clears IsReady.
                Assert.False(viewer.IsReady);
                Assert.NotEqual(0, viewer.GetErrorCode());
                Assert.Equal(new[] { ready, ready, "error " + viewer.GetErrorCode(), "error " + viewer.GetErrorCode() }, events);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ViewingRaisesTheControlsEvents()
        {
            List<string> events = new List<string>();
            UdImageCtl control;
            AxUdImage viewer = Viewer(events, out control);
            // Zoom starts at 1 and is multiplied by 1.25, so OnZoom gets 125; rotation goes from 0
            // to 90, and toggling twice gives fullscreen and then exitfullscreen.
            viewer.ZoomIn();
            viewer.RotateRight();
            viewer.ToggleFullScreen();
            viewer.ToggleFullScreen();
            control.Sink.OnClick(4, 5);
            control.Sink.OnDblClick(6, 7);
            Assert.True(viewer.Zoom > 1);
            Assert.Equal(new[] { "zoom " + Math.Round(viewer.Zoom * 100), "rotate 90", "fullscreen", "exitfullscreen", "click 4 5", "dblclick 6 7" }, events);
        }
    }
}
