using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a pump on the HI page; gbsPropertiesPUM_HI_EX fills them from the pump record.
    /// </summary>
    class gbsPropertiesPUM_HI : gbsProperties
    {
        [DisplayName("Katalog")]
        public string Catalog { get; set; }

        public string Name { get; set; }

        public string PosNum { get; set; }

        public string RoomNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }

        public double Dpp_ber { get; set; }

        public double Dpp_eingabe { get; set; }

        public double Qdp { get; set; }

        public enumYesNo Dpp_wahl { get; set; }

        public double Mass { get; set; }

        [Browsable(false)]
        public VentType VentType { get; set; }
    }
}
