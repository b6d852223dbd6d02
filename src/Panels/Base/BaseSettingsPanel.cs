using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Panels.Base
{
    /// <summary>
    /// The UserControl the settings panels derive from.
    /// </summary>
    public class BaseSettingsPanel : UserControl
    {
        /// <summary>
        /// False while a panel fills its controls from the stored settings; its change handlers
        /// then neither store nor broadcast.
        /// </summary>
        protected bool Initalized = false;
    }
}
