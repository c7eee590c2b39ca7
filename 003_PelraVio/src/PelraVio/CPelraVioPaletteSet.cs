/*
 * An AutoCAD palette set that hosts one property tab, created in the constructor, and passes
 * property loading, reading, clearing and callback registration straight to it. Colours are
 * applied by walking the tab's control tree. Whenever the palette set's state changes, a fixed
 * text line is written to the active document's command line. CheckPaletteSetState compares the
 * current visibility with the visibility it recorded last time, so callers must invoke it after
 * each possible state change to catch the moment the palette is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using AcColor = Autodesk.AutoCAD.Colors.Color;
using Color = System.Drawing.Color;

namespace PelraVio
{
    [System.Reflection.DefaultMember("Item")]
    class CPelraVioPaletteSet : PaletteSet
    {
        /// <summary>
        /// The tab is created once in the constructor, and every property operation of this set is
        /// delegated to it.
        /// </summary>
        private CPelraVioPaletteTab m_SolarPaletteTab;
        /// <summary>
        /// Holds the visibility recorded by the previous CheckPaletteSetState call. It starts
        /// false, so the first call can never clear properties.
        /// </summary>
        private bool m_fLastVisible;

        public CPelraVioPaletteSet()
        {
            m_SolarPaletteTab = new CPelraVioPaletteTab();
            Add(nameof(CPelraVioPaletteTab), m_SolarPaletteTab);
            // Subscribing here means every later state change of the palette set reaches
            // PaletteSetStateEventHandler.
            StateChanged += PaletteSetStateEventHandler;
        }

        private void ReleaseManagedResources()
        {
        }

        public void RegisterPropertiesChangedCallback(PropertyValueChangedCallback _propertyValueChangedCallback)
        {
            m_SolarPaletteTab.RegisterPropertiesChangedCallback(_propertyValueChangedCallback);
        }

        /// <summary>
        /// Works depth-first: it sets this control's background and foreground, then recurses into
        /// each child, so nested controls get the same colours.
        /// </summary>
        private void SetColor(Control _control, ref Color _colorBackGround, ref Color _colorForeGround, ref Color _colorBorder)
        {
            _control.BackColor = _colorBackGround;
            _control.ForeColor = _colorForeGround;

            foreach (Control child in _control.Controls)
            {
                this.SetColor(child, ref _colorBackGround, ref _colorForeGround, ref _colorBorder);
            }
        }

        public void SetColor(ref Color _colorBackGround, ref Color _colorForeGround, ref Color _colorBorder)
        {
            this.SetColor(m_SolarPaletteTab, ref _colorBackGround, ref _colorForeGround, ref _colorBorder);
        }

        public void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        public void ClearProperties()
        {
            m_SolarPaletteTab.ClearProperties();
        }

        public bool IsVisible()
        {
            return Visible;
        }

        /// <summary>
        /// Clears only on a visible-to-hidden transition. For example, with a last value of true
        /// and a current value of false, the tab is cleared, while repeated calls from false to
        /// false clear nothing. The recorded value is updated after the check so the next call
        /// compares against this one.
        /// </summary>
        public void CheckPaletteSetState()
        {
            if (!IsVisible() && m_fLastVisible)
            {
                m_SolarPaletteTab.ClearProperties();
            }
            m_fLastVisible = IsVisible();
        }

        public void SetProperties(NMarshalledTypes.SPITPropertyMaps _propertyMaps, bool _fCreateDefaultKeys)
        {
            m_SolarPaletteTab.SetProperties(_propertyMaps, _fCreateDefaultKeys);
        }

        public void GetProperties(NMarshalledTypes.SPITPropertyMaps _propertyMaps)
        {
            m_SolarPaletteTab.GetProperties(_propertyMaps);
        }

        /// <summary>
        /// The event arguments are ignored. If no document is active, nothing is written.
        /// </summary>
        private void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            if (acDoc != null)
                acDoc.Editor.WriteMessage("(pit_SolarCheckPaletteSetState)\n");
        }

        protected override void Dispose(bool _fDisposing)
        {
            if (_fDisposing)
            {
                // The finally block ensures the base disposal still runs even if releasing managed
                // resources throws.
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
