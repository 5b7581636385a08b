#pragma warning disable 1591

namespace MigrationManager {
    
    
    /// <summary>
    /// EventProvider implementation for IMigrationManagerEvents
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class IMigrationManagerEvents_EventProvider : IMigrationManagerEvents_Event, global::System.IDisposable {
        
        // IConnectionPointContainer for this event
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        // Arraylist of Sinks for this event
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        
        // Connection point for this event
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        // Private helper method to initialize bookkeeping
        private void Init() {
            // Look up the connection point in the container of the underlying COM object
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint ConnectionPoint = null;
            // Identifies the event interface whose connection point the container is asked for.
            global::System.Guid eventsGuid = typeof(IMigrationManagerEvents).GUID;
            // A failed lookup surfaces as an exception, and the fields are not set.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out ConnectionPoint);
            
            // Store the connection point
            this.m_ConnectionPoint = ConnectionPoint;
            
            // Allocate ArrayList
            this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }
        
        public event IMigrationManagerEvents_KeyGeneratedEventHandler KeyGenerated {
            add {
                // Lock on the event to prevent bookkeeping conflicts
                lock(this) {
                    // Allocate the connection point if this object didn't do so already
                    if ((this.m_ConnectionPoint == null)) {
                        // Runs only when no connection is held, on the first add or after the last
                        // handler was removed.
                        this.Init();
                    }
                    
                    // Allocate an EventSink helper object and add it to the ArrayList
                    IMigrationManagerEvents_SinkHelper helper = new IMigrationManagerEvents_SinkHelper();
                    // The cookie from Advise is the only handle Unadvise accepts for this helper.
                    // If Advise throws, nothing is added to the list.
                    this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_KeyGeneratedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            // Removing a delegate that was never added, or removing before any add, does nothing.
            remove {
                // Lock on the event to prevent bookkeeping conflicts
                lock(this) {
                    // Nothing to do if the connection point has not been allocated
                    if ((this.m_aEventSinkHelpers != null)) {
                        // Look for the helper object with the correct delegate
                        int i = 0;
                        // This count is read before RemoveAt, so "count == 1" means the removed
                        // helper was the last one. The list is shared by KeyGenerated and
                        // KeyAuthChanged, so the connection point stays held while either event
                        // has a handler.
                        int count = this.m_aEventSinkHelpers.Count;
                        if ((0 < count)) {
                            do {
                                IMigrationManagerEvents_SinkHelper tempSinkHelper = ((IMigrationManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                // Helpers for the other event hold a null delegate here and are
                                // skipped.
                                if (((tempSinkHelper.m_KeyGeneratedDelegate != null) 
                                            && tempSinkHelper.m_KeyGeneratedDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    // The helper is already out of the list here, so a failing
                                    // Unadvise still leaves it unlisted.
                                    this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                    // If this was the last sink in our list then shut down and
                                    // clean up
                                    if ((count == 1)) {
                                        // Release the connection point and the temporary object reference held
                                        // by this object
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        // Nulling this makes the next add run Init again and look
                                        // up a fresh connection point.
                                        this.m_ConnectionPoint = null;
                                        
                                        // Free the ArrayList object
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    // Leaving at once matters because the list has shrunk while
                                    // count is stale. Only the first matching helper is removed,
                                    // so a delegate added twice needs two removes.
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < count));
                        }
                    }
                }
            }
        }
        
        public event IMigrationManagerEvents_KeyAuthChangedEventHandler KeyAuthChanged {
            add {
                // Lock on the event to prevent bookkeeping conflicts
                lock(this) {
                    // Allocate the connection point if this object didn't do so already
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    
                    // Allocate an EventSink helper object and add it to the ArrayList
                    IMigrationManagerEvents_SinkHelper helper = new IMigrationManagerEvents_SinkHelper();
                    // The cookie identifies this subscription for the matching Unadvise. If Advise
                    // throws, the list is left unchanged.
                    this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_KeyAuthChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
            }
            remove {
                // Lock on the event to prevent bookkeeping conflicts
                lock(this) {
                    // Nothing to do if the connection point has not been allocated
                    if ((this.m_aEventSinkHelpers != null)) {
                        // Look for the helper object with the correct delegate
                        int i = 0;
                        // This count is read before RemoveAt, so "count == 1" means the removed
                        // helper was the last one, counting KeyGenerated helpers too.
                        int count = this.m_aEventSinkHelpers.Count;
                        if ((0 < count)) {
                            do {
                                IMigrationManagerEvents_SinkHelper tempSinkHelper = ((IMigrationManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                // Helpers for the other event hold a null delegate here and are
                                // skipped.
                                if (((tempSinkHelper.m_KeyAuthChangedDelegate != null) 
                                            && tempSinkHelper.m_KeyAuthChangedDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                    // If this was the last sink in our list then shut down and
                                    // clean up
                                    if ((count == 1)) {
                                        // Release the connection point and the temporary object reference held
                                        // by this object
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        // With this null, a later add of either event runs Init
                                        // again.
                                        this.m_ConnectionPoint = null;
                                        
                                        // Free the ArrayList object
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    // Only the first matching helper goes, and the stale count
                                    // must not be used again after RemoveAt.
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < count));
                        }
                    }
                }
            }
        }
        
        // Constructor
        public IMigrationManagerEvents_EventProvider(object obj0) {
            // Throws InvalidCastException when obj0 does not implement IConnectionPointContainer.
            this.m_ConnectionPointContainer = ((global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(obj0));
        }
        
        public void Dispose() {
            this.Finalize();
            global::System.GC.SuppressFinalize(this);
        }
    }
}
