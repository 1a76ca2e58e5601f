namespace Cleaner
{
    /// <summary>
    /// Tells whether the application whose traces a cleaner removes is present.
    /// </summary>
    public abstract class AppDetector
    {
        public abstract bool Detect();
    }
}
