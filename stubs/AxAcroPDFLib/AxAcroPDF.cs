// Stand-in for Adobe Acrobat's ActiveX PDF viewer (AxAcroPDFLib.AxAcroPDF), which can't be had here:
// a plain control, not an AxHost, with only the members the form uses. It renders no PDF; it shows
// the path of the file it was given and the view that was set for it.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Label, ISupportInitialize
    {
        private String VISTA = "";

        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        public void setView(String viewMode)
        {
            VISTA = viewMode;
        }

        public bool LoadFile(String fileName)
        {
            Text = fileName + " (" + VISTA + ")";
            return File.Exists(fileName);
        }
    }
}
