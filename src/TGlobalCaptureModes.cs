/// <summary>
/// Native enum of the engine; its values pass through as they are.
/// </summary>
public enum TGlobalCaptureModes
{
}
