namespace GarnoRa
{
    using System;

    /// <summary>
    /// The value of one webcam image control, as the native parameter holds it at offset 0.
    /// </summary>
    public class TMFCameraParamCore
    {
        public Int32 Value;
    }
}
