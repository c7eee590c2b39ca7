/*
 * Flow-splitter bindings for the SI page. There is no constructor, so every property keeps its
 * default and OK stays false, and the binding becomes a page only once the caller fills it and
 * sets OK.
 */
using System.ComponentModel;
using gbsLib.gbsCoreComponents;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a flow splitter on the SI page.
    /// </summary>
    class gbsPropertiesVERT_STROM : gbsProperties
    {
        [DisplayName("Katalog")]
        public string Catalog { get; set; }

        /// <summary>
        /// Name, Width and InsWidth are CatalogEntry objects, while Catalog and InsCatalog are
        /// plain text.
        /// </summary>
        public CatalogEntry Name { get; set; }

        public CatalogEntry Width { get; set; }

        [Browsable(false)]
        public string Code { get; set; }

        [Browsable(false)]
        public bool Series { get; set; }

        public double DisplayWidth { get; set; }

        public double WidthDN { get; set; }

        public enumYesNo InsYesNo { get; set; }

        [Browsable(false)]
        public string InsCode { get; set; }

        public string InsCatalog { get; set; }

        public string InsName { get; set; }

        /// <summary>
        /// The name of the insulation's size is its thickness.
        /// </summary>
        public CatalogEntry InsWidth { get; set; }

        /// <summary>
        /// A new instance starts at AUS (0), the enum's zero value.
        /// </summary>
        public Betrieb Betrieb { get; set; }

        public double Vpunkt_austritt { get; set; }

        public double Ant_ring { get; set; }

        public double Dp_durchgang { get; set; }

        public double Ring_anschluss { get; set; }

        public double Vpunkt_durchgang { get; set; }

        public double Ant_durchgang { get; set; }

        public double Vpunkt_ring { get; set; }

        public double Dp_ring { get; set; }

        public double Reynold_ring { get; set; }

        /// <summary>
        /// Stromzustand is the only int among the numeric values.
        /// </summary>
        public int Stromzustand { get; set; }

        public string PosNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }
    }
}
