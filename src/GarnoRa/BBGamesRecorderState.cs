namespace GarnoRa
{
    /// <summary>
    /// The recorder's state, cast from the native engine's state value.
    /// </summary>
    public enum BBGamesRecorderState
    {
    }
}
