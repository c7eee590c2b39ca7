using System.ComponentModel;
using gbsLib.gbsCoreComponents;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a fitting on the SI page.
    /// </summary>
    class gbsPropertiesFORM : gbsProperties
    {
        [DisplayName("Katalog")]
        public string Catalog { get; set; }

        public CatalogEntry Name { get; set; }

        [Browsable(false)]
        public string Code { get; set; }

        public string Comment { get; set; }
    }
}
