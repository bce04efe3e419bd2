namespace GarnoRa
{
    /// <summary>
    /// State of the user's licence, kept as data in BBUserDetails.
    /// </summary>
    public enum BBLicenceStates
    {
        NoLicence
    }
}
