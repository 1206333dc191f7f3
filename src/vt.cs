namespace TransferLibrary
{
    public static class vt
    {
        /// <summary>
        /// The culture that imported premium text is written in, as in "1.234,50".
        /// </summary>
        public static string kultur = "tr-TR";
    }
}
