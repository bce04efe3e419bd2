namespace GarnoRa
{
    /// <summary>
    /// Frame-rate type of the encoded video; the name is what the settings XML stores.
    /// </summary>
    public enum TFrameRateTypesCore
    {
        ConstantFrameRateDummyFrames
    }
}
