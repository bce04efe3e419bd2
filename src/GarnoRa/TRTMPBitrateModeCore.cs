namespace GarnoRa
{
    /// <summary>
    /// RTMP bitrate modes: Constant, Adaptive.
    /// </summary>
    public enum TRTMPBitrateModeCore
    {
        Constant,
        Adaptive
    }
}
