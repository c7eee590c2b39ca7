namespace gbsLib
{
    /// <summary>
    /// Page shown instead of an element's bindings when they cannot be used: the error and the key
    /// of the element kind.
    /// </summary>
    class gbsPropertiesERROR_Page : gbsProperties
    {
        public gbsPropertiesERROR_Page(gbsDataERROR_Page _data)
        {
            Error = _data._ERRORTYPE;
            Element = _data._TEXT;
            OK = true;
        }

        public gbsDataERROR_Page.ErrorType Error { get; private set; }

        public string Element { get; private set; }
    }
}
