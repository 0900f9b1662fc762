/// <summary>
/// Contract for objects that expose a single parameterless Notify call.
/// </summary>
internal interface INotifier
{
	void Notify();
}
