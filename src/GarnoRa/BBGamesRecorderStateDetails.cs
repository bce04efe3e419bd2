/*
 * Describes the game a recorder is attached to: process id, names, graphics engine, encoder and
 * frame size. ToString gives a log-friendly summary, and Clone returns a copy that later changes
 * to the original do not reach.
 */
namespace GarnoRa
{
    using System;

    public class BBGamesRecorderStateDetails : ICloneable
    {
        private uint dwGamePID;
        private string sGameName;
        private string sGameExeName;
        private string sGraphicsEngine;
        private string sEncoder;
        private int iWidth;
        private int iHeight;

        public uint GamePID
        {
            get { return this.dwGamePID; }
            set { this.dwGamePID = value; }
        }

        public string GameName
        {
            get { return this.sGameName; }
            set { this.sGameName = value; }
        }

        public string GameExeName
        {
            get { return this.sGameExeName; }
            set { this.sGameExeName = value; }
        }

        public string GraphicsEngine
        {
            get { return this.sGraphicsEngine; }
            set { this.sGraphicsEngine = value; }
        }

        public string Encoder
        {
            get { return this.sEncoder; }
            set { this.sEncoder = value; }
        }

        public int Width
        {
            get { return this.iWidth; }
            set { this.iWidth = value; }
        }

        public int Height
        {
            get { return this.iHeight; }
            set { this.iHeight = value; }
        }

        /// <summary>
        /// GamePID is left out of the text. The doubled braces print as literal braces, giving text
        /// like { Encoder: x, ..., Width: 1920, Height: 1080 }.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{{ Encoder: {0}, GameExeName: {1}, GameName: {2}, GraphicsEngine: {3}, Width: {4}, Height: {5} }}", this.sEncoder, this.sGameExeName, this.sGameName, this.sGraphicsEngine, this.iWidth, this.iHeight);
        }

        /// <summary>
        /// MemberwiseClone copies every field. All fields are value types or immutable strings, so
        /// the copy shares no mutable state with the original.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
