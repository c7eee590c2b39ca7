/*
 * Mixer bindings: the base class holds the shown values, and its _EX subclass copies them from a
 * mixer record and sets OK so the binding becomes a page.
 */
namespace gbsLib
{
    /// <summary>
    /// Bindings of a mixer on the HI page; gbsPropertiesSONST_MISCH_EX fills them from the mixer
    /// record.
    /// </summary>
    class gbsPropertiesSONST_MISCH : gbsProperties
    {
        public double Theta_misch { get; set; }

        public double Mass { get; set; }

        public string PosNum { get; set; }

        public string RoomNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }
    }

    class gbsPropertiesSONST_MISCH_EX : gbsPropertiesSONST_MISCH
    {
        /// <summary>
        /// Also copies the record's path into PathStamm, the master-data folder. This constructor
        /// does not set Type, so it stays NONE (0) unless the caller sets it.
        /// </summary>
        public gbsPropertiesSONST_MISCH_EX(gbsDataSONST_MISCH_EX _data)
        {
            Theta_misch = _data._THETA_MISCH;
            Mass = _data._MASS;
            PosNum = _data._POSITION;
            RoomNum = _data._SC_Raum_ID;
            RoomDesc = _data._BEZEICHNUNG;
            Comment = _data._BEMERKUNG;
            PathStamm = _data.path;
            OK = true;
        }
    }
}
