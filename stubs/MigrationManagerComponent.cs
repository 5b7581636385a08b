// Stand-in for the host: the native Migration Manager COM component and the COM runtime's event
// wiring (which creates the provider that [ComEventInterface] names for a component object,
// forwards the events' add and remove to it, and disposes it when the object is released).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MigrationManager.Stubs {
    
    public sealed class MigrationManagerComponent : IMigrationManagerEvents_Event, IConnectionPointContainer, IConnectionPoint, IDisposable {
        
        // CONNECT_E_NOCONNECTION
        internal const int NoConnection = unchecked((int)0x80040200);
        
        // Advised sinks by cookie
        private readonly Dictionary<int, IMigrationManagerEvents> sinks = new Dictionary<int, IMigrationManagerEvents>();
        
        private int lastCookie;
        
        private IMigrationManagerEvents_Event provider;
        
        public event IMigrationManagerEvents_KeyGeneratedEventHandler KeyGenerated {
            add { this.Provider().KeyGenerated += value; }
            remove { this.Provider().KeyGenerated -= value; }
        }
        
        public event IMigrationManagerEvents_KeyAuthChangedEventHandler KeyAuthChanged {
            add { this.Provider().KeyAuthChanged += value; }
            remove { this.Provider().KeyAuthChanged -= value; }
        }
        
        // The runtime's part: one provider per component object, of the type the attribute names
        private IMigrationManagerEvents_Event Provider() {
            if (this.provider == null) {
                ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IMigrationManagerEvents_Event), typeof(ComEventInterfaceAttribute));
                this.provider = (IMigrationManagerEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
            }
            return this.provider;
        }
        
        // Releasing the component object disposes its provider
        public void Dispose() {
            if (this.provider != null) {
                ((IDisposable)this.provider).Dispose();
            }
        }
        
        public void RaiseKeyGenerated() {
            foreach (IMigrationManagerEvents sink in new List<IMigrationManagerEvents>(this.sinks.Values)) {
                sink.KeyGenerated();
            }
        }
        
        public void RaiseKeyAuthChanged() {
            foreach (IMigrationManagerEvents sink in new List<IMigrationManagerEvents>(this.sinks.Values)) {
                sink.KeyAuthChanged();
            }
        }
        
        // Hands out this object, wrapped as a COM object as the real component's connection point is
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
            if (riid != typeof(IMigrationManagerEvents).GUID) {
                throw new COMException("No connection point for " + riid, NoConnection);
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(this);
            ppCP = (IConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, Type.GetType("System.__ComObject"));
            // The wrapper holds its own reference
            Marshal.Release(unknown);
        }
        
        public void Advise(object pUnkSink, out int pdwCookie) {
            pdwCookie = ++this.lastCookie;
            this.sinks.Add(pdwCookie, (IMigrationManagerEvents)pUnkSink);
        }
        
        public void Unadvise(int dwCookie) {
            if (!this.sinks.Remove(dwCookie)) {
                throw new COMException("No connection for cookie " + dwCookie, NoConnection);
            }
        }
        
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
        
        public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
        
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
        
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
    }
}
