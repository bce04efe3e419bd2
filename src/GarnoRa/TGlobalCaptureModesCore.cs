namespace GarnoRa
{
    /// <summary>
    /// Game/Desktop capture mode.
    /// </summary>
    public enum TGlobalCaptureModesCore
    {
        Game,
        Desktop
    }
}
