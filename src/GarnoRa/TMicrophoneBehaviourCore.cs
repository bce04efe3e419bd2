namespace GarnoRa
{
    /// <summary>
    /// How the microphone signal is written in the video; the name is what the settings XML stores.
    /// </summary>
    public enum TMicrophoneBehaviourCore
    {
        MuteEnabled
    }
}
