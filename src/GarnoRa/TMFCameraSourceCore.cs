namespace GarnoRa
{
    using System;

    /// <summary>
    /// One webcam: its friendly name and the symbolic link that identifies it as a source.
    /// </summary>
    public class TMFCameraSourceCore
    {
        private String sFriendlyName;
        private String sSymbolicLink;

        public String FriendlyName
        {
            get { return this.sFriendlyName; }
            set { this.sFriendlyName = value; }
        }

        public String SymbolicLink
        {
            get { return this.sSymbolicLink; }
            set { this.sSymbolicLink = value; }
        }
    }
}
