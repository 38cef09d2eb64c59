/*
 * Declares managed COM interop types for a button control and turns its connection-point click
 * events into .NET delegate calls. Calls to ButtonDemoClass members are forwarded by the runtime
 * to the COM object by dispatch ID. Subscribing to Clicked reaches
 * _IButtonDemoEvents_EventProvider, which finds the control's connection point on first use and
 * advises one sink helper per handler. The control then calls the sink's Clicked, which invokes
 * the stored delegate. Removing the last handler releases the connection point, so the next
 * subscription starts over. Warning 1591, for missing XML comments, is turned off for the file.
 */
#pragma warning disable 1591

namespace AxDemoLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// _IButtonDemoEvents_ClickedEventHandler
    /// </summary>
    [ComVisible(false)]
    public delegate void _IButtonDemoEvents_ClickedEventHandler();
    
    /// <summary>
    /// _IButtonDemoEvents_SinkHelper
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IButtonDemoEvents_SinkHelper : _IButtonDemoEvents
    {
        
        /// <summary>
        /// Cookie that Advise returns for this sink, and zero until then; remove_Clicked passes it
        /// to Unadvise, so it must not change while the sink is connected.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Handler this sink forwards to; remove_Clicked finds the sink to disconnect by comparing
        /// this delegate with Equals.
        /// </summary>
        public _IButtonDemoEvents_ClickedEventHandler m_ClickedDelegate;

        internal _IButtonDemoEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ClickedDelegate = null;
        }

        /// <summary>
        /// The control calls this through IDispatch with dispatch ID 1. The null check covers a
        /// click that arrives in add_Clicked after Advise but before the delegate is assigned.
        /// </summary>
        public void Clicked()
        {
            if ((this.m_ClickedDelegate != null))
            {
                this.m_ClickedDelegate();
            }
        }
    }
    
    /// <summary>
    /// _IButtonDemoEvents_EventProvider
    /// </summary>
    internal sealed partial class _IButtonDemoEvents_EventProvider : _IButtonDemoEvents_Event, IDisposable
    {
        
        /// <summary>
        /// Control object cast in the constructor; it is queried only in Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink per subscribed handler, in subscription order. It is null before the first add
        /// and again after the last remove, which tells remove_Clicked there is nothing to undo.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected; add_Clicked tests it to decide whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs under the lock held by add_Clicked, both on first subscription and after the last
        /// handler was removed, so the connection point and the list are rebuilt together.
        /// </summary>
        private void Init()
        {
            // FindConnectionPoint must be given the _IButtonDemoEvents interface ID to locate the
            // click event source.
            Guid _IButtonDemoEventsGuid = typeof(_IButtonDemoEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref _IButtonDemoEventsGuid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Clicked(_IButtonDemoEvents_ClickedEventHandler value)
        {
            // Locking on the provider itself serializes add and remove, so two threads cannot
            // change the list, the connection point or Init state at once.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each handler gets its own sink and cookie, so subscribing the same delegate
                // twice makes two connections and needs two removals.
                _IButtonDemoEvents_SinkHelper oSink = new _IButtonDemoEvents_SinkHelper();
                // Advise writes the cookie straight into the sink's field; if Advise throws, the
                // sink is never added to the list.
                this.m_ConnectionPoint.Advise(oSink, out oSink.m_dwCookie);
                oSink.m_ClickedDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Clicked(_IButtonDemoEvents_ClickedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // nCount is read before any removal; the loop breaks at the first match, so
                    // the count is never used after RemoveAt.
                    int nCount = this.m_aEventSinkHelpers.Count;
                    for (int nIndex = 0; (nIndex < nCount); nIndex = (nIndex + 1))
                    {
                        _IButtonDemoEvents_SinkHelper oSink = ((_IButtonDemoEvents_SinkHelper)(this.m_aEventSinkHelpers[nIndex]));
                        // Only the first sink whose delegate equals value is removed; if none
                        // matches, nothing changes.
                        if (((oSink.m_ClickedDelegate != null) 
                                    && oSink.m_ClickedDelegate.Equals(value)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(nIndex);
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            // nCount was the size before RemoveAt, so 1 means the list is now
                            // empty. With one subscribed handler, nCount is 1: its sink is
                            // unadvised, the connection point is released, both fields are nulled,
                            // and the next add_Clicked calls Init again.
                            if ((nCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast queries the object for IConnectionPointContainer and throws
        /// InvalidCastException if the object does not support it. No connection is made until the
        /// first handler is added.
        /// </summary>
        public _IButtonDemoEvents_EventProvider(object pContainer)
        {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pContainer));
        }
        
        /// <summary>
        /// Runs the finalization logic directly, then suppresses the finalizer so that logic does
        /// not run a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// ButtonDemo
    /// </summary>
    [Guid("60C035B7-318B-4002-B0A6-B394FDBE2799")]
    [CoClass(typeof(ButtonDemoClass))]
    [ComImport()]
    public interface ButtonDemo : IButtonDemo, _IButtonDemoEvents_Event
    {
    }
    
    /// <summary>
    /// ButtonDemoClass
    /// </summary>
    [ComSourceInterfaces(typeof(AxDemoLib._IButtonDemoEvents))]
    [Guid("FF8632B0-C51B-440D-B2B2-0FC14576E438")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class ButtonDemoClass : IButtonDemo, ButtonDemo, _IButtonDemoEvents_Event
    {
        
        /// <summary>
        /// Each extern member has no managed body; the runtime forwards the call to the COM object.
        /// The dispatch IDs here match those on IButtonDemo.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetText([MarshalAs(UnmanagedType.BStr)] string label);
        
        /// <summary>
        /// The negative dispatch IDs on this and the following properties fall in the range that
        /// OLE reserves for standard properties.
        /// </summary>
        [DispId(-501)]
        public virtual extern uint BackColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-503)]
        public virtual extern uint BorderColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-505)]
        public virtual extern int BorderWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-513)]
        public virtual extern uint ForeColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-517)]
        public virtual extern string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Handlers subscribed here go through _IButtonDemoEvents_Event, which the runtime
        /// implements with _IButtonDemoEvents_EventProvider because of the ComEventInterface
        /// attribute.
        /// </summary>
        public virtual extern event _IButtonDemoEvents_ClickedEventHandler Clicked;
    }
    
    /// <summary>
    /// IButtonDemo
    /// </summary>
    [Guid("60C035B7-318B-4002-B0A6-B394FDBE2799")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IButtonDemo
    {
        
        /// <summary>
        /// IButtonDemo is marked dual, so callers can reach these members either through the vtable
        /// or through IDispatch with these dispatch IDs.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetText([MarshalAs(UnmanagedType.BStr)] string label);
        
        [DispId(-501)]
        uint BackColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-503)]
        uint BorderColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-505)]
        int BorderWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-513)]
        uint ForeColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(-517)]
        string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// _IButtonDemoEvents
    /// </summary>
    [Guid("B5A3F42B-E651-4A34-9C9C-FD333E0081A8")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _IButtonDemoEvents
    {
        
        /// <summary>
        /// The control raises a click by invoking dispatch ID 1 through IDispatch on each advised
        /// sink, and _IButtonDemoEvents_SinkHelper implements that call.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clicked();
    }
    
    /// <summary>
    /// _IButtonDemoEvents_Event
    /// </summary>
    [ComEventInterface(typeof(_IButtonDemoEvents), typeof(_IButtonDemoEvents_EventProvider))]
    [ComVisible(false)]
    public interface _IButtonDemoEvents_Event
    {
        
        /// <summary>
        /// Adding or removing a handler here ends in add_Clicked or remove_Clicked on the event
        /// provider.
        /// </summary>
        event _IButtonDemoEvents_ClickedEventHandler Clicked;
    }
}
