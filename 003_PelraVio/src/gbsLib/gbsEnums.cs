namespace gbsLib
{
    /// <summary>
    /// Page types of the property grid. HI pages show the bindings of the HI data wrappers, so
    /// gbsBindings is HI; TW pages show the SI bindings.
    /// </summary>
    enum gbsPropertyType
    {
        NONE = 0,
        HI = 1,
        TW = 2,
        PUMP = 3,
        pageKaufvertrag = 4,
        pageWartungsVertrag = 5,
        pageUnknown = 6,
        gbsBindings = HI
    }

    enum enumYesNo
    {
        No = 0,
        Nein = No,
        Yes = 1,
        Yes_autoCalc = 100,
        Varying = 999,
        InvalidSelection = Varying
    }

    /// <summary>
    /// Line type of a pipe.
    /// </summary>
    enum Leitungsart
    {
        einlei = -1,
        ausschl = 0,
        wiedere = 1,
        direktv = 2,
        zubeh = 3,
        Varying = 999,
        unused = Varying
    }

    /// <summary>
    /// Installation situation of an insulation; the attribute holds its number.
    /// </summary>
    enum Einbausituation
    {
        Varying = 999
    }

    /// <summary>
    /// Requirement an insulation meets; the attribute holds its number.
    /// </summary>
    enum Anforderung
    {
        Varying = 999
    }

    /// <summary>
    /// Guideline an insulation follows; the attribute holds its number.
    /// </summary>
    enum Richtlinie
    {
        Varying = 999
    }

    /// <summary>
    /// Where a valve's pressure loss comes from; the attribute holds its number.
    /// </summary>
    enum DruckverlustAus_Vent
    {
        Varying = 999
    }

    enum VentType
    {
        PUMP
    }

    /// <summary>
    /// Operating mode of a flow splitter; it picks which of the mode keys (_AUS, _ZIR, _SPU) receive
    /// the values as well.
    /// </summary>
    enum Betrieb
    {
        AUS = 0,
        ZIR = 1,
        SPU = 2
    }
}
