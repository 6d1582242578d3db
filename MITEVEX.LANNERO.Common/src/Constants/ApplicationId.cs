namespace MITEVEX.LANNERO.Common.Constants
{
    /// <summary>
    /// Application ids as stored in the database and in appSetting "applicationID".
    /// </summary>
    public enum ApplicationId
    {
        Refinish = 1
    }
}
