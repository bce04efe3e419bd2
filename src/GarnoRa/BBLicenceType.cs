namespace GarnoRa
{
    /// <summary>
    /// Type of the user's licence, kept as data in BBUserDetails.
    /// </summary>
    public enum BBLicenceType
    {
        Undefined
    }
}
