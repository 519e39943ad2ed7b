using System;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.Contacts;
using PreviewHandlers;

namespace Example
{
    /// <summary>
    /// Opens a window with a ToolStrip drawn by MySR and a MainPreviewControl, and previews the
    /// file named on the command line once the control has loaded.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            Form form = new Form { Text = "Preview", Width = 800, Height = 600 };
            MainPreviewControl preview = new MainPreviewControl { Dock = DockStyle.Fill };
            ToolStrip toolStrip = new ToolStrip { Renderer = new MySR() };
            toolStrip.Items.Add(args.Length > 0 ? args[0] : "No file named");

            // The control reads its file types in its own Load handler, which runs before this one.
            preview.Load += (sender, e) =>
            {
                if (args.Length > 0)
                    preview.Preview_File(args[0]);
            };

            form.Controls.Add(preview);
            form.Controls.Add(toolStrip);
            Application.Run(form);
        }
    }
}
