namespace dordaNo.clawPDF.Core.Settings.Enums
{
    /// <summary>
    /// Application color theme.
    /// </summary>
    public enum Theme
    {
        /// <summary>
        /// Follow the operating system theme.
        /// </summary>
        System,

        /// <summary>
        /// Force the light theme.
        /// </summary>
        Light,

        /// <summary>
        /// Force the dark theme.
        /// </summary>
        Dark
    }
}
