namespace GarnoRa
{
    /// <summary>
    /// The recorder's error, cast from the native engine's error value.
    /// </summary>
    public enum BBGamesRecorderError
    {
    }
}
