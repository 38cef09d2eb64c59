#pragma warning disable 0465

namespace AxDemoLib
{
    using System;
    
    
    internal sealed partial class _IButtonDemoEvents_EventProvider
    {
        
        /// <summary>
        /// The runtime routes += and -= on a ButtonDemo here; written explicitly so the event does
        /// not clash with add_Clicked and remove_Clicked.
        /// </summary>
        event _IButtonDemoEvents_ClickedEventHandler _IButtonDemoEvents_Event.Clicked
        {
            add
            {
                this.add_Clicked(value);
            }
            remove
            {
                this.remove_Clicked(value);
            }
        }
        
        /// <summary>
        /// Called by Dispose: unadvises every sink still in the list and releases the connection
        /// point. Like a finalizer, it lets no exception out.
        /// </summary>
        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint != null))
                {
                    int nCount = this.m_aEventSinkHelpers.Count;
                    for (int nIndex = 0; (nIndex < nCount); nIndex = (nIndex + 1))
                    {
                        _IButtonDemoEvents_SinkHelper oSink = ((_IButtonDemoEvents_SinkHelper)(this.m_aEventSinkHelpers[nIndex]));
                        this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception )
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
