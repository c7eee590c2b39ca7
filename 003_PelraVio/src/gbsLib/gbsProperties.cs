using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Base of the bindings a grid page shows. Only bindings with OK set become pages, on the page
    /// of their Type.
    /// </summary>
    class gbsProperties
    {
        [Browsable(false)]
        public bool OK { get; set; }

        [Browsable(false)]
        public gbsPropertyType Type { get; set; }

        /// <summary>
        /// The catalogue key fixes the nominal size.
        /// </summary>
        [Browsable(false)]
        public bool DN { get; set; }

        /// <summary>
        /// The insulation's catalogue key fixes its size.
        /// </summary>
        [Browsable(false)]
        public bool InsDN { get; set; }

        /// <summary>
        /// The master-data folder.
        /// </summary>
        [Browsable(false)]
        public string PathStamm { get; set; }
    }
}
