/*
 * Passes localization requests to Ac.Mui's Localization class, looking up strings by code against
 * this assembly and applying localized text to a control container.
 */
using Ac.Mui;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Markup;

namespace ObvoTra.SmartBrowser.Mui {
    public static class SmartBrowserMui {
        #region Public Methods (2) 

        /// <summary>
        /// NoInlining keeps GetExecutingAssembly returning this assembly, not a caller's assembly
        /// the method could be inlined into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetString(String mlCode, String defaultValue = "") {
            return Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, false);
        }
        public static void SetControlsText(Control container) {
            Localization.SetControlsText(container);
        }
        #endregion Public Methods 
    }

    public class SmartBrowserMuiHack {
    }
}
