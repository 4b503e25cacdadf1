/*
 * Handler signature taking a sender and StateChangeEventArgs, per .NET's event pattern.
 */
namespace statemap
{
	public delegate void StateChangeEventHandler(object sender, StateChangeEventArgs args);
}
