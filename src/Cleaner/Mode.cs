namespace Cleaner
{
    /// <summary>
    /// Scan only counts what a cleaner finds; Clean counts and removes it.
    /// </summary>
    public enum Mode
    {
        Scan,
        Clean
    }
}
