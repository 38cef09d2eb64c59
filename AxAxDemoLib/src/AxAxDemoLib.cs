/*
 * Wraps a COM button control in a Windows Forms AxHost so it can be placed on forms and driven
 * from .NET. AxButtonDemo forwards property reads and writes and the SetText call to the COM
 * interface held in ocx, which AttachInterfaces fills from GetOcx. CreateSink connects an
 * AxButtonDemoEventMulticaster to the control's event interface. When the control fires Clicked,
 * the multicaster calls RaiseOnClicked, which invokes the handlers subscribed to the Clicked
 * event. While ocx is null, members either fall back to the base Control value or throw
 * InvalidActiveXStateException.
 */
namespace AxAxDemoLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Clicked is the event the designer picks by default, and the class id given here and to the
    /// base constructor selects which registered COM class AxHost creates.
    /// </summary>
    [DefaultEvent("Clicked"), AxHost.ClsidAttribute("{ff8632b0-c51b-440d-b2b2-0fc14576e438}")]
    [DesignTimeVisible(true)]
    public class AxButtonDemo : AxHost
    {
        /// <summary>
        /// COM interface of the hosted control; it stays null until AttachInterfaces succeeds, and
        /// every member below checks it before use.
        /// </summary>
        private AxDemoLib.IButtonDemo ocx;
        
        private AxButtonDemoEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle returned when the event sink is connected; DetachSink uses it to disconnect.
        /// </summary>
        private ConnectionPointCookie cookie;
        
        /// <summary>
        /// Delegate chain behind the Clicked event; it is null when nothing is subscribed.
        /// </summary>
        private EventHandler onClickedEvent;
        
        /// <summary>
        ///    Constructs a new control.
        /// </summary>
        public AxButtonDemo() : 
                base("ff8632b0-c51b-440d-b2b2-0fc14576e438")
        {
        }
        
        /// <summary>
        ///    The BackColor property. This property is read/write. BackColor is used to set
        ///    the background color of the control.
        /// </summary>
        [Bindable(true)]
        [DispId(-501)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                // PropsValid gates reading from the COM control; until then, or while ocx is null,
                // the value stored by the base Control is returned.
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // The base value is written first, so a color set before the COM control exists is
                // kept and returned by the getter fallback; the OLE color is pushed only once ocx
                // is available.
                base.BackColor = value;
                if ((this.ocx != null))
                {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        [Bindable(true)]
        [DispId(-503)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color BorderColor
        {
            get
            {
                // Unlike BackColor, BorderColor has no base fallback, so reading or writing it
                // before the control is attached throws.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.BorderColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderColor = GetOleColorFromColor(value);
            }
        }
        
        [DispId(-505)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BorderWidth
        {
            get
            {
                // Same rule as BorderColor: no stored value, so this throws while ocx is null.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderWidth;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderWidth = value;
            }
        }
        
        /// <summary>
        ///    The ForeColor property. This property is read/write. ForeColor is used to set
        ///    the foreground color of the control.
        /// </summary>
        [DispId(-513)]
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    return GetColorFromOleColor(this.ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if ((this.ocx != null))
                {
                    this.ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        ///    The Text property.
        /// </summary>
        [DispId(-517)]
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    return this.ocx.Text;
                }
                return base.Text;
            }
            set
            {
                // Example: setting Text to "OK" before attachment stores "OK" in base.Text and
                // skips the COM call, and the getter returns "OK" until PropsValid lets it read
                // the control.
                base.Text = value;
                if ((this.ocx != null))
                {
                    this.ocx.Text = value;
                }
            }
        }
        
        /// <summary>
        ///    Occurs when the user clicks a widget
        /// </summary>
        public event System.EventHandler Clicked
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
            // handler while the chain is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onClickedEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onClickedEvent -= value;
            }
        }
        
        public virtual void SetText(string label)
        {
            // SetText goes straight to the COM method and throws while ocx is null, instead of
            // storing the value like the Text setter.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetText(label);
        }
        
        /// <summary>
        ///    Creates the underlying object sink for receiving ActiveX events.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                // The multicaster holds this host so events from the control are routed back to
                // RaiseOnClicked.
                this.eventMulticaster = new AxButtonDemoEventMulticaster(this);
                // Any failure here is swallowed, leaving cookie unset and Clicked never raised.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(AxDemoLib._IButtonDemoEvents));
            }
            catch (Exception )
            {
            }
        }
        
        /// <summary>
        ///    Disconnects the object sink for receiving ActiveX events.
        /// </summary>
        protected override void DetachSink()
        {
            try 
            {
                // If CreateSink failed, cookie is null and the exception from this call is
                // swallowed as well.
                this.cookie.Disconnect();
            }
            catch (Exception )
            {
            }
        }
        
        /// <summary>
        ///    Attaches supported interfaces to local variables.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                // If GetOcx does not return an IButtonDemo, the cast throws, the exception is
                // swallowed and ocx stays null.
                this.ocx = ((AxDemoLib.IButtonDemo)(this.GetOcx()));
            }
            catch (Exception )
            {
            }
        }
        
        /// <summary>
        ///    Raises the onClickedEvent event.
        /// </summary>
        internal void RaiseOnClicked(object sender, EventArgs e)
        {
            // The null check avoids invoking an empty chain when no handler is subscribed.
            if ((this.onClickedEvent != null))
            {
                this.onClickedEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    ///    Helper interface to work around problems with multicast.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxButtonDemoEventMulticaster : AxDemoLib._IButtonDemoEvents
    {
        
        private AxButtonDemo parent;
        
        public AxButtonDemoEventMulticaster(AxButtonDemo parent)
        {
            this.parent = parent;
        }
        
        public virtual void Clicked()
        {
            // The host is passed as sender, so handlers receive the AxButtonDemo wrapper rather
            // than the COM object, and each click gets a new EventArgs.
            this.parent.RaiseOnClicked(parent, new System.EventArgs());
        }
    }
}
