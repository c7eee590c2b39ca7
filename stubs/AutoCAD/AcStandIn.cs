// Stand-in for the CAD host's managed API (Autodesk.AutoCAD.*). The CAD program itself cannot run
// here, so this holds only the members the add-in calls: a palette set that shows what was added to
// it in a plain window, and the active document's command line, which writes to standard output.
// Namespaces the add-in names only in `using` lines hold one type each so that they exist.
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public class PaletteSetStateEventArgs : EventArgs
    {
    }

    public class PaletteSetSizeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A palette set: a window holding the controls added to it, shown and hidden through Visible.
    /// </summary>
    public class PaletteSet : IDisposable
    {
        private readonly Form m_form;

        public PaletteSet()
            : this(string.Empty)
        {
        }

        public PaletteSet(string name)
        {
            m_form = new Form();
            m_form.Text = name;
            m_form.SizeChanged += (sender, e) => SizeChanged?.Invoke(this, new PaletteSetSizeEventArgs());
        }

        public event EventHandler<PaletteSetStateEventArgs> StateChanged;

        public event EventHandler<PaletteSetSizeEventArgs> SizeChanged;

        public bool Visible
        {
            get { return m_form.Visible; }
            set
            {
                if (m_form.Visible == value)
                    return;
                m_form.Visible = value;
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs());
            }
        }

        public void Add(string name, Control control)
        {
            control.Dock = DockStyle.Fill;
            m_form.Controls.Add(control);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                m_form.Dispose();
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The command line of a document; here it is standard output.
    /// </summary>
    public class Editor
    {
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        private readonly EditorInput.Editor m_editor = new EditorInput.Editor();

        public EditorInput.Editor Editor
        {
            get { return m_editor; }
        }
    }

    public class DocumentCollection
    {
        /// <summary>
        /// The stand-in host has one drawing open.
        /// </summary>
        public Document MdiActiveDocument { get; set; } = new Document();
    }

    public static class Application
    {
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        private static readonly DocumentCollection s_documentManager = new DocumentCollection();

        public static DocumentCollection DocumentManager
        {
            get { return s_documentManager; }
        }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public class Color
    {
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database
    {
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
    }
}
