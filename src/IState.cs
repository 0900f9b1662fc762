/// <summary>
/// Contract for a state that reports activity, exposes untyped data and resets.
/// </summary>
internal interface IState
{
	bool IsActive();

	object GetData();

	void Reset();
}
