/*
 * Shows the properties of the selected elements in a tabbed property grid and hands edited values
 * back as attribute maps. SetProperties clears the grid, builds one page from a single non-empty
 * SI attribute map and one from a single HI data wrapper, and binds them through
 * __PrivateSetPageBindings, which also hooks selection and focus events on the grids found in the
 * control tree. GetProperties runs the other way: the SI readers copy the bound objects' fields
 * into fresh maps, skipping attributes marked varying, and the HI readers convert the bound
 * wrapper's Xdata back. Between the two calls, the selection-change and lost-focus handlers
 * compare each item's text with the value last recorded for its grid and raise the registered
 * callback when it differs, while m_fIsSelectedGridItemChanged keeps them from running during a
 * rebuild or from re-entering each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PelraVio.Convert;
using Microsoft.Win32;
using NMarshalledTypes;
using PelraVio.DataLogic;
using PelraVio.DataLogic.Details;
using PelraVio.Helper;
using PelraVio.Xdata;
using PropertyMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;
using IPropertyMap = System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;

namespace PelraVio
{
    partial class CPelraVioPaletteTab : UserControl
    {
        /// <summary>
        /// Flag value of the page set last given to m_gbsGrid by _RegisterGridPages; pages are
        /// added again only when a new set yields a different value. It starts at 0, and the NONE
        /// page added in the constructor does not update it.
        /// </summary>
        private int m_iPageFlags = 0;

        /// <summary>
        /// Paths built in the constructor from one registry value. The read path ending in
        /// "Stamm.Ro\" is the base of the logos folder and the text file path below; when the
        /// registry value is absent, the two base paths are null and the two derived ones become
        /// bare relative paths, because concatenating null with a string yields just the string.
        /// </summary>
        private string m_strMasterDataPath;
        private string m_strMasterDataForReadPath;
        private string m_strLogosPath;
        private string m_strS90VorgPath;

        /// <summary>
        /// Tabbed grid that owns the pages. The PropertyGrid controls inside it are reached by
        /// walking its control tree with FindPropertyGrid and FormTools.CollectPropertyGrids, not
        /// through members of this object.
        /// </summary>
        private gbsLib.gbsPropertyGrid m_gbsGrid;

        /// <summary>
        /// Bindings of the SI page, one field per element type; ClearProperties sets every one to
        /// null, and each ReadProperties*_SI method returns an empty map while its field is null.
        /// </summary>
        private gbsLib.gbsPropertiesTSD m_props_TSD_SI;
        private gbsLib.gbsPropertiesENT m_props_ENT_SI;
        private gbsLib.gbsPropertiesVENT m_props_VENT_SI;
        private gbsLib.gbsPropertiesVERT_STROM m_props_VERT_STROM_SI;
        private gbsLib.gbsPropertiesFORM m_props_FORM_SI;

        /// <summary>
        /// HI counterparts, assigned in SetProperties from the single data wrapper's bindings
        /// according to the wrapper's type, or by CreatePropertiesTSD_HI and
        /// CreatePropertiesVENT_HI. Only the TSD and PUM readers test their field; the other HI
        /// readers go by the wrapper bound to m_gbsGrid.PropertiesHI.
        /// </summary>
        private gbsLib.gbsPropertiesTSD m_props_TSD_HI;
        private gbsLib.gbsPropertiesVENT m_props_VENT_HI;
        private gbsLib.gbsPropertiesVERB_VENT m_props_VERB_VENT_HI;
        private gbsLib.gbsPropertiesPUM_HI_EX m_props_PUM_HI;
        private gbsLib.gbsPropertiesVERT_VERTEIL m_props_VERT_VERTEIL_HI = null;
        private gbsLib.gbsPropertiesSONST_MISCH m_props_SONST_MISCH_HI = null;

        /// <summary>
        /// HI data wrappers built by the latest __InitDataWrapper, in creation order; each holds
        /// the Xdata and the bindings shown for one element type. It is null until the first
        /// SetProperties.
        /// </summary>
        private IList<PelraVio.DataLogic.PaletteDataLogicBase> m_lstDatWrapper = null;
        /// <summary>
        /// Maps each PropertyGrid whose SelectedObject is a wrapper's GbsBindings to that wrapper,
        /// so edits on that grid go to the wrapper's OnDataChanged instead of the varying marks. It
        /// is recreated by __InitDataWrapper and filled by __PrivateSetPageBindings.
        /// </summary>
        private IDictionary<PropertyGrid, PelraVio.DataLogic.PaletteDataLogicBase> m_dictDataWrapper = null;

        /// <summary>
        /// Main grid of the control. After binding it is moved to the first grid that no HI wrapper
        /// owns, when such a grid exists; ClearProperties clears it last, and SetProperties records
        /// its selected value.
        /// </summary>
        private PropertyGrid m_propertyGrid;
        /// <summary>
        /// Grids that show a gbsPropertiesERROR_Page; both event handlers ignore events coming from
        /// these grids.
        /// </summary>
        private HashSet<PropertyGrid> m_lstErrorPages;

        /// <summary>
        /// Text of the value last seen in each grid's selected item; it is written on every handled
        /// selection change and focus loss and compared on the next one to detect an edit.
        /// </summary>
        private PropertyGridStringMap
            m_smLastGridItemValue = new PropertyGridStringMap();

        /// <summary>
        /// Re-entrancy guard: while it is true, both event handlers return at once. SetProperties
        /// holds it for the whole rebuild, so the selection events the rebuild triggers are not
        /// reported as edits.
        /// </summary>
        private bool m_fIsSelectedGridItemChanged = false;

        /// <summary>
        /// Attribute name to "values differ across the selection" flag. Besides field names it
        /// holds the group keys "_varKeys" and "_varInsKeys" for the catalog key fields. An absent
        /// name counts as not varying, an edit on a grid without a data wrapper lowers the mark,
        /// and the SI readers leave marked attributes out of their result.
        /// </summary>
        private Dictionary<string, bool> m_dicVarying = new Dictionary<string, bool>();

        /// <summary>
        /// Single subscriber told after every reported edit; RegisterPropertiesChangedCallback
        /// replaces any earlier one.
        /// </summary>
        private PropertyValueChangedCallback m_PropertyValueChangedCallback;

        private System.ComponentModel.Container components = null;

        public CPelraVioPaletteTab()
        {
            // Registering CodePagesEncodingProvider makes the legacy code pages available to
            // Encoding.GetEncoding for the whole process.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            InitializeComponent();

            m_strMasterDataPath = GetMasterDataPath();
            m_strMasterDataForReadPath = GetMasterDataForReadPath();
            m_strLogosPath = m_strMasterDataForReadPath + "Objekte\\SC\\SCA\\";
            m_strS90VorgPath = m_strMasterDataForReadPath + "Objekte\\SC\\S90\\ds90vorg.txt";

            // The grid starts with a single NONE page, so there is a PropertyGrid to hook before
            // the first selection arrives.
            m_gbsGrid = new gbsLib.gbsPropertyGrid(true, true, true);
            m_gbsGrid.Dock = DockStyle.Fill;

            List<gbsLib.gbsPropertyType> lstPageIds = new List<gbsLib.gbsPropertyType>();
            lstPageIds.Add(gbsLib.gbsPropertyType.NONE);
            m_gbsGrid.AddPages(lstPageIds);
            Controls.Add(m_gbsGrid);

            // When no PropertyGrid is found the control stays without event hooks until
            // __PrivateSetPageBindings finds one.
            m_propertyGrid = FindPropertyGrid(m_gbsGrid);
            if (m_propertyGrid == null)
                return;

            m_propertyGrid.SelectedGridItemChanged += SelectedGridItemChangedEventHandler;
            // LostFocus is hooked on the grid and on all its child controls, because while a value
            // is edited the focus sits in the grid's child controls rather than in the grid
            // itself.
            SetLostFocusEventHandler(m_propertyGrid);
        }

        /// <summary>
        /// Rebuilds the wrapper list and the grid map from the HI maps and returns how many
        /// wrappers were built. Each CreateDataWrapper* call adds one only when its map is
        /// non-empty and loads, in the order VENT, TSD, VERB_VENT, PUM, VERT_VERTEIL, SONST_MISCH.
        /// Example: valid TSD and VENT maps give 2, and SetProperties then builds no HI page.
        /// </summary>
        private int __InitDataWrapper(SPITPropertyMaps _propertyMaps)
        {
            m_lstDatWrapper = new List<PaletteDataLogicBase>();
            m_dictDataWrapper = new Dictionary<PropertyGrid, PaletteDataLogicBase>();

            CreateDataWrapperVENT(_propertyMaps.m_mapPropertiesVENT_HI);
            CreateDataWrapperTSD(_propertyMaps.m_mapPropertiesTSD_HI);
            CreateDataWrapperVERB_VENT(_propertyMaps.m_mapPropertiesVERB_VENT_HI);
            CreateDataWrapperPUM_HI(_propertyMaps.m_mapPropertiesPUM_HI);
            CreateDataWrapperVERT_VERTEIL(_propertyMaps.m_mapPropertiesVERT_VERTEIL_HI);
            CreateDataWrapperSONST_MISCH(_propertyMaps.m_mapPropertiesSONST_MISCH_HI);

            return m_lstDatWrapper.Count;
        }

        /// <summary>
        /// Finds the wrapper whose GbsBindings is this very object; the test is reference identity,
        /// so another bindings object with equal content does not match. Null input, or no wrapper
        /// list yet, gives null.
        /// </summary>
        private PaletteDataLogicBase __FindByGbsBindings(gbsLib.gbsProperties _gbsBindings)
        {
            if (_gbsBindings == null || m_lstDatWrapper == null)
                return null;

            foreach (PaletteDataLogicBase dataWrapper in m_lstDatWrapper)
            {
                if (ReferenceEquals(_gbsBindings, dataWrapper.GbsBindings))
                    return dataWrapper;
            }
            return null;
        }

        /// <summary>
        /// Overload for an argument typed as object; anything that is not a gbsProperties resolves
        /// to null.
        /// </summary>
        private PaletteDataLogicBase __FindByGbsBindings(object _gbsBindings)
        {
            return __FindByGbsBindings(_gbsBindings as gbsLib.gbsProperties);
        }

        /// <summary>
        /// Looks up the wrapper bound to a grid. A grid that is not a key, or a null entry, gives
        /// null, which RaisePropertyValueChangedCallback takes as the signal to lower the varying
        /// marks instead.
        /// </summary>
        private PaletteDataLogicBase __FindByPropertyGrid(PropertyGrid _propertyGrid)
        {
            if (_propertyGrid == null || m_dictDataWrapper == null)
                return null;

            PaletteDataLogicBase dataWrapper = null;
            if (m_dictDataWrapper.TryGetValue(_propertyGrid, out dataWrapper) && dataWrapper != null)
                return dataWrapper;

            return null;
        }

        /// <summary>
        /// Resolves an event sender to a known grid: the main grid when the sender is that grid or
        /// FormTools.FindPropertyGrid leads to it, otherwise the found grid only when it is a key
        /// of m_dictDataWrapper. Any other sender gives null.
        /// </summary>
        private PropertyGrid FindRegisteredPropertyGrid(object _sender)
        {
            if (_sender == null)
                return null;

            if (ReferenceEquals(_sender, m_propertyGrid))
                return m_propertyGrid;

            PropertyGrid grid = FormTools.FindPropertyGrid(_sender);
            if (grid == null)
                return null;

            if (ReferenceEquals(grid, m_propertyGrid))
                return m_propertyGrid;

            foreach (KeyValuePair<PropertyGrid, PaletteDataLogicBase> entry in m_dictDataWrapper)
            {
                if (ReferenceEquals(entry.Key, grid))
                    return grid;
            }
            return null;
        }

        /// <summary>
        /// Returns the error-page grid behind a sender, which may be the grid itself or a control
        /// that FormTools.FindPropertyGrid leads to. It gives null before the first binding,
        /// because m_lstErrorPages is only created in __PrivateSetPageBindings.
        /// </summary>
        private PropertyGrid FindRegisteredErrorPage(object _sender)
        {
            if (_sender == null || m_lstErrorPages == null)
                return null;

            PropertyGrid grid = _sender as PropertyGrid;
            if (grid == null)
            {
                grid = FormTools.FindPropertyGrid(_sender);
                if (grid == null)
                    return null;
            }

            foreach (PropertyGrid errorPage in m_lstErrorPages)
            {
                if (ReferenceEquals(errorPage, grid))
                    return errorPage;
            }
            return null;
        }

        /// <summary>
        /// Adds the given page types to m_gbsGrid only when their flag value differs from the
        /// current one, so repeated selections of the same kind keep the existing pages. The list
        /// is copied before it is handed on. It returns false only for a null or empty list or a
        /// missing grid; an unchanged page set still returns true.
        /// </summary>
        private bool _RegisterGridPages(IList<gbsLib.gbsPropertyType> _lstPageIds)
        {
            if (_lstPageIds == null || _lstPageIds.Count <= 0 || m_gbsGrid == null)
                return false;

            int iPageFlags = CPelraVioGlobals.GetPageFlags(_lstPageIds);
            if (iPageFlags != m_iPageFlags)
            {
                m_gbsGrid.AddPages(new List<gbsLib.gbsPropertyType>(_lstPageIds));
                m_iPageFlags = iPageFlags;
            }
            return true;
        }

        /// <summary>
        /// Binds pages in an order that matters: it keeps only non-null bindings with OK set,
        /// registers their page types, pushes each into m_gbsGrid, and only then searches the
        /// control tree, so every grid found already shows its new SelectedObject for the
        /// error-page and wrapper tests below. It returns false when no binding is usable or no
        /// grid is found.
        /// </summary>
        private bool __PrivateSetPageBindings(IList<gbsLib.gbsProperties> _lstBindings)
        {
            if (_lstBindings == null || _lstBindings.Count <= 0 || m_gbsGrid == null)
                return false;

            List<gbsLib.gbsPropertyType> lstPageIds = new List<gbsLib.gbsPropertyType>();
            List<gbsLib.gbsProperties> lstValidBindings = new List<gbsLib.gbsProperties>();

            foreach (gbsLib.gbsProperties bindings in _lstBindings)
            {
                if (bindings != null && bindings.OK)
                {
                    lstPageIds.Add(bindings.Type);
                    lstValidBindings.Add(bindings);
                }
            }

            // Every binding was null or not OK, so nothing is registered and SetProperties stops
            // here.
            if (lstPageIds.Count <= 0)
                return false;

            _RegisterGridPages(lstPageIds);

            foreach (gbsLib.gbsProperties bindings in lstValidBindings)
                m_gbsGrid.SetProperties(bindings);

            // The main grid is looked up again after the pages were set, and a fresh error-page
            // set is started with that grid in it if it shows an error page.
            m_propertyGrid = FindPropertyGrid(m_gbsGrid);
            if (m_propertyGrid == null)
                return false;

            m_lstErrorPages = new HashSet<PropertyGrid>();
            if (m_propertyGrid.SelectedObject is gbsLib.gbsPropertiesERROR_Page)
                m_lstErrorPages.Add(m_propertyGrid);

            // Removing the handler before adding it keeps one subscription per grid however often
            // the pages are rebound; SetLostFocusEventHandler follows the same rule.
            m_propertyGrid.SelectedGridItemChanged -= SelectedGridItemChangedEventHandler;
            m_propertyGrid.SelectedGridItemChanged += SelectedGridItemChangedEventHandler;
            SetLostFocusEventHandler(m_propertyGrid);

            // Only with wrappers built are the other grids hooked, mapped and checked for error
            // pages. The outer loop hooks every grid once per wrapper, which the remove-then-add
            // keeps at one subscription; a grid is mapped to the wrapper whose bindings object it
            // shows.
            if (m_lstDatWrapper != null && m_dictDataWrapper != null)
            {
                List<PropertyGrid> lstGrids = new List<PropertyGrid>();
                FormTools.CollectPropertyGrids(m_gbsGrid, lstGrids);

                foreach (PaletteDataLogicBase dataWrapper in m_lstDatWrapper)
                {
                    foreach (PropertyGrid grid in lstGrids)
                    {
                        grid.SelectedGridItemChanged -= SelectedGridItemChangedEventHandler;
                        grid.SelectedGridItemChanged += SelectedGridItemChangedEventHandler;
                        SetLostFocusEventHandler(grid);

                        if (ReferenceEquals(grid.SelectedObject, dataWrapper.GbsBindings))
                            m_dictDataWrapper.Add(grid, dataWrapper);
                    }

                    // If the main grid belongs to a wrapper, it moves to the first collected grid
                    // without one. Example: grids A and B with only B mapped make a main grid of B
                    // become A; with only an HI page there is no such grid and the main grid
                    // stays.
                    if (m_dictDataWrapper.ContainsKey(m_propertyGrid))
                    {
                        foreach (PropertyGrid grid in lstGrids)
                        {
                            if (!m_dictDataWrapper.ContainsKey(grid))
                            {
                                m_propertyGrid = grid;
                                break;
                            }
                        }
                    }
                }

                // Any collected grid that shows an error page joins m_lstErrorPages, so its events
                // are ignored. Without wrappers only the main grid was checked above.
                foreach (PropertyGrid grid in lstGrids)
                {
                    if (grid.SelectedObject is gbsLib.gbsPropertiesERROR_Page)
                        m_lstErrorPages.Add(grid);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the bindings unchanged when they are OK or when CPelraVioGlobals.FilesExist
        /// reports the catalog files below present in the master data path. Otherwise it returns a
        /// CATALOG_MISSING error page with the bindings' page type, whose text is the longest table
        /// key that ends the bindings' runtime type name. Example: a name ending in "VERB_VENT"
        /// also ends in "VENT"; the longer key wins, so the text is "VERB_VENT". A name matching no
        /// key gets empty text, and null input gives null.
        /// </summary>
        private gbsLib.gbsProperties __ReplaceBindingsOnError(gbsLib.gbsProperties _gbsBindings)
        {
            if (_gbsBindings == null)
                return null;

            if (_gbsBindings.OK)
                return _gbsBindings;

            GbsPathes gbsPathes = new GbsPathes();
            List<string> lstCatalogFiles = new List<string>();
            lstCatalogFiles.Add("dh60dscd1.xml");
            lstCatalogFiles.Add("dh60gscd1.xml");
            lstCatalogFiles.Add("dh60mscd1.xml");
            lstCatalogFiles.Add("dh60rscd1.xml");
            lstCatalogFiles.Add("dh60vscd1.xml");

            bool fCatalogsExist = CPelraVioGlobals.FilesExist(gbsPathes.MasterDataPath(), lstCatalogFiles);
            string strTypeName = _gbsBindings.GetType().ToString();
            string strErrorText = string.Empty;

            Dictionary<string, string> dicTypeNames = new Dictionary<string, string>();
            dicTypeNames.Add("VERB_VENT", "Heizkörper");
            dicTypeNames.Add("PUM_HI_EX", "Pumpe");
            dicTypeNames.Add("TSD", "Rohrleitung");
            dicTypeNames.Add("ENT", "Entnahmestelle");
            dicTypeNames.Add("VENT", "Ventil");
            dicTypeNames.Add("VERT_STROM", "Strömungsteiler");
            dicTypeNames.Add("FORM", "Formteil");
            dicTypeNames.Add("SONST_MISCH", "Mischpunkt");
            dicTypeNames.Add("VERT_VERTEIL", "Verteiler");

            foreach (KeyValuePair<string, string> typeName in dicTypeNames)
            {
                if (strTypeName.EndsWith(typeName.Key) && typeName.Key.Length > strErrorText.Length)
                    strErrorText = typeName.Key;
            }

            // The error data is prepared before the catalog check but is only used on the path
            // where the catalogs are missing.
            gbsLib.gbsDataERROR_Page errorData = new gbsLib.gbsDataERROR_Page();
            errorData._ERRORTYPE = gbsLib.gbsDataERROR_Page.ErrorType.NONE;
            if (fCatalogsExist)
                return _gbsBindings;

            errorData._ERRORTYPE = gbsLib.gbsDataERROR_Page.ErrorType.CATALOG_MISSING;
            errorData._TEXT = strErrorText;

            gbsLib.gbsPropertiesERROR_Page errorPage = new gbsLib.gbsPropertiesERROR_Page(errorData);
            errorPage.Type = _gbsBindings.Type;
            return errorPage;
        }

        /// <summary>
        /// Hooks LostFocus on the control and recursively on every descendant present now; child
        /// controls added later are hooked only when this runs again, which
        /// __PrivateSetPageBindings does for each grid it binds.
        /// </summary>
        private void SetLostFocusEventHandler(Control _control)
        {
            _control.LostFocus -= LostFocusEventHandler;
            _control.LostFocus += LostFocusEventHandler;
            foreach (Control child in _control.Controls)
                SetLostFocusEventHandler(child);
        }

        /// <summary>
        /// Depth-first search for the first control whose type is exactly PropertyGrid; a subclass
        /// does not match, and the first hit in child order wins. It returns null when there is
        /// none.
        /// </summary>
        private PropertyGrid FindPropertyGrid(Control _control)
        {
            PropertyGrid grid = null;
            if (_control.GetType() == typeof(PropertyGrid))
            {
                grid = (PropertyGrid)_control;
            }
            else
            {
                foreach (Control child in _control.Controls)
                {
                    grid = FindPropertyGrid(child);
                    if (grid != null)
                        break;
                }
            }
            return grid;
        }

        /// <summary>
        /// Reads a varying mark; a name that was never marked counts as not varying.
        /// </summary>
        private bool IsGridValueVarying(string _strAttrName)
        {
            if (m_dicVarying.ContainsKey(_strAttrName))
                return m_dicVarying[_strAttrName];
            return false;
        }

        /// <summary>
        /// True when the attribute has at least two values and any of them differs from the first
        /// by Equals. Example: [5, 5, 7] is varying, while [5, 5] and [5] are not; a missing key or
        /// an empty list is never varying.
        /// </summary>
        private bool IsAttributeVarying(PropertyMap _dicProperties, string _strAttrName)
        {
            if (!HasAttributeValue(_dicProperties, _strAttrName))
                return false;

            List<CPelraVioAttributeValue> lstValues = _dicProperties[_strAttrName];
            if (lstValues == null)
                return false;

            CPelraVioAttributeValue firstValue = lstValues[0];
            for (int i = 1; i < lstValues.Count; i++)
            {
                if (!firstValue.Equals(lstValues[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for a present key whose list is non-null and non-empty; a null map gives
        /// false.
        /// </summary>
        private bool HasAttributeValue(PropertyMap _dicProperties, string _strAttrName)
        {
            if (_dicProperties == null || !_dicProperties.ContainsKey(_strAttrName))
                return false;

            List<CPelraVioAttributeValue> lstValues = _dicProperties[_strAttrName];
            return lstValues != null && lstValues.Count > 0;
        }

        /// <summary>
        /// Typed reader over GetAttributeValue: a varying attribute yields the caller's
        /// placeholder, a uniform one its first value, and a missing one false with the output left
        /// at its default.
        /// </summary>
        private bool GetBoolValue(PropertyMap _dicProperties, string _strAttrName, bool _fVaryingVal, out bool _fVal)
        {
            _fVal = false;
            CPelraVioAttributeValue value = GetAttributeValue(_dicProperties, _strAttrName, _fVaryingVal);
            if (value != null)
            {
                _fVal = value.GetBool();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same pattern, but the found and not-found outcome is reported as the int 1 or 0.
        /// </summary>
        private int GetIntValue(PropertyMap _dicProperties, string _strAttrName, int _iVaryingVal, out int _iVal)
        {
            _iVal = 0;
            CPelraVioAttributeValue value = GetAttributeValue(_dicProperties, _strAttrName, _iVaryingVal);
            if (value != null)
            {
                _iVal = value.GetInt();
                return 1;
            }
            return 0;
        }

        private bool GetDoubleValue(PropertyMap _dicProperties, string _strAttrName, double _dVaryingVal, out double _dVal)
        {
            _dVal = 0d;
            CPelraVioAttributeValue value = GetAttributeValue(_dicProperties, _strAttrName, _dVaryingVal);
            if (value != null)
            {
                _dVal = value.GetDouble();
                return true;
            }
            return false;
        }

        /// <summary>
        /// On a miss the output is null, not an empty string.
        /// </summary>
        private bool GetStringValue(PropertyMap _dicProperties, string _strAttrName, string _strVaryingVal, out string _strVal)
        {
            _strVal = null;
            CPelraVioAttributeValue value = GetAttributeValue(_dicProperties, _strAttrName, _strVaryingVal);
            if (value != null)
            {
                _strVal = value.GetString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the program data folder from the current user's registry; Registry.GetValue gives
        /// null when the key or value is absent. The result is used as a prefix without adding a
        /// separator, so it must end with a backslash for the derived paths to be right.
        /// </summary>
        private string GetSolarProgramDataPath()
        {
            return (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\SOLAR COMPUTER\\SOLAR32.ini\\EinstellungenSC", "StammSchreiben", null);
        }

        /// <summary>
        /// Appends "Stamm\" unless the base path is null or empty, in which case that value is
        /// returned unchanged.
        /// </summary>
        private string GetMasterDataPath()
        {
            string strPath = GetSolarProgramDataPath();
            if (!string.IsNullOrEmpty(strPath))
                strPath = strPath + "Stamm\\";
            return strPath;
        }

        /// <summary>
        /// Same rule with "Stamm.Ro\"; the constructor derives the logos folder and the text file
        /// path from this one.
        /// </summary>
        private string GetMasterDataForReadPath()
        {
            string strPath = GetSolarProgramDataPath();
            if (!string.IsNullOrEmpty(strPath))
                strPath = strPath + "Stamm.Ro\\";
            return strPath;
        }

        /// <summary>
        /// Wraps one value in a new list, the shape a PropertyMap entry needs; the SI readers write
        /// every attribute as a single-value list.
        /// </summary>
        private List<CPelraVioAttributeValue> CreatePropertyList(CPelraVioAttributeValue _attributeValue)
        {
            List<CPelraVioAttributeValue> lstValues = new List<CPelraVioAttributeValue>();
            lstValues.Add(_attributeValue);
            return lstValues;
        }

        /// <summary>
        /// Fills the map from the TSD SI bindings. It clears first because Dictionary.Add throws on
        /// a key already present, and each attribute is added at most once on every path. The
        /// catalog key group is written only while "_varKeys" is unmarked, and each display field
        /// in it also needs its own mark clear. Booleans are written as "1" or "0", enums as their
        /// integer text.
        /// </summary>
        private void ReadPropertiesTSD_SI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_TSD_SI == null)
                return;

            if (!IsGridValueVarying("_varKeys"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_TSD_SI.Code)));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_REIHE, CreatePropertyList(new CPelraVioAttributeValue((m_props_TSD_SI.Series ? 1 : 0).ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_TSD_SI.DN ? 1 : 0).ToString())));

                if (!IsGridValueVarying("DisplayLength"))
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_L_GEZEICHNET, CreatePropertyList(new CPelraVioAttributeValue(m_props_TSD_SI.DisplayLength)));
                if (!IsGridValueVarying("DisplayWidth"))
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_ROHR, CreatePropertyList(new CPelraVioAttributeValue(m_props_TSD_SI.DisplayWidth)));
                if (!IsGridValueVarying("Width"))
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_ROHRBEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_TSD_SI.Width.ToString())));
            }

            if (m_props_TSD_SI.PipeType != gbsLib.Leitungsart.Varying)
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_LEITUNGSART, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_TSD_SI.PipeType).ToString())));

            // Insulation is written only when the yes/no choice is uniform. Details follow only
            // for Yes with InsFixed clear; the inner Yes test means no details are written for any
            // other value that passes the outer test.
            if (m_props_TSD_SI.InsYesNo != gbsLib.enumYesNo.Varying)
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_VORH, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_TSD_SI.InsYesNo).ToString())));

                if (m_props_TSD_SI.InsYesNo != gbsLib.enumYesNo.No && !m_props_TSD_SI.InsFixed)
                {
                    if (m_props_TSD_SI.InsYesNo == gbsLib.enumYesNo.Yes)
                    {
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_TSD_SI.InsCode)));
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_REIHE, CreatePropertyList(new CPelraVioAttributeValue((m_props_TSD_SI.InsSeries ? 1 : 0).ToString())));
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_TSD_SI.InsDN ? 1 : 0).ToString())));

                        if (!IsGridValueVarying("InsTemperature"))
                            _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA_U, CreatePropertyList(new CPelraVioAttributeValue(m_props_TSD_SI.InsTemperature)));
                        if (m_props_TSD_SI.InsInstallation != gbsLib.Einbausituation.Varying)
                            _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VERLEGEART, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_TSD_SI.InsInstallation).ToString())));
                        if (m_props_TSD_SI.InsRequirement != gbsLib.Anforderung.Varying)
                            _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANFORDERUNG, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_TSD_SI.InsRequirement).ToString())));
                        if (m_props_TSD_SI.InsGuideline != gbsLib.Richtlinie.Varying)
                            _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_RICHTLINIE, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_TSD_SI.InsGuideline).ToString())));
                    }
                }
                else
                {
                    // Reached when the choice is No or InsFixed is set, so a fixed insulation is
                    // written as blanks even for Yes. THETA_U is the one blank written as 0d
                    // rather than an empty string.
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_REIHE, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANFORDERUNG, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_RICHTLINIE, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA_U, CreatePropertyList(new CPelraVioAttributeValue(0d)));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VERLEGEART, CreatePropertyList(new CPelraVioAttributeValue("")));
                }
            }
        }

        /// <summary>
        /// Same scheme for the ENT SI bindings: catalog, key and DN flag share the "_varKeys" mark,
        /// every other field has its own mark named after the field, and null strings become empty
        /// strings.
        /// </summary>
        private void ReadPropertiesENT_SI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_ENT_SI == null)
                return;

            if (!IsGridValueVarying("_varKeys"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.Catalog.ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.Code)));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_ENT_SI.DN ? 1 : 0).ToString())));
            }
            if (!IsGridValueVarying("MinPressCold"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DPMINFL_K, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.MinPressCold)));
            if (!IsGridValueVarying("MinPressHot"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DPMINFL_W, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.MinPressHot)));
            // The use type is written as empty text when null; the two dependent yes/no fields
            // follow only when a use type code is set and their own value is not Varying.
            if (!IsGridValueVarying("UseType"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_NUTZUNG, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.UseTypeCode ?? "")));
                if (!string.IsNullOrEmpty(m_props_ENT_SI.UseTypeCode))
                {
                    if (m_props_ENT_SI.PermCons != gbsLib.enumYesNo.Varying)
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAUER, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_ENT_SI.PermCons).ToString())));
                    if (m_props_ENT_SI.UtilUnit != gbsLib.enumYesNo.Varying)
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BERUECK_NE_EING, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_ENT_SI.UtilUnit).ToString())));
                }
            }
            if (!IsGridValueVarying("FlowRateCold"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RK, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.FlowRateCold)));
            if (!IsGridValueVarying("FlowRateHot"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RW, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.FlowRateHot)));
            if (!IsGridValueVarying("GeoAlt"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_H_GEO, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.GeoAlt)));
            if (!IsGridValueVarying("PosNum"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.PosNum ?? "")));
            if (!IsGridValueVarying("RoomDesc"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.RoomDesc ?? "")));
            if (!IsGridValueVarying("Comment"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.Comment ?? "")));

            // A value of 999 in either of these two fields is left out of the map; any other value
            // is written as text.
            if (m_props_ENT_SI.Komfortklasse_6003 != 999)
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KLASSE_SOLL, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.Komfortklasse_6003.ToString())));
            if (m_props_ENT_SI.Ausstosszeit_6003 != 999)
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DURCHFLUSS_BER, CreatePropertyList(new CPelraVioAttributeValue(m_props_ENT_SI.Ausstosszeit_6003.ToString())));
            if (m_props_ENT_SI.EinzelEnt != gbsLib.enumYesNo.Varying)
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_EINZEL_ENT, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_ENT_SI.EinzelEnt).ToString())));
        }

        /// <summary>
        /// Same pattern for the VENT SI bindings: four catalog key fields under "_varKeys", one
        /// mark per field for the rest, and PressLossFrom skipped only when Varying.
        /// </summary>
        private void ReadPropertiesVENT_SI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_VENT_SI == null)
                return;

            if (!IsGridValueVarying("_varKeys"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Catalog.ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Code)));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_REIHE, CreatePropertyList(new CPelraVioAttributeValue((m_props_VENT_SI.Series ? 1 : 0).ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_VENT_SI.DN ? 1 : 0).ToString())));
            }
            if (!IsGridValueVarying("PressIn"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_VOR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.PressIn)));
            if (!IsGridValueVarying("PressOut"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_NACH, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.PressOut)));
            if (!IsGridValueVarying("DevicePressLoss"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_VENT, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.DevicePressLoss)));
            if (m_props_VENT_SI.PressLossFrom != gbsLib.DruckverlustAus_Vent.Varying)
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_ART, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_VENT_SI.PressLossFrom).ToString())));
            if (!IsGridValueVarying("AbsPressLoss"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_ABS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.AbsPressLoss)));
            if (!IsGridValueVarying("Kv"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KV, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Kv)));
            if (!IsGridValueVarying("Kvs"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KVS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Kvs)));
            if (!IsGridValueVarying("GeoAlt"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_H_GEO, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.GeoAlt)));
            if (!IsGridValueVarying("Zeta"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ZETA, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Zeta)));
            if (!IsGridValueVarying("Theta_misch"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Theta_misch)));
            if (!IsGridValueVarying("PosNum"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.PosNum ?? "")));
            if (!IsGridValueVarying("RoomDesc"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.RoomDesc ?? "")));
            if (!IsGridValueVarying("Comment"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VENT_SI.Comment ?? "")));
        }

        /// <summary>
        /// Reads the VERT_STROM SI bindings. Besides the key and insulation fields, most flow
        /// values are written twice: under their base attribute and under the copy for the
        /// operating mode in Betrieb, with 0 using _AUS, 1 _ZIR and 2 _SPU.
        /// </summary>
        private void ReadPropertiesVERT_STROM_SI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_VERT_STROM_SI == null)
                return;

            if (!IsGridValueVarying("_varKeys"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Catalog.ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Code)));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_REIHE, CreatePropertyList(new CPelraVioAttributeValue((m_props_VERT_STROM_SI.Series ? 1 : 0).ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_VERT_STROM_SI.DN ? 1 : 0).ToString())));
                if (!IsGridValueVarying("DisplayWidth"))
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_STROM, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.DisplayWidth)));
            }

            // With insulation No, six insulation attributes are blanked; with Yes they are filled
            // from the bindings, and the thickness is added only when InsWidth is set. Varying
            // writes neither.
            if (m_props_VERT_STROM_SI.InsYesNo != gbsLib.enumYesNo.Varying)
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_VORH, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_VERT_STROM_SI.InsYesNo).ToString())));
                if (m_props_VERT_STROM_SI.InsYesNo == gbsLib.enumYesNo.No)
                {
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_KATALOG, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_NAME, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_WIDTH, CreatePropertyList(new CPelraVioAttributeValue("")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_DICKE, CreatePropertyList(new CPelraVioAttributeValue("")));
                }
                else if (m_props_VERT_STROM_SI.InsYesNo == gbsLib.enumYesNo.Yes)
                {
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.InsCode ?? "")));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_VERT_STROM_SI.InsDN ? 1 : 0).ToString())));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_KATALOG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.InsCatalog.ToString())));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_NAME, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.InsName.ToString())));
                    _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_WIDTH, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.InsWidth?.ToString() ?? "")));

                    System.Globalization.NumberFormatInfo numberFormat = new System.Globalization.NumberFormatInfo();
                    numberFormat.NumberDecimalSeparator = ".";
                    if (m_props_VERT_STROM_SI.InsWidth != null)
                    {
                        double dThickness = 0d;
                        if (m_props_VERT_STROM_SI.InsWidth.Name != "")
                            dThickness = System.Convert.ToDouble(m_props_VERT_STROM_SI.InsWidth.Name, numberFormat);
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_DICKE, CreatePropertyList(new CPelraVioAttributeValue((int)dThickness)));
                    }
                }
            }

            if (!IsGridValueVarying("WidthDN"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN, CreatePropertyList(new CPelraVioAttributeValue((int)m_props_VERT_STROM_SI.WidthDN)));
            if (!IsGridValueVarying("Width"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_BEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Width.name)));

            // Mode used to pick the copy attributes. It stays 0 when Betrieb is marked varying, so
            // the values then go to the _AUS copies. Example: Betrieb 1 and Vpunkt_austritt 0.3
            // write 0.3 to both VPUNKT_AUSTRITT and VPUNKT_AUSTRITT_ZIR; a mode outside 0 to 2
            // writes only the base attributes.
            int iBetrieb = 0;
            if (!IsGridValueVarying("Betrieb"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BETRIEB_EIN, CreatePropertyList(new CPelraVioAttributeValue(((int)m_props_VERT_STROM_SI.Betrieb).ToString())));
                iBetrieb = (int)m_props_VERT_STROM_SI.Betrieb;
            }

            if (!IsGridValueVarying("Vpunkt_austritt"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_austritt)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_austritt)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_austritt)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_austritt)));
                        break;
                }
            }

            if (!IsGridValueVarying("Ant_ring"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_RING, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_ring)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_RING_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_ring)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_RING_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_ring)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_RING_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_ring)));
                        break;
                }
            }

            if (!IsGridValueVarying("Dp_durchgang"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_DURCHGANG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_durchgang)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_DURCHGANG_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_durchgang)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_DURCHGANG_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_durchgang)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_DURCHGANG_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_durchgang)));
                        break;
                }
            }

            // Ring_anschluss is written under its base attribute only, with no per-mode copy.
            if (!IsGridValueVarying("Ring_anschluss"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_RING_ANSCHLUSS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ring_anschluss)));

            if (!IsGridValueVarying("Vpunkt_durchgang"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_durchgang)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_durchgang)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_durchgang)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_durchgang)));
                        break;
                }
            }

            if (!IsGridValueVarying("Ant_durchgang"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_DURCHGANG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_durchgang)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_DURCHGANG_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_durchgang)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_DURCHGANG_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_durchgang)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_DURCHGANG_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Ant_durchgang)));
                        break;
                }
            }

            if (!IsGridValueVarying("Vpunkt_ring"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RING, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_ring)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RING_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_ring)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RING_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_ring)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RING_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Vpunkt_ring)));
                        break;
                }
            }

            if (!IsGridValueVarying("Dp_ring"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_RING, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_ring)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_RING_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_ring)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_RING_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_ring)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_RING_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Dp_ring)));
                        break;
                }
            }

            if (!IsGridValueVarying("Reynold_ring"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_REYNOLD_RING, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Reynold_ring)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_REYNOLD_RING_AUS, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Reynold_ring)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_REYNOLD_RING_ZIR, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Reynold_ring)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_REYNOLD_RING_SPU, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Reynold_ring)));
                        break;
                }
            }

            if (!IsGridValueVarying("Stromzustand"))
            {
                // Stromzustand is written as the integer text of its enum, under the base
                // attribute and the mode copy alike.
                string strStromzustand = ((int)m_props_VERT_STROM_SI.Stromzustand).ToString();
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_STROMZUSTAND, CreatePropertyList(new CPelraVioAttributeValue(strStromzustand)));
                switch (iBetrieb)
                {
                    case 0:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_STROMZUSTAND_AUS, CreatePropertyList(new CPelraVioAttributeValue(strStromzustand)));
                        break;
                    case 1:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_STROMZUSTAND_ZIR, CreatePropertyList(new CPelraVioAttributeValue(strStromzustand)));
                        break;
                    case 2:
                        _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_STROMZUSTAND_SPU, CreatePropertyList(new CPelraVioAttributeValue(strStromzustand)));
                        break;
                }
            }

            if (!IsGridValueVarying("PosNum"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.PosNum ?? "")));
            if (!IsGridValueVarying("RoomDesc"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.RoomDesc ?? "")));
            if (!IsGridValueVarying("Comment"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Comment ?? "")));
            // A null Name is written as empty text; otherwise the item's Name text is used.
            if (!IsGridValueVarying("Name"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_VERT_STROM_SI.Name != null ? m_props_VERT_STROM_SI.Name.Name : "")));
        }

        /// <summary>
        /// Reads the FORM SI bindings: the three catalog key fields under "_varKeys", then comment
        /// and name, each with its own mark.
        /// </summary>
        private void ReadPropertiesFORM_SI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_FORM_SI == null)
                return;

            if (!IsGridValueVarying("_varKeys"))
            {
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CreatePropertyList(new CPelraVioAttributeValue(m_props_FORM_SI.Catalog.ToString())));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CreatePropertyList(new CPelraVioAttributeValue(m_props_FORM_SI.Code)));
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST, CreatePropertyList(new CPelraVioAttributeValue((m_props_FORM_SI.DN ? 1 : 0).ToString())));
            }
            if (!IsGridValueVarying("Comment"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG, CreatePropertyList(new CPelraVioAttributeValue(m_props_FORM_SI.Comment ?? "")));
            if (!IsGridValueVarying("Name"))
                _dicProperties.Add(CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEZ, CreatePropertyList(new CPelraVioAttributeValue(m_props_FORM_SI.Name != null ? m_props_FORM_SI.Name.Name : "")));
        }

        /// <summary>
        /// The TSD HI values come from the wrapper bound to the HI page; m_props_TSD_HI only
        /// decides whether the read happens at all.
        /// </summary>
        private void ReadPropertiesTSD_HI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_TSD_HI != null)
                ReadXdataPropertiesTSD(_dicProperties, gbsLib.gbsPropertyType.HI);
        }

        /// <summary>
        /// Builds fresh TSD bindings through CreateBindingsTSD and keeps them as m_props_TSD_HI;
        /// when the map does not convert or the bindings are not OK it returns null and leaves the
        /// field as it was.
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesTSD_HI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsProperties bindings = CreateBindingsTSD(_dicProperties);
            if (bindings == null)
                return null;

            m_props_TSD_HI = bindings as gbsLib.gbsPropertiesTSD;
            return bindings;
        }

        /// <summary>
        /// Converts the Xdata of the VentDataWrapper bound to the HI page back into the map. A
        /// failed conversion empties the map, and a missing wrapper or missing Xdata leaves it
        /// empty; unlike the TSD reader it does not test m_props_VENT_HI.
        /// </summary>
        private void ReadPropertiesVENT_HI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_gbsGrid == null)
                return;

            VentDataWrapper dataWrapper = __FindByGbsBindings(m_gbsGrid.PropertiesHI) as VentDataWrapper;
            if (dataWrapper == null)
                return;

            XdataProperties xdataProps = null;
            if (dataWrapper.GetXdataProperties(ref xdataProps))
            {
                IPropertyMap dicResult = _dicProperties;
                if (!XdataConverter.Convert(ref dicResult, xdataProps))
                    _dicProperties.Clear();
            }
        }

        /// <summary>
        /// Same as CreatePropertiesTSD_HI for VENT bindings, stored in m_props_VENT_HI.
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesVENT_HI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsProperties bindings = CreateBindingsVENT(_dicProperties);
            if (bindings == null)
                return null;

            m_props_VENT_HI = bindings as gbsLib.gbsPropertiesVENT;
            return bindings;
        }

        /// <summary>
        /// Unlike the TSD and PUM readers this neither clears the map first nor tests
        /// m_props_VERB_VENT_HI; with the fresh maps that GetProperties passes the outcome is the
        /// same.
        /// </summary>
        private void ReadPropertiesVERB_VENT_HI(PropertyMap _dicProperties)
        {
            ReadXdataPropertiesVERB_VENT(_dicProperties, gbsLib.gbsPropertyType.HI);
        }

        private gbsLib.gbsProperties CreatePropertiesVERB_VENT_HI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            return null;
        }

        /// <summary>
        /// Gated on m_props_PUM_HI; the values come from the PumpHiExXdataLoader bound to the HI
        /// page.
        /// </summary>
        private void ReadPropertiesPUM_HI(PropertyMap _dicProperties)
        {
            _dicProperties.Clear();
            if (m_props_PUM_HI != null)
                ReadXdataPropertiesPUM_HI(_dicProperties, gbsLib.gbsPropertyType.HI);
        }

        private gbsLib.gbsProperties CreatePropertiesPUM_HI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            return null;
        }

        /// <summary>
        /// Reads through the VertVerteilHiXdataLoader bound to the HI page, without clearing the
        /// map first.
        /// </summary>
        private void ReadPropertiesVERT_VERTEIL_HI(PropertyMap _dicProperties)
        {
            ReadXdataPropertiesVERT_VERTEIL(_dicProperties, gbsLib.gbsPropertyType.HI);
        }

        private gbsLib.gbsProperties CreatePropertiesVERT_VERTEIL_HI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            return null;
        }

        /// <summary>
        /// Reads through the SonstMischExXdataLoader bound to the HI page, without clearing the map
        /// first.
        /// </summary>
        private void ReadPropertiesSONST_MISCH_HI(PropertyMap _dicProperties)
        {
            ReadXdataPropertiesSONST_MISCH(_dicProperties, gbsLib.gbsPropertyType.HI);
        }

        private gbsLib.gbsProperties CreatePropertiesSONST_MISCH_HI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            return null;
        }

        /// <summary>
        /// Reports one edit. With a wrapper bound to the sending grid, the wrapper gets the
        /// attribute name built by FormTools.MakeAttrName; otherwise the edited item's varying
        /// marks are lowered so the SI readers include it again. The external callback runs in
        /// every case, even for a null item.
        /// </summary>
        private void RaisePropertyValueChangedCallback(GridItem _gridItem, PropertyGrid _pgSender)
        {
            if (_gridItem != null && _gridItem.PropertyDescriptor != null)
            {
                string strAttrName = FormTools.MakeAttrName(_gridItem);
                Debug.Print(">>> {0}", strAttrName);

                PaletteDataLogicBase dataWrapper = __FindByPropertyGrid(_pgSender);
                if (dataWrapper != null)
                {
                    dataWrapper.OnDataChanged(strAttrName);
                }
                else
                {
                    string strName = _gridItem.PropertyDescriptor.Name;
                    string strVaryingKey = strName;
                    // Name, Catalog and Width are one catalog key and share the "_varKeys" mark.
                    // The Ins* fields share "_varInsKeys" in the same way. An edit also clears
                    // the item's own mark, which Width and Name carry on some pages.
                    if (strName == "Name" || strName == "Catalog" || strName == "Width")
                        strVaryingKey = "_varKeys";
                    else if (strName == "InsName" || strName == "InsCatalog" || strName == "InsWidth")
                        strVaryingKey = "_varInsKeys";

                    if (IsGridValueVarying(strVaryingKey))
                        m_dicVarying[strVaryingKey] = false;
                    if (IsGridValueVarying(strName))
                        m_dicVarying[strName] = false;
                }
            }

            if (m_PropertyValueChangedCallback != null)
                m_PropertyValueChangedCallback();
        }

        private void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Detects an edit when the selection moves: the text of the item being left is compared
        /// with what was recorded when it was selected. Example: Kv is selected showing "2.5", the
        /// user types 3 and clicks another row; OldSelection now reads "3", differs from "2.5", and
        /// Kv is reported. The new row's text is then recorded for the next comparison.
        /// </summary>
        private void SelectedGridItemChangedEventHandler(object sender, SelectedGridItemChangedEventArgs e)
        {
            if (m_fIsSelectedGridItemChanged)
                return;

            // Raised before any work so a selection change caused by the callback is not handled
            // again inside this call.
            m_fIsSelectedGridItemChanged = true;
            if (FindRegisteredErrorPage(sender) == null)
            {
                PropertyGrid grid = FindRegisteredPropertyGrid(sender);

                string strOldValue = "";
                if (e.OldSelection != null && e.OldSelection.Value != null)
                    strOldValue = e.OldSelection.Value.ToString();

                if (strOldValue != m_smLastGridItemValue[grid])
                {
                    // The reported item is the one being left; without an old selection the new
                    // one is reported, and with neither the callback still runs with a null item.
                    if (e.OldSelection != null)
                        RaisePropertyValueChangedCallback(e.OldSelection, grid);
                    else if (e.NewSelection != null)
                        RaisePropertyValueChangedCallback(e.NewSelection, grid);
                    else
                        RaisePropertyValueChangedCallback(null, grid);
                }

                // Reset first, so a new selection without a value is recorded as empty text.
                m_smLastGridItemValue[grid] = string.Empty;
                if (e.NewSelection != null && e.NewSelection.Value != null)
                    m_smLastGridItemValue[grid] = e.NewSelection.Value.ToString();
            }
            m_fIsSelectedGridItemChanged = false;
        }

        /// <summary>
        /// Reports an edit when focus leaves the grid. The selected item of the grid that sent the
        /// event is compared against the value recorded for that grid.
        /// </summary>
        private void LostFocusEventHandler(object sender, EventArgs e)
        {
            if (m_fIsSelectedGridItemChanged)
                return;

            m_fIsSelectedGridItemChanged = true;
            if (FindRegisteredErrorPage(sender) == null)
            {
                PropertyGrid grid = FindRegisteredPropertyGrid(sender);

                // Nothing is reported or recorded when the grid has no selected item.
                if (grid.SelectedGridItem != null)
                {
                    string strValue = "";
                    if (grid.SelectedGridItem.Value != null)
                        strValue = grid.SelectedGridItem.Value.ToString();

                    // An item whose label contains "Katalog" is reported on every focus loss,
                    // changed or not; any other item only when its text differs from the record.
                    // Either way the current text becomes the new record, so the next selection
                    // change does not report the same edit a second time.
                    if (grid.SelectedGridItem.Label.Contains("Katalog"))
                        RaisePropertyValueChangedCallback(grid.SelectedGridItem, grid);
                    else if (strValue != m_smLastGridItemValue[grid])
                        RaisePropertyValueChangedCallback(grid.SelectedGridItem, grid);

                    m_smLastGridItemValue[grid] = strValue;
                }
            }
            m_fIsSelectedGridItemChanged = false;
        }

        /// <summary>
        /// Stores the callback; passing null turns reporting off.
        /// </summary>
        public void RegisterPropertiesChangedCallback(PropertyValueChangedCallback _propertyValueChangedCallback)
        {
            m_PropertyValueChangedCallback = _propertyValueChangedCallback;
        }

        /// <summary>
        /// Detaches every grid from its bindings by giving it a plain new object, the other grids
        /// first and the main grid last, then drops all stored bindings and varying marks. The
        /// wrapper list and grid map stay; __InitDataWrapper replaces them on the next
        /// SetProperties.
        /// </summary>
        public void ClearProperties()
        {
            List<PropertyGrid> lstGrids = new List<PropertyGrid>();
            FormTools.CollectPropertyGrids(m_gbsGrid, lstGrids);

            foreach (PropertyGrid grid in lstGrids)
            {
                if (grid != null && !ReferenceEquals(m_propertyGrid, grid))
                {
                    Array.Clear(grid.SelectedObjects, 0, grid.SelectedObjects.Length);
                    grid.SelectedObject = new object();
                }
            }

            if (m_propertyGrid != null)
            {
                Array.Clear(m_propertyGrid.SelectedObjects, 0, m_propertyGrid.SelectedObjects.Length);
                m_propertyGrid.SelectedObject = new object();
            }

            m_props_TSD_SI = null;
            m_props_ENT_SI = null;
            m_props_VENT_SI = null;
            m_props_VERT_STROM_SI = null;
            m_props_FORM_SI = null;
            m_props_TSD_HI = null;
            m_props_VENT_HI = null;
            m_props_VERB_VENT_HI = null;
            m_props_PUM_HI = null;
            m_props_VERT_VERTEIL_HI = null;
            m_props_SONST_MISCH_HI = null;
            m_dicVarying.Clear();
        }

        /// <summary>
        /// Rebuilds the palette for a new selection. A page is shown only when exactly one SI map
        /// is non-empty or exactly one HI data wrapper was built, so a selection that mixes several
        /// element types leaves the grids empty. When both conditions hold, the SI and HI pages
        /// appear side by side, in that order. Exceptions are written to the trace, in release builds
        /// too, and the guard is lowered however the rebuild ends.
        /// </summary>
        public void SetProperties(SPITPropertyMaps _propertyMaps, bool _fCreateDefaultKeys)
        {
            try
            {
                // Raised before ClearProperties so the selection events that it and the new pages
                // cause are not taken as edits.
                m_fIsSelectedGridItemChanged = true;
                ClearProperties();

                // A null map counts like an empty one. Example: filled TSD and FORM maps give a
                // count of 2, so no SI page is built.
                int iSiMapCount = 0;
                if (_propertyMaps.m_mapPropertiesTSD_SI != null && _propertyMaps.m_mapPropertiesTSD_SI.Count > 0)
                    iSiMapCount++;
                if (_propertyMaps.m_mapPropertiesENT_SI != null && _propertyMaps.m_mapPropertiesENT_SI.Count > 0)
                    iSiMapCount++;
                if (_propertyMaps.m_mapPropertiesVENT_SI != null && _propertyMaps.m_mapPropertiesVENT_SI.Count > 0)
                    iSiMapCount++;
                if (_propertyMaps.m_mapPropertiesVERT_STROM_SI != null && _propertyMaps.m_mapPropertiesVERT_STROM_SI.Count > 0)
                    iSiMapCount++;
                if (_propertyMaps.m_mapPropertiesFORM_SI != null && _propertyMaps.m_mapPropertiesFORM_SI.Count > 0)
                    iSiMapCount++;

                bool fSingleSI = iSiMapCount == 1;
                // __InitDataWrapper also rebuilds the wrapper list read below, so it runs before
                // any HI lookup, even when only an SI page will be shown.
                bool fSingleHI = __InitDataWrapper(_propertyMaps) == 1;
                if (!fSingleSI && !fSingleHI)
                    return;

                gbsLib.gbsProperties propsSI = null;
                gbsLib.gbsProperties propsHI = null;

                if (fSingleSI)
                {
                    // The chain repeats the non-empty tests in the same order as the count, so it
                    // picks the one map that was counted.
                    if (_propertyMaps.m_mapPropertiesTSD_SI != null && _propertyMaps.m_mapPropertiesTSD_SI.Count > 0)
                        propsSI = CreatePropertiesTSD_SI(_propertyMaps.m_mapPropertiesTSD_SI, _fCreateDefaultKeys);
                    else if (_propertyMaps.m_mapPropertiesENT_SI != null && _propertyMaps.m_mapPropertiesENT_SI.Count > 0)
                        propsSI = CreatePropertiesENT_SI(_propertyMaps.m_mapPropertiesENT_SI, _fCreateDefaultKeys);
                    else if (_propertyMaps.m_mapPropertiesVENT_SI != null && _propertyMaps.m_mapPropertiesVENT_SI.Count > 0)
                        propsSI = CreatePropertiesVENT_SI(_propertyMaps.m_mapPropertiesVENT_SI, _fCreateDefaultKeys);
                    else if (_propertyMaps.m_mapPropertiesVERT_STROM_SI != null && _propertyMaps.m_mapPropertiesVERT_STROM_SI.Count > 0)
                        propsSI = CreatePropertiesVERT_STROM_SI(_propertyMaps.m_mapPropertiesVERT_STROM_SI, _fCreateDefaultKeys);
                    else if (_propertyMaps.m_mapPropertiesFORM_SI != null && _propertyMaps.m_mapPropertiesFORM_SI.Count > 0)
                        propsSI = CreatePropertiesFORM_SI(_propertyMaps.m_mapPropertiesFORM_SI, _fCreateDefaultKeys);
                }

                if (fSingleHI)
                {
                    // With exactly one wrapper, its bindings become the HI page and are also
                    // stored in the field for the wrapper's type, which the HI readers and
                    // ClearProperties use.
                    PaletteDataLogicBase dataWrapper = m_lstDatWrapper[0];
                    if (dataWrapper != null)
                    {
                        propsHI = dataWrapper.GbsBindings;
                        if (dataWrapper is VentDataWrapper)
                            m_props_VENT_HI = propsHI as gbsLib.gbsPropertiesVENT;
                        else if (dataWrapper is TsdXdataLoader)
                            m_props_TSD_HI = propsHI as gbsLib.gbsPropertiesTSD;
                        else if (dataWrapper is VerbVentXdataLoader)
                            m_props_VERB_VENT_HI = propsHI as gbsLib.gbsPropertiesVERB_VENT;
                        else if (dataWrapper is PumpHiExXdataLoader)
                            m_props_PUM_HI = propsHI as gbsLib.gbsPropertiesPUM_HI_EX;
                        else if (dataWrapper is VertVerteilHiXdataLoader)
                            m_props_VERT_VERTEIL_HI = propsHI as gbsLib.gbsPropertiesVERT_VERTEIL;
                        else if (dataWrapper is SonstMischExXdataLoader)
                            m_props_SONST_MISCH_HI = propsHI as gbsLib.gbsPropertiesSONST_MISCH;
                    }
                }

                List<gbsLib.gbsProperties> lstBindings = new List<gbsLib.gbsProperties>();
                if (propsSI != null)
                    lstBindings.Add(propsSI);
                if (propsHI != null)
                    lstBindings.Add(__ReplaceBindingsOnError(propsHI));

                if (lstBindings.Count == 0)
                    return;

                if (!__PrivateSetPageBindings(lstBindings))
                    return;
                // Records the main grid's selected value so the first selection change or focus
                // loss compares against what the page showed after the rebuild.
                m_smLastGridItemValue[m_propertyGrid] = m_propertyGrid.SelectedGridItem?.Value?.ToString() ?? string.Empty;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("CPelraVioPaletteTab::SetProperties() - {0}", ex.Message));
            }
            finally
            {
                m_fIsSelectedGridItemChanged = false;
            }
        }

        /// <summary>
        /// Replaces all thirteen maps with new empty ones, then fills them: the five SI readers
        /// copy from the stored bindings and the six HI readers convert Xdata from the wrapper
        /// bound to the HI page. The ENT_HI and FORM_HI maps have no reader here and come back
        /// empty, as does the map of any element type without a page.
        /// </summary>
        public void GetProperties(SPITPropertyMaps _propertyMaps)
        {
            _propertyMaps.m_mapPropertiesTSD_SI = new PropertyMap();
            _propertyMaps.m_mapPropertiesENT_SI = new PropertyMap();
            _propertyMaps.m_mapPropertiesVENT_SI = new PropertyMap();
            _propertyMaps.m_mapPropertiesVERT_STROM_SI = new PropertyMap();
            _propertyMaps.m_mapPropertiesFORM_SI = new PropertyMap();
            _propertyMaps.m_mapPropertiesTSD_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesVENT_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesVERB_VENT_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesPUM_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesVERT_VERTEIL_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesSONST_MISCH_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesENT_HI = new PropertyMap();
            _propertyMaps.m_mapPropertiesFORM_HI = new PropertyMap();

            ReadPropertiesTSD_SI(_propertyMaps.m_mapPropertiesTSD_SI);
            ReadPropertiesENT_SI(_propertyMaps.m_mapPropertiesENT_SI);
            ReadPropertiesVENT_SI(_propertyMaps.m_mapPropertiesVENT_SI);
            ReadPropertiesVERT_STROM_SI(_propertyMaps.m_mapPropertiesVERT_STROM_SI);
            ReadPropertiesFORM_SI(_propertyMaps.m_mapPropertiesFORM_SI);
            ReadPropertiesTSD_HI(_propertyMaps.m_mapPropertiesTSD_HI);
            ReadPropertiesVENT_HI(_propertyMaps.m_mapPropertiesVENT_HI);
            ReadPropertiesVERB_VENT_HI(_propertyMaps.m_mapPropertiesVERB_VENT_HI);
            ReadPropertiesPUM_HI(_propertyMaps.m_mapPropertiesPUM_HI);
            ReadPropertiesVERT_VERTEIL_HI(_propertyMaps.m_mapPropertiesVERT_VERTEIL_HI);
            ReadPropertiesSONST_MISCH_HI(_propertyMaps.m_mapPropertiesSONST_MISCH_HI);
        }

        /// <summary>
        /// Designer setup: font-based autoscaling for an 8 by 16 design font size.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CPelraVioPaletteTab";
            ResumeLayout(false);
        }

        /// <summary>
        /// Only the designer container is disposed here; base.Dispose disposes the child controls,
        /// the property grid among them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns a TSD HI map into Xdata, loads it into a TsdXdataLoader owned by this tab, and
        /// adds the loader only if loading succeeds and its bindings are gbsPropertiesTSD. It
        /// returns the new list count, or 0 for an empty map, a failed step or an exception.
        /// Exceptions go to Debug.Print, which release builds compile out, so such a failure leaves
        /// no trace there.
        /// </summary>
        private int CreateDataWrapperTSD(PropertyMap _dicProperties)
        {
            if (_dicProperties == null || _dicProperties.Count <= 0)
                return 0;

            try
            {
                XdataProperties xdataProps = new XdataProperties();
                if (XdataConverter.Convert(ref xdataProps, _dicProperties))
                {
                    TsdXdataLoader dataWrapper = new TsdXdataLoader(this);
                    if (dataWrapper.SetXdataProperties(xdataProps) && dataWrapper.GbsBindings is gbsLib.gbsPropertiesTSD)
                    {
                        m_lstDatWrapper.Add(dataWrapper);
                        return m_lstDatWrapper.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("CreateDataWrapperIf: {0}", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Same steps for a VENT map, requiring gbsPropertiesVENT bindings.
        /// </summary>
        private int CreateDataWrapperVENT(PropertyMap _dicProperties)
        {
            if (_dicProperties == null || _dicProperties.Count <= 0)
                return 0;

            try
            {
                XdataProperties xdataProps = new XdataProperties();
                if (XdataConverter.Convert(ref xdataProps, _dicProperties))
                {
                    VentDataWrapper dataWrapper = new VentDataWrapper(this);
                    if (dataWrapper.SetXdataProperties(xdataProps) && dataWrapper.GbsBindings is gbsLib.gbsPropertiesVENT)
                    {
                        m_lstDatWrapper.Add(dataWrapper);
                        return m_lstDatWrapper.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("CreateDataWrapperIf: {0}", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Same steps for a VERB_VENT map, requiring gbsPropertiesVERB_VENT bindings.
        /// </summary>
        private int CreateDataWrapperVERB_VENT(PropertyMap _dicProperties)
        {
            if (_dicProperties == null || _dicProperties.Count <= 0)
                return 0;

            try
            {
                XdataProperties xdataProps = new XdataProperties();
                if (XdataConverter.Convert(ref xdataProps, _dicProperties))
                {
                    VerbVentXdataLoader dataWrapper = new VerbVentXdataLoader(this);
                    if (dataWrapper.SetXdataProperties(xdataProps) && dataWrapper.GbsBindings is gbsLib.gbsPropertiesVERB_VENT)
                    {
                        m_lstDatWrapper.Add(dataWrapper);
                        return m_lstDatWrapper.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("CreateDataWrapperIf: {0}", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Same steps for a PUM map with a PumpHiExXdataLoader, requiring gbsPropertiesPUM_HI
        /// bindings.
        /// </summary>
        private int CreateDataWrapperPUM_HI(PropertyMap _dicProperties)
        {
            if (_dicProperties == null || _dicProperties.Count <= 0)
                return 0;

            try
            {
                XdataProperties xdataProps = new XdataProperties();
                if (XdataConverter.Convert(ref xdataProps, _dicProperties))
                {
                    PumpHiExXdataLoader dataWrapper = new PumpHiExXdataLoader(this);
                    if (dataWrapper.SetXdataProperties(xdataProps) && dataWrapper.GbsBindings is gbsLib.gbsPropertiesPUM_HI)
                    {
                        m_lstDatWrapper.Add(dataWrapper);
                        return m_lstDatWrapper.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("CreateDataWrapperIf: {0}", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Same steps for a VERT_VERTEIL map, requiring gbsPropertiesVERT_VERTEIL bindings.
        /// </summary>
        private int CreateDataWrapperVERT_VERTEIL(PropertyMap _dicProperties)
        {
            if (_dicProperties == null || _dicProperties.Count <= 0)
                return 0;

            try
            {
                XdataProperties xdataProps = new XdataProperties();
                if (XdataConverter.Convert(ref xdataProps, _dicProperties))
                {
                    VertVerteilHiXdataLoader dataWrapper = new VertVerteilHiXdataLoader(this);
                    if (dataWrapper.SetXdataProperties(xdataProps) && dataWrapper.GbsBindings is gbsLib.gbsPropertiesVERT_VERTEIL)
                    {
                        m_lstDatWrapper.Add(dataWrapper);
                        return m_lstDatWrapper.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("CreateDataWrapperIf: {0}", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Same steps for a SONST_MISCH map, requiring gbsPropertiesSONST_MISCH_EX bindings.
        /// </summary>
        private int CreateDataWrapperSONST_MISCH(PropertyMap _dicProperties)
        {
            if (_dicProperties == null || _dicProperties.Count <= 0)
                return 0;

            try
            {
                XdataProperties xdataProps = new XdataProperties();
                if (XdataConverter.Convert(ref xdataProps, _dicProperties))
                {
                    SonstMischExXdataLoader dataWrapper = new SonstMischExXdataLoader(this);
                    if (dataWrapper.SetXdataProperties(xdataProps) && dataWrapper.GbsBindings is gbsLib.gbsPropertiesSONST_MISCH_EX)
                    {
                        m_lstDatWrapper.Add(dataWrapper);
                        return m_lstDatWrapper.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print("CreateDataWrapperIf: {0}", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Maps a page type to the bindings on that page of m_gbsGrid; HI and TW are the only types
        /// handled, and every other type gives null.
        /// </summary>
        private object GetPageBindings(gbsLib.gbsPropertyType _kPageType)
        {
            if (_kPageType == gbsLib.gbsPropertyType.HI)
                return m_gbsGrid.PropertiesHI;
            if (_kPageType == gbsLib.gbsPropertyType.TW)
                return m_gbsGrid.PropertiesTW;
            return null;
        }

        /// <summary>
        /// Copies the Xdata of the PumpHiExXdataLoader bound to the HI page into the map. The page
        /// type only decides whether to go on, since the wrapper is always looked up by
        /// m_gbsGrid.PropertiesHI. It returns false with no grid, page or matching wrapper, without
        /// Xdata, or on a failed conversion, and only the last case clears the map.
        /// </summary>
        private bool ReadXdataPropertiesPUM_HI(PropertyMap _dicProperties, gbsLib.gbsPropertyType _kPageType)
        {
            if (m_gbsGrid == null || GetPageBindings(_kPageType) == null)
                return false;

            PumpHiExXdataLoader dataWrapper = __FindByGbsBindings(m_gbsGrid.PropertiesHI) as PumpHiExXdataLoader;
            if (dataWrapper == null)
                return false;

            XdataProperties xdataProps = null;
            if (!dataWrapper.GetXdataProperties(ref xdataProps))
                return false;

            // XdataConverter.Convert takes the map by ref as IPropertyMap, and a ref argument must
            // have exactly the parameter's type, hence the local of the interface type.
            IPropertyMap dicResult = _dicProperties;
            if (XdataConverter.Convert(ref dicResult, xdataProps))
                return true;

            _dicProperties.Clear();
            return false;
        }

        /// <summary>
        /// Same steps as ReadXdataPropertiesPUM_HI with a TsdXdataLoader.
        /// </summary>
        private bool ReadXdataPropertiesTSD(PropertyMap _dicProperties, gbsLib.gbsPropertyType _kPageType)
        {
            if (m_gbsGrid == null || GetPageBindings(_kPageType) == null)
                return false;

            TsdXdataLoader dataWrapper = __FindByGbsBindings(m_gbsGrid.PropertiesHI) as TsdXdataLoader;
            if (dataWrapper == null)
                return false;

            XdataProperties xdataProps = null;
            if (!dataWrapper.GetXdataProperties(ref xdataProps))
                return false;

            IPropertyMap dicResult = _dicProperties;
            if (XdataConverter.Convert(ref dicResult, xdataProps))
                return true;

            _dicProperties.Clear();
            return false;
        }

        /// <summary>
        /// Same steps as ReadXdataPropertiesPUM_HI with a SonstMischExXdataLoader.
        /// </summary>
        private bool ReadXdataPropertiesSONST_MISCH(PropertyMap _dicProperties, gbsLib.gbsPropertyType _kPageType)
        {
            if (m_gbsGrid == null || GetPageBindings(_kPageType) == null)
                return false;

            SonstMischExXdataLoader dataWrapper = __FindByGbsBindings(m_gbsGrid.PropertiesHI) as SonstMischExXdataLoader;
            if (dataWrapper == null)
                return false;

            XdataProperties xdataProps = null;
            if (!dataWrapper.GetXdataProperties(ref xdataProps))
                return false;

            IPropertyMap dicResult = _dicProperties;
            if (XdataConverter.Convert(ref dicResult, xdataProps))
                return true;

            _dicProperties.Clear();
            return false;
        }

        /// <summary>
        /// Same steps as ReadXdataPropertiesPUM_HI with a VertVerteilHiXdataLoader.
        /// </summary>
        private bool ReadXdataPropertiesVERT_VERTEIL(PropertyMap _dicProperties, gbsLib.gbsPropertyType _kPageType)
        {
            if (m_gbsGrid == null || GetPageBindings(_kPageType) == null)
                return false;

            VertVerteilHiXdataLoader dataWrapper = __FindByGbsBindings(m_gbsGrid.PropertiesHI) as VertVerteilHiXdataLoader;
            if (dataWrapper == null)
                return false;

            XdataProperties xdataProps = null;
            if (!dataWrapper.GetXdataProperties(ref xdataProps))
                return false;

            IPropertyMap dicResult = _dicProperties;
            if (XdataConverter.Convert(ref dicResult, xdataProps))
                return true;

            _dicProperties.Clear();
            return false;
        }

        /// <summary>
        /// Same steps as ReadXdataPropertiesPUM_HI with a VerbVentXdataLoader.
        /// </summary>
        private bool ReadXdataPropertiesVERB_VENT(PropertyMap _dicProperties, gbsLib.gbsPropertyType _kPageType)
        {
            if (m_gbsGrid == null || GetPageBindings(_kPageType) == null)
                return false;

            VerbVentXdataLoader dataWrapper = __FindByGbsBindings(m_gbsGrid.PropertiesHI) as VerbVentXdataLoader;
            if (dataWrapper == null)
                return false;

            XdataProperties xdataProps = null;
            if (!dataWrapper.GetXdataProperties(ref xdataProps))
                return false;

            IPropertyMap dicResult = _dicProperties;
            if (XdataConverter.Convert(ref dicResult, xdataProps))
                return true;

            _dicProperties.Clear();
            return false;
        }

        /// <summary>
        /// Builds TSD bindings from a map without adding a wrapper to the list; the result of
        /// SetXdataProperties is not tested, the bindings' OK flag decides instead. It returns null
        /// when conversion fails or the bindings are missing or not OK.
        /// </summary>
        private gbsLib.gbsProperties CreateBindingsTSD(PropertyMap _dicProperties)
        {
            XdataProperties xdataProps = new XdataProperties();
            if (!XdataConverter.Convert(ref xdataProps, _dicProperties))
                return null;

            TsdXdataLoader dataWrapper = new TsdXdataLoader(this);
            dataWrapper.SetXdataProperties(xdataProps);
            gbsLib.gbsPropertiesTSD bindings = dataWrapper.GbsBindings as gbsLib.gbsPropertiesTSD;
            if (bindings != null && bindings.OK)
                return bindings;
            return null;
        }

        /// <summary>
        /// Same as CreateBindingsTSD with a VentDataWrapper and gbsPropertiesVENT bindings.
        /// </summary>
        private gbsLib.gbsProperties CreateBindingsVENT(PropertyMap _dicProperties)
        {
            XdataProperties xdataProps = new XdataProperties();
            if (!XdataConverter.Convert(ref xdataProps, _dicProperties))
                return null;

            VentDataWrapper dataWrapper = new VentDataWrapper(this);
            dataWrapper.SetXdataProperties(xdataProps);
            gbsLib.gbsPropertiesVENT bindings = dataWrapper.GbsBindings as gbsLib.gbsPropertiesVENT;
            if (bindings != null && bindings.OK)
                return bindings;
            return null;
        }

        /// <summary>
        /// The varying test comes first, so a list with differing values yields a new value built
        /// from the placeholder rather than its first element. A uniform list yields its first
        /// element, and a missing or empty list yields null.
        /// </summary>
        private CPelraVioAttributeValue GetAttributeValue(PropertyMap _dicProperties, string _strAttrName, bool _fVaryingVal)
        {
            if (IsAttributeVarying(_dicProperties, _strAttrName))
                return new CPelraVioAttributeValue(_fVaryingVal);
            if (HasAttributeValue(_dicProperties, _strAttrName))
                return _dicProperties[_strAttrName][0];
            return null;
        }

        /// <summary>
        /// Same lookup with an int placeholder for varying values.
        /// </summary>
        private CPelraVioAttributeValue GetAttributeValue(PropertyMap _dicProperties, string _strAttrName, int _iVaryingVal)
        {
            if (IsAttributeVarying(_dicProperties, _strAttrName))
                return new CPelraVioAttributeValue(_iVaryingVal);
            if (HasAttributeValue(_dicProperties, _strAttrName))
                return _dicProperties[_strAttrName][0];
            return null;
        }

        /// <summary>
        /// Same lookup with a double placeholder for varying values.
        /// </summary>
        private CPelraVioAttributeValue GetAttributeValue(PropertyMap _dicProperties, string _strAttrName, double _dVaryingVal)
        {
            if (IsAttributeVarying(_dicProperties, _strAttrName))
                return new CPelraVioAttributeValue(_dVaryingVal);
            if (HasAttributeValue(_dicProperties, _strAttrName))
                return _dicProperties[_strAttrName][0];
            return null;
        }

        /// <summary>
        /// Same lookup with a string placeholder for varying values.
        /// </summary>
        private CPelraVioAttributeValue GetAttributeValue(PropertyMap _dicProperties, string _strAttrName, string _strVaryingVal)
        {
            if (IsAttributeVarying(_dicProperties, _strAttrName))
                return new CPelraVioAttributeValue(_strVaryingVal);
            if (HasAttributeValue(_dicProperties, _strAttrName))
                return _dicProperties[_strAttrName][0];
            return null;
        }
    }
}
