namespace Cleaner
{
    /// <summary>
    /// A cookie that the user keeps, by its domain.
    /// </summary>
    public class CookieExclude
    {
        public string Domain { get; set; }
    }
}
