/*
 * Carries a single stat string to event handlers, neither parsed nor checked.
 */
namespace GarnoRa
{
    using System;

    public class BBGamesRecorderStatArgs : EventArgs
    {
        private string mStat;

        public string Stat
        {
            get { return this.mStat; }
            set { this.mStat = value; }
        }
    }
}
