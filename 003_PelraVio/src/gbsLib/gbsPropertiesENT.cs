using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a tapping point on the SI page.
    /// </summary>
    class gbsPropertiesENT : gbsProperties
    {
        [DisplayName("Katalog")]
        public string Catalog { get; set; }

        [Browsable(false)]
        public string Code { get; set; }

        public double MinPressCold { get; set; }

        public double MinPressHot { get; set; }

        /// <summary>
        /// The use type, shown and edited by its code.
        /// </summary>
        public string UseType { get; set; }

        [Browsable(false)]
        public string UseTypeCode
        {
            get { return UseType; }
            set { UseType = value; }
        }

        public enumYesNo PermCons { get; set; }

        public enumYesNo UtilUnit { get; set; }

        public double FlowRateCold { get; set; }

        public double FlowRateHot { get; set; }

        public double GeoAlt { get; set; }

        public string PosNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// 999 stands for differing values in the selection.
        /// </summary>
        public int Komfortklasse_6003 { get; set; }

        /// <summary>
        /// 999 stands for differing values in the selection.
        /// </summary>
        public int Ausstosszeit_6003 { get; set; }

        public enumYesNo EinzelEnt { get; set; }
    }
}
