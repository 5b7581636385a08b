/*
 * Exercises the component's two events through the provider that the COM event attribute names.
 * Each raise must reach only its own event's handlers. Removing the last handlers stops delivery,
 * a later add subscribes again, and Dispose ends every subscription. Duplicate and unknown
 * removals act like delegate arithmetic, and a failed connection-point lookup surfaces as a
 * COMException without blocking the next add. xUnit builds a new instance for each test, so the
 * component and counters start fresh, and it calls Dispose after each test.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using MigrationManager.Stubs;
using Xunit;

namespace MigrationManager.Tests {
    
    public class EventTests : IDisposable {
        
        /// <summary>
        /// There is one component per test. Its first event add creates the provider lazily, and
        /// Dispose later releases it.
        /// </summary>
        private readonly MigrationManagerComponent component = new MigrationManagerComponent();
        
        /// <summary>
        /// Counts calls of OnKeyGenerated; assertions compare it with the raises that should have
        /// reached it.
        /// </summary>
        private int keyGenerated;
        
        private int keyAuthChanged;
        
        private void OnKeyGenerated() { this.keyGenerated++; }
        
        private void OnKeyAuthChanged() { this.keyAuthChanged++; }
        
        /// <summary>
        /// Adds one handler to each event, so both events hold a subscription on the same
        /// component.
        /// </summary>
        private void SubscribeBoth() {
            this.component.KeyGenerated += this.OnKeyGenerated;
            this.component.KeyAuthChanged += this.OnKeyAuthChanged;
        }
        
        /// <summary>
        /// Raises both events; the test then checks which handlers counted the raise, if any.
        /// </summary>
        private void RaiseBoth() {
            this.component.RaiseKeyGenerated();
            this.component.RaiseKeyAuthChanged();
        }
        
        // Released as the host releases a component object; under Mono a connection point still
        // held when the test domain unloads crashes the test host.
        public void Dispose() {
            this.component.Dispose();
        }
        
        [Fact]
        public void KeyGeneratedReachesOnlyItsHandler() {
            this.SubscribeBoth();
            // With both handlers added, two raises must give 2 KeyGenerated calls and leave the
            // KeyAuthChanged counter at 0.
            this.component.RaiseKeyGenerated();
            this.component.RaiseKeyGenerated();
            Assert.Equal(2, this.keyGenerated);
            Assert.Equal(0, this.keyAuthChanged);
        }
        
        [Fact]
        public void KeyAuthChangedReachesOnlyItsHandler() {
            this.SubscribeBoth();
            this.component.RaiseKeyAuthChanged();
            Assert.Equal(0, this.keyGenerated);
            Assert.Equal(1, this.keyAuthChanged);
        }
        
        [Fact]
        public void UnsubscribingTheLastHandlerReleasesAndALaterSubscriptionWorks() {
            this.SubscribeBoth();
            this.component.KeyGenerated -= this.OnKeyGenerated;
            this.component.KeyAuthChanged -= this.OnKeyAuthChanged;
            // Neither event has a handler now, so nothing may count. Adding one handler afterwards
            // must still deliver exactly once.
            this.RaiseBoth();
            Assert.Equal(0, this.keyGenerated + this.keyAuthChanged);
            
            this.component.KeyAuthChanged += this.OnKeyAuthChanged;
            this.component.RaiseKeyAuthChanged();
            Assert.Equal(1, this.keyAuthChanged);
        }
        
        [Fact]
        public void DisposeEndsEverySubscription() {
            this.SubscribeBoth();
            // Dispose runs while both handlers are still added, so any count afterwards would mean
            // a subscription survived it.
            this.component.Dispose();
            this.RaiseBoth();
            Assert.Equal(0, this.keyGenerated + this.keyAuthChanged);
        }
        
        [Fact]
        public void ADelegateAddedTwiceIsCalledTwiceAndNeedsTwoRemoves() {
            // Each addition of the same delegate is called once per raise. One raise counts 2, and
            // one remove leaves one copy, so the next raise makes 3. The second remove leaves
            // none, and the count stays 3.
            this.component.KeyGenerated += this.OnKeyGenerated;
            this.component.KeyGenerated += this.OnKeyGenerated;
            this.component.RaiseKeyGenerated();
            Assert.Equal(2, this.keyGenerated);
            this.component.KeyGenerated -= this.OnKeyGenerated;
            this.component.RaiseKeyGenerated();
            Assert.Equal(3, this.keyGenerated);
            this.component.KeyGenerated -= this.OnKeyGenerated;
            this.component.RaiseKeyGenerated();
            Assert.Equal(3, this.keyGenerated);
        }
        
        [Fact]
        public void RemovingWhatWasNeverAddedDoesNothing() {
            // These removals come before any add; they must not throw or set up a subscription.
            this.component.KeyGenerated -= this.OnKeyGenerated;
            this.component.KeyAuthChanged -= this.OnKeyAuthChanged;
            this.SubscribeBoth();
            // Each lambda is a new delegate equal to no added handler, so both subscriptions stay
            // and one raise counts 1 on each.
            this.component.KeyGenerated -= () => { };
            this.component.KeyAuthChanged -= () => { };
            this.RaiseBoth();
            Assert.Equal(1, this.keyGenerated);
            Assert.Equal(1, this.keyAuthChanged);
        }
        
        [Fact]
        public void TheConnectionPointStaysHeldWhileEitherEventHasAHandler() {
            this.SubscribeBoth();
            // Only KeyGenerated loses its handler; KeyAuthChanged keeps one, so the raise counts 0
            // and 1.
            this.component.KeyGenerated -= this.OnKeyGenerated;
            this.RaiseBoth();
            Assert.Equal(0, this.keyGenerated);
            Assert.Equal(1, this.keyAuthChanged);
            // Had the first remove let the connection point go, this one would not reach the sink.
            this.component.KeyAuthChanged -= this.OnKeyAuthChanged;
            this.RaiseBoth();
            Assert.Equal(1, this.keyAuthChanged);
        }
        
        [Fact]
        public void AFailedLookupSurfacesAndTheNextSubscriptionTriesAgain() {
            // Reads the provider type from the attribute and builds it by reflection, as the
            // component's Provider method does, but over a container whose first lookup fails.
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(IMigrationManagerEvents_Event), typeof(ComEventInterfaceAttribute));
            FailingOnce container = new FailingOnce(this.component);
            object provider = Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { container }, null);
            // The component never created a provider in this test, so its Dispose cannot reach
            // this one. The using block releases what the successful add obtained.
            using ((IDisposable)provider) {
                IMigrationManagerEvents_Event events = (IMigrationManagerEvents_Event)provider;
                // The first add triggers the lookup, which throws, and the COMException reaches
                // the caller.
                Assert.Throws<COMException>(() => events.KeyGenerated += this.OnKeyGenerated);
                // This add looks up again, now through the component, so raising on the component
                // counts once.
                events.KeyGenerated += this.OnKeyGenerated;
                this.component.RaiseKeyGenerated();
                Assert.Equal(1, this.keyGenerated);
            }
        }
        
        // A container whose first lookup fails; later ones reach the component
        private sealed class FailingOnce : IConnectionPointContainer {
            
            private readonly IConnectionPointContainer inner;
            
            /// <summary>
            /// Set on the first lookup, so exactly one call fails and every later call goes to the
            /// inner container.
            /// </summary>
            private bool failed;
            
            public FailingOnce(IConnectionPointContainer inner) { this.inner = inner; }
            
            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
                if (!this.failed) {
                    this.failed = true;
                    // Uses the component's NoConnection code, the same one it throws when no
                    // connection point matches.
                    throw new COMException("lookup failed", MigrationManagerComponent.NoConnection);
                }
                this.inner.FindConnectionPoint(ref riid, out ppCP);
            }
            
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
        }
    }
}
