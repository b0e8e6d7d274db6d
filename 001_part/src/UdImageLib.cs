namespace UdImageLib {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("726CEE06-A023-46AC-993F-C9C0134EBFE8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IUdImageEvents {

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
