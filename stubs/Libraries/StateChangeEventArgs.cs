// Stand-in for the SMC (State Machine Compiler) runtime library "statemap": only the event-argument
// type that src/statemap/StateChangeEventHandler.cs names. Nothing raises it.
namespace statemap
{
    public class StateChangeEventArgs : System.EventArgs
    {
    }
}
