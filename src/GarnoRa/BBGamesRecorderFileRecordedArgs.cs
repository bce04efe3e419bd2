/*
 * Carries the details of one finished recording to event handlers: output and source paths, game
 * name, duration, a stat identifier, marker timestamps and a time-limit flag. Each property is a
 * plain get/set with no validation, so null or empty values pass through unchanged.
 */
namespace GarnoRa
{
    using System;

    public class BBGamesRecorderFileRecordedArgs : EventArgs
    {
        /// <summary>
        /// Typed as ValueType, so any struct stored here is boxed, and readers must cast it back to
        /// its concrete type.
        /// </summary>
        private ValueType m_statId;
        private string m_path;
        private string m_gameName;
        private int m_duration;
        private string m_sSourcePath;
        private uint[] MP4Markers;
        private bool m_bTimelimitReached;

        public ValueType StatId
        {
            get { return this.m_statId; }
            set { this.m_statId = value; }
        }

        public string Path
        {
            get { return this.m_path; }
            set { this.m_path = value; }
        }

        public string GameName
        {
            get { return this.m_gameName; }
            set { this.m_gameName = value; }
        }

        public int Duration
        {
            get { return this.m_duration; }
            set { this.m_duration = value; }
        }

        public string SourcePath
        {
            get { return this.m_sSourcePath; }
            set { this.m_sSourcePath = value; }
        }

        public uint[] MP4MarkersTimestamps
        {
            get { return this.MP4Markers; }
            set { this.MP4Markers = value; }
        }
        public bool TimelimitReached
        {
            get { return this.m_bTimelimitReached; }
            set { this.m_bTimelimitReached = value; }
        }
    }
}
