/*
 * Hosts a COM image-viewer control in Windows Forms by wrapping it in an AxHost subclass.
 * AxUdImage gets the control's IUdImageCtl interface in AttachInterfaces and keeps it in ocx, and
 * every property and method forwards to ocx, throwing InvalidActiveXStateException while ocx is
 * still null. Events go the other way: CreateSink registers an AxUdImageEventMulticaster as the
 * connection-point sink for _IUdImageEvents, and each COM callback is wrapped in one of the
 * argument classes at the end of the namespace. The matching RaiseOn method then fires the .NET
 * event with the AxUdImage as sender, and DetachSink later disconnects the sink through the stored
 * cookie.
 */
namespace AxUdImageLib
{


using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

/// <summary>
/// Implements the COM event interface so the control can call into managed code. Each callback only
/// packs its arguments into an event object and hands it to the owning AxUdImage, so adding a COM
/// event needs a method here, a RaiseOn method there and a public event.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public class AxUdImageEventMulticaster : UdImageLib._IUdImageEvents
{
        
    /// <summary>
    /// Set once by the constructor and never changed; every callback passes it both as the target
    /// of the RaiseOn call and as the sender seen by handlers.
    /// </summary>
    private AxUdImage parent;

    /// <summary>
    /// Receives the wrapper itself from CreateSink, so callbacks reach the instance that created
    /// this sink.
    /// </summary>
    public AxUdImageEventMulticaster(AxUdImage parent)
    {
        this.parent = parent;
    }

    /// <summary>
    /// Click coordinates are copied unchanged into the event object; their unit and origin are
    /// whatever the control reports.
    /// </summary>
    public virtual void OnClick(int x, int y)
    {
        parent.RaiseOnOnClick(parent, new _IUdImageEvents_OnClickEvent(x, y));
    }

    public virtual void OnDblClick(int x, int y)
    {
        parent.RaiseOnOnDblClick(parent, new _IUdImageEvents_OnDblClickEvent(x, y));
    }

    /// <summary>
    /// Copies all four image values in the same order as the COM callback, so OnReady handlers read
    /// them from fields instead of calling GetImageWidth and the other getters.
    /// </summary>
    public virtual void OnReady(int imageWidth, int imageHeight, int imageBpp, int imageSize)
    {
        parent.RaiseOnOnReady(parent, new _IUdImageEvents_OnReadyEvent(imageWidth, imageHeight, imageBpp, imageSize));
    }

    public virtual void OnError(int errorCode)
    {
        parent.RaiseOnOnError(parent, new _IUdImageEvents_OnErrorEvent(errorCode));
    }

    public virtual void OnDownload(int totalSize, int downSize)
    {
        parent.RaiseOnOnDownload(parent, new _IUdImageEvents_OnDownloadEvent(totalSize, downSize));
    }

    public virtual void OnZoom(int zoom)
    {
        parent.RaiseOnOnZoom(parent, new _IUdImageEvents_OnZoomEvent(zoom));
    }

    public virtual void OnRotate(int rotation)
    {
        parent.RaiseOnOnRotate(parent, new _IUdImageEvents_OnRotateEvent(rotation));
    }

    /// <summary>
    /// Full-screen notifications carry no data, so a new empty EventArgs is passed rather than a
    /// custom argument class.
    /// </summary>
    public virtual void OnFullScreen()
    {
        parent.RaiseOnOnFullScreen(parent, new EventArgs());
    }

    public virtual void OnExitFullScreen()
    {
        parent.RaiseOnOnExitFullScreen(parent, new EventArgs());
    }
}

/// <summary>
/// The ClsidAttribute value and the string given to the base constructor name the same COM class;
/// they must stay identical, or the designer and the runtime would work with different controls.
/// </summary>
[DesignTimeVisible(true)]
[AxHost.ClsidAttribute("{726cee05-a023-46ac-993f-c9c0134ebfe8}")]
public class AxUdImage : AxHost
{
    
    /// <summary>
    /// Null until AttachInterfaces succeeds, and left null if the cast there fails; every member
    /// below checks it first.
    /// </summary>
    private UdImageLib.IUdImageCtl ocx = null;

    /// <summary>
    /// Kept in a field so the sink object stays referenced for as long as the connection is open.
    /// </summary>
    private AxUdImageEventMulticaster eventMulticaster = null;

    /// <summary>
    /// Holds the connection made in CreateSink; DetachSink needs it to unregister the sink.
    /// </summary>
    private AxHost.ConnectionPointCookie cookie = null;

    /// <summary>
    /// AxHost uses this class id to create the COM object when the control's handle is created,
    /// which happens before any property can be used.
    /// </summary>
    public AxUdImage() :
            base("726cee05-a023-46ac-993f-c9c0134ebfe8")
    {
    }
    
    /// <summary>
    /// The COM side stores this color as an unsigned 32-bit OLE color, so the getter converts it to
    /// a Color and the setter converts it back; a Color with no OLE equivalent goes through the
    /// same AxHost conversion as the other color properties.
    /// </summary>
    [DispId(-510)]
    [ComAliasName("System.UInt32")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual System.Drawing.Color FillColor
    {
        get
        {
            // Calls made before the control is created, or after the interface cast failed, end
            // here instead of with a NullReferenceException; the exception names the member and
            // whether it was a get, set or call.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FillColor", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return AxHost.GetColorFromOleColor(this.ocx.FillColor);
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FillColor", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.FillColor = AxHost.GetOleColorFromColor(value);
        }
    }
    
    /// <summary>
    /// Same OLE color conversion as FillColor, applied to the border color.
    /// </summary>
    [DispId(-503)]
    [ComAliasName("System.UInt32")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual System.Drawing.Color BorderColor
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return AxHost.GetColorFromOleColor(this.ocx.BorderColor);
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.BorderColor = AxHost.GetOleColorFromColor(value);
        }
    }
    
    /// <summary>
    /// Passed through to the control unchanged in both directions; no checks happen on the managed
    /// side.
    /// </summary>
    [DispId(1)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string License
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("License", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.License;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("License", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.License = value;
        }
    }
    
    /// <summary>
    /// A plain string pass-through like License, with the same null-control check on get and set.
    /// </summary>
    [DispId(2)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string HashKey
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HashKey", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.HashKey;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("HashKey", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.HashKey = value;
        }
    }
    
    [DispId(3)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string FileId
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FileId", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.FileId;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("FileId", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.FileId = value;
        }
    }
    
    /// <summary>
    /// A float on the managed side, while the OnZoom event delivers an int; handlers that compare
    /// the two must convert.
    /// </summary>
    [DispId(4)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual float Zoom
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Zoom", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.Zoom;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Zoom", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.Zoom = value;
        }
    }
    
    /// <summary>
    /// Boolean flags such as this one are passed straight to the control, with no conversion or
    /// range check.
    /// </summary>
    [DispId(5)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool Encrypted
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Encrypted", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.Encrypted;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Encrypted", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.Encrypted = value;
        }
    }
    
    [DispId(6)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShowBorder
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowBorder", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.ShowBorder;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowBorder", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.ShowBorder = value;
        }
    }
    
    [DispId(7)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool EnableZoom
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableZoom", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.EnableZoom;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableZoom", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.EnableZoom = value;
        }
    }
    
    /// <summary>
    /// Uses the same OLE color conversion as FillColor and BorderColor.
    /// </summary>
    [DispId(8)]
    [ComAliasName("System.UInt32")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual System.Drawing.Color TextColor
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("TextColor", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return AxHost.GetColorFromOleColor(this.ocx.TextColor);
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("TextColor", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.TextColor = AxHost.GetOleColorFromColor(value);
        }
    }
    
    [DispId(9)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool EnableCapture
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableCapture", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.EnableCapture;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableCapture", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.EnableCapture = value;
        }
    }
    
    /// <summary>
    /// Passed through unchanged, like the other string properties.
    /// </summary>
    [DispId(16)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual string EncryptConfig
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EncryptConfig", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.EncryptConfig;
        }
        set
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EncryptConfig", AxHost.ActiveXInvokeKind.PropertySet);
            }
            this.ocx.EncryptConfig = value;
        }
    }
    
    /// <summary>
    /// Read-only with no setter, and hidden from the property grid by Browsable(false), so it can
    /// only be read in code once the control exists.
    /// </summary>
    [DispId(17)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsReady
    {
        get
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("IsReady", AxHost.ActiveXInvokeKind.PropertyGet);
            }
            return this.ocx.IsReady;
        }
    }

    /// <summary>
    /// Each event stays null until a handler subscribes; the RaiseOn methods check for that before
    /// invoking.
    /// </summary>
    public event _IUdImageEvents_OnClickEventHandler OnClick;

    public event _IUdImageEvents_OnDblClickEventHandler OnDblClick;

    public event _IUdImageEvents_OnReadyEventHandler OnReady;

    public event _IUdImageEvents_OnErrorEventHandler OnError;

    public event _IUdImageEvents_OnDownloadEventHandler OnDownload;

    public event _IUdImageEvents_OnZoomEventHandler OnZoom;

    public event _IUdImageEvents_OnRotateEventHandler OnRotate;

    public event EventHandler OnFullScreen;

    public event EventHandler OnExitFullScreen;

    /// <summary>
    /// Asks the control for its current error code on each call; nothing is cached here.
    /// </summary>
    public virtual int GetErrorCode()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("GetErrorCode", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return this.ocx.GetErrorCode();
    }
    
    /// <summary>
    /// Forwards straight to the control; any change in screen state comes back through OnFullScreen
    /// or OnExitFullScreen when the control raises them.
    /// </summary>
    public virtual void ToggleFullScreen()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("ToggleFullScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.ToggleFullScreen();
    }
    
    /// <summary>
    /// The image getters query the control live on each call, unlike the values copied into the
    /// OnReady event.
    /// </summary>
    public virtual int GetImageWidth()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("GetImageWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return this.ocx.GetImageWidth();
    }
    
    public virtual int GetImageHeight()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("GetImageHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return this.ocx.GetImageHeight();
    }
    
    public virtual int GetImageBPP()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("GetImageBPP", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return this.ocx.GetImageBPP();
    }

    public virtual int GetImageSize()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("GetImageSize", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return this.ocx.GetImageSize();
    }
    
    public virtual string GetVersion()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("GetVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        return this.ocx.GetVersion();
    }
    
    /// <summary>
    /// The command string is handed to the control as is; this wrapper does not read or change it.
    /// </summary>
    public virtual void EncryptExecute(string encCmd)
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("EncryptExecute", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.EncryptExecute(encCmd);
    }
    
    /// <summary>
    /// Forwards to the control's own Close method; it does not dispose this wrapper or disconnect
    /// the event sink.
    /// </summary>
    public virtual void Close()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("Close", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.Close();
    }
    
    public virtual void ZoomIn()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("ZoomIn", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.ZoomIn();
    }
    
    public virtual void ZoomOut()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("ZoomOut", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.ZoomOut();
    }
    
    public virtual void RotateLeft()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("RotateLeft", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.RotateLeft();
    }
    
    public virtual void RotateRight()
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("RotateRight", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.RotateRight();
    }
    
    /// <summary>
    /// Calls the interface method by reflection and passes System.Reflection.Missing.Value as the
    /// second argument, so the control sees its optional method parameter as omitted rather than
    /// receiving a null value.
    /// </summary>
    public virtual void LoadFromWeb(string url)
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("LoadFromWeb", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        typeof(UdImageLib.IUdImageCtl).GetMethod("LoadFromWeb").Invoke(ocx, new object[] { url, System.Reflection.Missing.Value });
    }
    
    /// <summary>
    /// Passes the caller's method argument as given, which may be any object the COM interface
    /// accepts.
    /// </summary>
    public virtual void LoadFromWeb(string url, object method)
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("LoadFromWeb", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.LoadFromWeb(url, method);
    }
    
    /// <summary>
    /// pData is typed object and goes to the control without a check here; what it accepts depends
    /// on the COM interface.
    /// </summary>
    public virtual void LoadFromData(object pData)
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("LoadFromData", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.LoadFromData(pData);
    }
    
    public virtual void LoadFromFile(string fileName)
    {
        if ((this.ocx == null))
        {
            throw new AxHost.InvalidActiveXStateException("LoadFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
        this.ocx.LoadFromFile(fileName);
    }

    /// <summary>
    /// Connects the event sink to the control's connection point; it needs ocx already set, since
    /// ocx is the source passed to the cookie.
    /// </summary>
    protected override void CreateSink()
    {
        // Any failure while connecting is caught and ignored, leaving cookie null; the control
        // still works, but none of the events below fire.
        try
        {
            eventMulticaster = new AxUdImageEventMulticaster(this);
            cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(UdImageLib._IUdImageEvents));
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Unregisters the sink through the cookie from CreateSink; if that connection was never made,
    /// the failing call is caught and ignored.
    /// </summary>
    protected override void DetachSink()
    {
        try
        {
            cookie.Disconnect();
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Fetches the control's underlying COM object and casts it to IUdImageCtl; if the cast fails
    /// the exception is dropped, ocx stays null, and every wrapped member then throws
    /// InvalidActiveXStateException.
    /// </summary>
    protected override void AttachInterfaces()
    {
        try
        {
            ocx = (UdImageLib.IUdImageCtl)GetOcx();
        }
        catch (Exception)
        {
        }
    }
    
    /// <summary>
    /// Called only by the event sink; sender is the AxUdImage supplied there.
    /// </summary>
    internal void RaiseOnOnClick(object sender, _IUdImageEvents_OnClickEvent e)
    {
        // With no subscribers the event is null, so the click is dropped instead of throwing.
        if ((this.OnClick != null))
        {
            this.OnClick(sender, e);
        }
    }
    
    internal void RaiseOnOnDblClick(object sender, _IUdImageEvents_OnDblClickEvent e)
    {
        if ((this.OnDblClick != null))
        {
            this.OnDblClick(sender, e);
        }
    }
    
    internal void RaiseOnOnReady(object sender, _IUdImageEvents_OnReadyEvent e)
    {
        if ((this.OnReady != null))
        {
            this.OnReady(sender, e);
        }
    }
    
    /// <summary>
    /// Forwards the error code exactly as the control supplied it; GetErrorCode can read the
    /// control's code later.
    /// </summary>
    internal void RaiseOnOnError(object sender, _IUdImageEvents_OnErrorEvent e)
    {
        if ((this.OnError != null))
        {
            this.OnError(sender, e);
        }
    }
    
    internal void RaiseOnOnDownload(object sender, _IUdImageEvents_OnDownloadEvent e)
    {
        if ((this.OnDownload != null))
        {
            this.OnDownload(sender, e);
        }
    }
    
    internal void RaiseOnOnZoom(object sender, _IUdImageEvents_OnZoomEvent e)
    {
        if ((this.OnZoom != null))
        {
            this.OnZoom(sender, e);
        }
    }
    
    internal void RaiseOnOnRotate(object sender, _IUdImageEvents_OnRotateEvent e)
    {
        if ((this.OnRotate != null))
        {
            this.OnRotate(sender, e);
        }
    }
    
    /// <summary>
    /// Uses the plain EventHandler type because the COM event carries no arguments.
    /// </summary>
    internal void RaiseOnOnFullScreen(object sender, EventArgs e)
    {
        if ((this.OnFullScreen != null))
        {
            this.OnFullScreen(sender, e);
        }
    }
    
    internal void RaiseOnOnExitFullScreen(object sender, EventArgs e)
    {
        if ((this.OnExitFullScreen != null))
        {
            this.OnExitFullScreen(sender, e);
        }
    }
}

/// <summary>
/// The delegate types follow the argument classes one to one; the two argument-free events use
/// EventHandler instead.
/// </summary>
public delegate void _IUdImageEvents_OnClickEventHandler(object sender, _IUdImageEvents_OnClickEvent e);

public delegate void _IUdImageEvents_OnDblClickEventHandler(object sender, _IUdImageEvents_OnDblClickEvent e);

public delegate void _IUdImageEvents_OnReadyEventHandler(object sender, _IUdImageEvents_OnReadyEvent e);

public delegate void _IUdImageEvents_OnErrorEventHandler(object sender, _IUdImageEvents_OnErrorEvent e);

public delegate void _IUdImageEvents_OnDownloadEventHandler(object sender, _IUdImageEvents_OnDownloadEvent e);

public delegate void _IUdImageEvents_OnZoomEventHandler(object sender, _IUdImageEvents_OnZoomEvent e);

public delegate void _IUdImageEvents_OnRotateEventHandler(object sender, _IUdImageEvents_OnRotateEvent e);

/// <summary>
/// A plain holder with public fields, created fresh for each callback; handlers may change the
/// fields without affecting the control.
/// </summary>
public class _IUdImageEvents_OnClickEvent
{
    public int x;
    public int y;
    public _IUdImageEvents_OnClickEvent(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

public class _IUdImageEvents_OnDblClickEvent
{
    public int x;
    public int y;
    public _IUdImageEvents_OnDblClickEvent(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

/// <summary>
/// Fields match the OnReady callback parameters in order, as copied by the event sink.
/// </summary>
public class _IUdImageEvents_OnReadyEvent
{
    public int imageWidth;
    public int imageHeight;
    public int imageBpp;
    public int imageSize;
    public _IUdImageEvents_OnReadyEvent(int imageWidth, int imageHeight, int imageBpp, int imageSize)
    {
        this.imageWidth = imageWidth;
        this.imageHeight = imageHeight;
        this.imageBpp = imageBpp;
        this.imageSize = imageSize;
    }
}

/// <summary>
/// Carries the single error code from the OnError callback.
/// </summary>
public class _IUdImageEvents_OnErrorEvent
{
    public int errorCode;
    public _IUdImageEvents_OnErrorEvent(int errorCode)
    {
        this.errorCode = errorCode;
    }
}

/// <summary>
/// Holds the two sizes from the download callback exactly as the control sends them; their unit and
/// meaning come from the control.
/// </summary>
public class _IUdImageEvents_OnDownloadEvent
{
    public int totalSize;
    public int downSize;
    public _IUdImageEvents_OnDownloadEvent(int totalSize, int downSize)
    {
        this.totalSize = totalSize;
        this.downSize = downSize;
    }
}

/// <summary>
/// The zoom value arrives as an int, while the Zoom property is a float.
/// </summary>
public class _IUdImageEvents_OnZoomEvent
{
    public int zoom;
    public _IUdImageEvents_OnZoomEvent(int zoom)
    {
        this.zoom = zoom;
    }
}

/// <summary>
/// Holds the rotation value from the OnRotate callback without conversion.
/// </summary>
public class _IUdImageEvents_OnRotateEvent
{
    public int rotation;
    public _IUdImageEvents_OnRotateEvent(int rotation)
    {
        this.rotation = rotation;
    }
}
}
