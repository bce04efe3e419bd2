namespace GarnoRa
{
    /// <summary>
    /// Noise-reduction model for the microphone; the name is what the settings XML stores.
    /// </summary>
    public enum TNoiseReductionModelCore
    {
        VoiceNormal
    }
}
