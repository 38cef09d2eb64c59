// Stand-in for the ButtonDemo ActiveX control's connection points. The control is native COM and
// cannot run here; this plays its IConnectionPointContainer and its one IConnectionPoint, for
// _IButtonDemoEvents, so that the event provider can be driven in tests. Compiled by the tests only.
namespace AxDemoLib.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    public sealed class ButtonDemoConnectionPoints : IConnectionPointContainer, IConnectionPoint
    {
        
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        
        private readonly Dictionary<int, _IButtonDemoEvents> sinks = new Dictionary<int, _IButtonDemoEvents>();
        
        private int lastCookie;
        
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if ((riid != typeof(_IButtonDemoEvents).GUID))
            {
                throw new COMException("The control has no connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }
        
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            this.lastCookie = (this.lastCookie + 1);
            this.sinks.Add(this.lastCookie, ((_IButtonDemoEvents)(pUnkSink)));
            pdwCookie = this.lastCookie;
        }
        
        public void Unadvise(int dwCookie)
        {
            this.sinks.Remove(dwCookie);
        }
        
        /// <summary>
        /// Plays a user's click: the control fires Clicked on every advised sink.
        /// </summary>
        public void Click()
        {
            foreach (_IButtonDemoEvents sink in new List<_IButtonDemoEvents>(this.sinks.Values))
            {
                sink.Clicked();
            }
        }
        
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }
        
        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }
        
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }
        
        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
