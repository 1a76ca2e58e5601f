namespace proxy.notracks.BO.XmlApi
{
    /// <summary>
    /// The licence server's answer, exchanged as XML.
    /// </summary>
    public class ServiceResponse
    {
        public ResponseType Result { get; set; }

        public bool IsDemo { get; set; }

        public bool AppDepreciated { get; set; }

        public string LatestVersion { get; set; }

        public double LicenseDaysRemaining { get; set; }
    }
}
