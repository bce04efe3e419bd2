namespace GarnoRa
{
    /// <summary>
    /// The software encoder (x264, MSMF) or hardware encoder (nvenc) used to encode frames; the
    /// Hardware attribute tells which, and the name is what the settings XML stores.
    /// </summary>
    public enum BBVideoEncoder
    {
        [Hardware(false)]
        x264,
        [Hardware(false)]
        MSMF,
        [Hardware(true)]
        NVENC
    }
}
