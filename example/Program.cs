// What a program does with AxUdImage: loads an image, zooms in, rotates it and reads it.
// UdImageExample <image file> [-key <password>]   (-key: the file is encrypted with that password)
using System;
using AxUdImageLib;

namespace UdImageExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: UdImageExample <image file> [-key <password>]");
                return 1;
            }
            AxUdImage viewer = new AxUdImage();
            // No host window creates the control here, so Attach supplies it. Without it, ocx
            // stays null and every call throws InvalidActiveXStateException.
            UdImageLib.UdImageCtl.Attach(viewer);
            // Handlers are added before loading because OnReady and OnError are raised during
            // LoadFromFile.
            viewer.OnReady += (s, e) => Console.WriteLine("OnReady: {0} x {1}, {2} bpp, {3} bytes", e.imageWidth, e.imageHeight, e.imageBpp, e.imageSize);
            viewer.OnError += (s, e) => Console.WriteLine("OnError: " + e.errorCode);
            viewer.OnZoom += (s, e) => Console.WriteLine("OnZoom: " + e.zoom + "%");
            viewer.OnRotate += (s, e) => Console.WriteLine("OnRotate: " + e.rotation);

            // -key counts only as the second argument with a password after it. Both values are
            // set before loading because the load reads them.
            if (args.Length > 2 && args[1] == "-key")
            {
                viewer.Encrypted = true;
                viewer.HashKey = args[2];
            }
            viewer.LoadFromFile(args[0]);
            // IsReady stays false after a failed load, which ends the program with exit code 2.
            if (!viewer.IsReady) return 2;
            viewer.ZoomIn();
            viewer.RotateRight();
            Console.WriteLine("width {0}, height {1}, {2} bits per pixel, {3} bytes", viewer.GetImageWidth(), viewer.GetImageHeight(), viewer.GetImageBPP(), viewer.GetImageSize());
            return 0;
        }
    }
}
