namespace GarnoRa
{
    /// <summary>
    /// How the cursor is recorded; the name is what the settings XML stores.
    /// </summary>
    public enum TRecordCursorModesCore
    {
        Auto
    }
}
