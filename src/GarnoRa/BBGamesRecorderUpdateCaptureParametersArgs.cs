/*
 * Holds two independent JSON strings, sJSONIn and sJSONOut, on one args object. Neither setter
 * parses its text, so malformed JSON is stored as given.
 */
using System;

namespace GarnoRa
{
    public class BBGamesRecorderUpdateCaptureParametersArgs : EventArgs
    {
        private string sJSONInData;
        private string sJSONOutData;

        public string sJSONIn
        {
            get { return sJSONInData; }
            set { sJSONInData = value; }
        }
        public string sJSONOut
        {
            get { return sJSONOutData; }
            set { sJSONOutData = value; }
        }
    };
}
