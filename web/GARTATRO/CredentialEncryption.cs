namespace GARTATRO
{
    /// <summary>
    /// The encryption of the scan credentials. The website keeps one in Application["CredentialEncryption"]
    /// once the database is up to date and the scanning service is ready; no page in this part of the program uses its members.
    /// </summary>
    public class CredentialEncryption
    {
    }
}
