namespace DraraRix
{
    /// <summary>
    /// The help file and its settings, set by Window1 and read when help is shown.
    /// </summary>
    static class HelpProvider
    {
        public static string HelpNamespace { get; set; }
        public static bool ShowHelp { get; set; }
        public static string NotFoundTopic { get; set; }
    }
}
