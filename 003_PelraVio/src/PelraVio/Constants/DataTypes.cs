namespace PelraVio.Constants
{
    /// <summary>
    /// Kind of an xdata attribute value; eNone is the kind of an empty value.
    /// </summary>
    enum DataTypes
    {
        eNone,
        eText,
        eValue,
        eBool
    }
}
