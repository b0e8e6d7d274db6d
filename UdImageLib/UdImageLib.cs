/*
 * Declares the managed COM interop view of an image-viewer control: one dispatch interface for the
 * control's properties and methods, one for the events it raises, and a delegate type for each
 * event. Calls from managed code go out through IUdImageCtl, while the control reports clicks,
 * readiness, errors, download progress, zoom, rotation and full-screen changes back through
 * _IUdImageEvents. Because both interfaces are IDispatch-only, each call is routed through
 * IDispatch::Invoke.
 */
namespace UdImageLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event interface that the COM object calls back on. Each DispId must equal the one the
    /// control fires with, since dispatch is matched by ID rather than by method name.
    /// </summary>
    [ComImport()]
    [Guid("726CEE06-A023-46AC-993F-C9C0134EBFE8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IUdImageEvents {

        /// <summary>
        /// -600 and -601 are the standard OLE click and double-click dispatch IDs.
        /// </summary>
        [DispId(-600)]
        void OnClick([In] int x, [In] int y);

        [DispId(-601)]
        void OnDblClick([In] int x, [In] int y);

        [DispId(513)]
        void OnReady([In] int imageWidth, [In] int imageHeight, [In] int imageBpp, [In] int imageSize);

        [DispId(514)]
        void OnError([In] int errorCode);

        [DispId(515)]
        void OnDownload([In] int totalSize, [In] int downSize);

        [DispId(516)]
        void OnZoom([In] int Zoom);

        [DispId(517)]
        void OnRotate([In] int rotation);

        [DispId(518)]
        void OnFullScreen();

        [DispId(519)]
        void OnExitFullScreen();
    }

    /// <summary>
    /// Control interface that managed callers use to drive the COM object.
    /// </summary>
    [ComImport()]
    [Guid("06652F13-7699-4E7E-A85D-2B2F2104E630")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IUdImageCtl {

        /// <summary>
        /// -510 and -503 are the standard OLE fill-color and border-color dispatch IDs.
        /// </summary>
        [DispId(-510)]
        uint FillColor { get; set; }

        [DispId(-503)]
        uint BorderColor { get; set; }

        [DispId(1)]
        string License { get; set; }

        [DispId(2)]
        string HashKey { get; set; }

        [DispId(3)]
        string FileId { get; set; }

        [DispId(4)]
        float Zoom { get; set; }

        [DispId(5)]
        bool Encrypted { get; set; }

        [DispId(6)]
        bool ShowBorder { get; set; }

        [DispId(7)]
        bool EnableZoom { get; set; }

        [DispId(8)]
        uint TextColor { get; set; }

        [DispId(9)]
        bool EnableCapture { get; set; }

        [DispId(16)]
        string EncryptConfig { get; set; }

        [DispId(17)]
        bool IsReady { get; }

        int GetErrorCode();

        void ToggleFullScreen();

        int GetImageWidth();

        int GetImageHeight();

        int GetImageBPP();

        int GetImageSize();

        string GetVersion();

        void EncryptExecute([In] string encCmd);

        void Close();

        void ZoomIn();

        void ZoomOut();

        void RotateLeft();

        void RotateRight();

        /// <summary>
        /// Marked Optional, so C# callers may omit the method argument and Type.Missing is passed
        /// in its place.
        /// </summary>
        void LoadFromWeb([In] string url, [In, Optional] object method);

        void LoadFromData([In] object pData);

        void LoadFromFile([In] string fileName);
    }

    /// <summary>
    /// These delegates mirror the event signatures for managed handlers and are hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnClickEventHandler([In] int x, [In] int y);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnDblClickEventHandler([In] int x, [In] int y);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnReadyEventHandler([In] int imageWidth, [In] int imageHeight, [In] int imageBpp, [In] int imageSize);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnErrorEventHandler([In] int errorCode);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnDownloadEventHandler([In] int totalSize, [In] int downSize);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnZoomEventHandler([In] int Zoom);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnRotateEventHandler([In] int rotation);

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnFullScreenEventHandler();

    [ComVisible(false)]
    public delegate void _IUdImageEvents_OnExitFullScreenEventHandler();
}
