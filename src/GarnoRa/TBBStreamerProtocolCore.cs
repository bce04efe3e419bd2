namespace GarnoRa
{
    /// <summary>
    /// Protocol used for streaming; the name is what the settings XML stores.
    /// </summary>
    public enum TBBStreamerProtocolCore
    {
        RTMP
    }
}
