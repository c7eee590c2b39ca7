namespace gbsLib
{
    /// <summary>
    /// What the error page reports: the kind of error and the key of the element kind it hit.
    /// </summary>
    class gbsDataERROR_Page
    {
        public enum ErrorType
        {
            NONE,
            CATALOG_MISSING
        }

        public ErrorType _ERRORTYPE;
        public string _TEXT;
    }
}
