/*
 * Walks the component's two events through a full lifecycle on the console. Both handlers are
 * added and raised, then both are removed so that raising prints nothing. One handler is added
 * again and raised, and then the component is disposed before a final raise. Last, it prints an
 * error code next to its enum name.
 */
using System;
using MigrationManager;
using MigrationManager.Stubs;

internal static class Program {
    
    private static void Main() {
        MigrationManagerComponent component = new MigrationManagerComponent();
        IMigrationManagerEvents_KeyGeneratedEventHandler onKeyGenerated = () => Console.WriteLine("KeyGenerated handled");
        IMigrationManagerEvents_KeyAuthChangedEventHandler onKeyAuthChanged = () => Console.WriteLine("KeyAuthChanged handled");
        
        Console.WriteLine("Subscribed to both events; raising both:");
        component.KeyGenerated += onKeyGenerated;
        component.KeyAuthChanged += onKeyAuthChanged;
        component.RaiseKeyGenerated();
        component.RaiseKeyAuthChanged();
        
        Console.WriteLine("Unsubscribed both; raising both (nothing is handled):");
        component.KeyGenerated -= onKeyGenerated;
        component.KeyAuthChanged -= onKeyAuthChanged;
        component.RaiseKeyGenerated();
        component.RaiseKeyAuthChanged();
        
        Console.WriteLine("Subscribed again on a fresh connection point; raising KeyGenerated:");
        component.KeyGenerated += onKeyGenerated;
        component.RaiseKeyGenerated();
        
        Console.WriteLine("Disposed; raising KeyGenerated (nothing is handled):");
        // Dispose hands disposal to the event provider that the first add created, and the raise
        // after it reaches no handler.
        component.Dispose();
        component.RaiseKeyGenerated();
        
        // The cast keeps the number. ToString gives the member name when one is defined for that
        // value, and the plain digits otherwise.
        TK_TCGLIB_ERRORS code = (TK_TCGLIB_ERRORS)(-2147219984);
        Console.WriteLine("Error code " + (int)code + " is " + code);
    }
}
