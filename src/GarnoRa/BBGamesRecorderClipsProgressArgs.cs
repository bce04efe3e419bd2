/*
 * Carries a progress report as two unsigned 64-bit counters, Current and Total. Nothing checks
 * that Current stays at or below Total.
 */
namespace GarnoRa
{
    using System;

    public class BBGamesRecorderClipsProgressArgs : EventArgs
    {
        private ulong mCurrent;
        private ulong mTotal;

        public ulong Current
        {
            get { return this.mCurrent; }
            set { this.mCurrent = value; }
        }

        public ulong Total
        {
            get { return this.mTotal; }
            set { this.mTotal = value; }
        }
    }
}
