/*
 * An About dialog built entirely in code that shows the name and version read from the running
 * assembly's metadata; Enter or the OK button closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MapViewer
{
    /// <summary>
    /// Okno "O programie": nazwa i wersja programu z jego assembly.
    /// </summary>
    public class o_programie : Form
    {
        public o_programie()
        {
            // GetExecutingAssembly is the assembly that contains this class, so the name and
            // version follow whichever project compiles it.
            AssemblyName program = Assembly.GetExecutingAssembly().GetName();
            Label label_info = new Label();
            label_info.Name = "label_info";
            label_info.Font = new Font("Verdana", 9.75F);
            label_info.SetBounds(12, 12, 260, 44);
            label_info.Text = program.Name + "\nWersja " + program.Version.ToString();
            Button button_ok = new Button();
            button_ok.SetBounds(172, 64, 100, 26);
            button_ok.Text = "OK";
            button_ok.Click += delegate { Close(); };
            ClientSize = new Size(284, 102);
            Controls.Add(label_info);
            Controls.Add(button_ok);
            AcceptButton = button_ok;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "O programie";
        }
    }
}
