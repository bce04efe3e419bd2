/*
 * Carries a recorder state change, its error value and optional details to handlers, with a text
 * form for logging and a shallow copy.
 */
namespace GarnoRa
{
    using System;

    public class BBGamesRecorderStateEventArgs : EventArgs,ICloneable
    {
        private BBGamesRecorderState _State;
        private BBGamesRecorderError _Error;
        private BBGamesRecorderStateDetails _StateDetails;

        public BBGamesRecorderState State
        {
            get { return this._State; }
            set { this._State = value; }
        }

        public BBGamesRecorderError Error
        {
            get { return this._Error; }
            set { this._Error = value; }
        }

        public BBGamesRecorderStateDetails StateDetails
        {
            get { return this._StateDetails; }
            set { this._StateDetails = value; }
        }

        /// <summary>
        /// A null StateDetails formats as empty text rather than throwing.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{{ State: {0}, Error: {1}, StateDetails: {2} }}", this.State, this.Error, this.StateDetails);
        }

        /// <summary>
        /// The copy is shallow: it points at the same StateDetails object, so edits to that
        /// object's fields show in both.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
