namespace MigrationManager {
    
    
    /// <summary>
    /// Outgoing (source) interface of the Migration Manager component
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("394BCC6E-0C19-468F-8121-5D3FD13F0E5B")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMigrationManagerEvents {
        
        void KeyGenerated();
        
        void KeyAuthChanged();
    }
    
    public delegate void IMigrationManagerEvents_KeyGeneratedEventHandler();
    
    public delegate void IMigrationManagerEvents_KeyAuthChangedEventHandler();
    
    /// <summary>
    /// Events of IMigrationManagerEvents; the COM runtime creates the provider named here
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(IMigrationManagerEvents), typeof(IMigrationManagerEvents_EventProvider))]
    public interface IMigrationManagerEvents_Event {
        
        event IMigrationManagerEvents_KeyGeneratedEventHandler KeyGenerated;
        
        event IMigrationManagerEvents_KeyAuthChangedEventHandler KeyAuthChanged;
    }
    
    /// <summary>
    /// Sink advised on the connection point; forwards one event to one delegate
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IMigrationManagerEvents_SinkHelper : IMigrationManagerEvents {
        
        // Cookie returned by Advise
        public int m_dwCookie;
        
        // Delegate of the KeyGenerated event, null in a helper of the other event
        public IMigrationManagerEvents_KeyGeneratedEventHandler m_KeyGeneratedDelegate;
        
        // Delegate of the KeyAuthChanged event, null in a helper of the other event
        public IMigrationManagerEvents_KeyAuthChangedEventHandler m_KeyAuthChangedDelegate;
        
        public void KeyGenerated() {
            if ((this.m_KeyGeneratedDelegate != null)) {
                this.m_KeyGeneratedDelegate();
            }
        }
        
        public void KeyAuthChanged() {
            if ((this.m_KeyAuthChangedDelegate != null)) {
                this.m_KeyAuthChangedDelegate();
            }
        }
    }
    
    internal sealed partial class IMigrationManagerEvents_EventProvider {
        
        // Ends every subscription and releases the connection point, as removing the last handler does
        private void Finalize() {
            lock(this) {
                if ((this.m_ConnectionPoint != null)) {
                    foreach (IMigrationManagerEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
