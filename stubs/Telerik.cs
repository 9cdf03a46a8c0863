// Stand-in for the Telerik UI for WinForms controls, a commercial library that no registry
// serves: the three controls the pages use, built on the standard WinForms controls, with the
// members the program calls. The two namespaces below hold nothing; they answer the using
// directives.
using System.Windows.Forms;

namespace Telerik.WinControls
{
}

namespace Telerik.WinControls.Layouts
{
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Track bar whose Value is a float, as the program reads and sets it.
    /// </summary>
    public class RadTrackBar : TrackBar
    {
        public new float Value
        {
            get { return base.Value; }
            set { base.Value = (int)value; }
        }
    }

    /// <summary>
    /// On/off switch whose Value is its checked state.
    /// </summary>
    public class RadToggleSwitch : CheckBox
    {
        public bool Value
        {
            get { return Checked; }
            set { Checked = value; }
        }
    }

    /// <summary>
    /// Text box.
    /// </summary>
    public class RadTextBox : TextBox
    {
    }
}
