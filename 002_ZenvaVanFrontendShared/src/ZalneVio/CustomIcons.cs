namespace CustomIcons
{
    /// <summary>
    /// Flag icons (SVG content, as MudBlazor's icons) named by the two-letter codes of
    /// GetTwoLetterLanguageNameFromName. The art is missing: each is a blank placeholder.
    /// </summary>
    public static class Flags
    {
        private const string Blank = "<rect x=\"2\" y=\"5\" width=\"20\" height=\"14\" fill=\"none\" stroke=\"currentColor\"/>";

        public const string nl = Blank;
        public const string gb = Blank;
    }
}
