namespace Pelmevia.Utility
{
    /// <summary>
    /// Log levels in rising order of importance. The code spells some levels in several ways; each
    /// spelling is an alias with the same value, so Error, ERROR and WtERROR all pass the same
    /// threshold as error.
    /// </summary>
    public enum WtLogLevel
    {
        debug = 0,
        normal = 1,
        Info = normal,
        Log = normal,
        warn = 2,
        error = 3,
        Error = error,
        ERROR = error,
        WtERROR = error,
        fatal = 4
    }
}
