/// <summary>
/// Produces IState instances through a single parameterless CreateState method.
/// </summary>
internal interface IStateFactory
{
	IState CreateState();
}
