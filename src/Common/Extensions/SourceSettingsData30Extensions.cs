/*
 * Reads a scheme item's colour from source settings as a hex string and turns it into an opaque
 * Color. Failures are logged and returned as null, not thrown.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using log4net;
using Calrelio.ServiceModel.Types.Admin;
using Calrelio.ServiceModel.Types.Api30;

namespace Common.Extensions
{
    public static class SourceSettingsData30Extensions
    {
        #region Logger

        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        public static Color? TryGetColor(this SourceSettingsData30 sourceSettings, ColorSchemeType schemeItem)
        {
            try
            {
                var sourceColor = sourceSettings?.InstallerColorOptions?.FirstOrDefault(c => c.SchemeItem == schemeItem)?.Color;
                // Leading 'x' and '#' characters are trimmed in any mix before parsing. OR-ing
                // with 0xFF000000 forces full alpha, so "#336699" becomes 0xFF336699. A missing
                // entry, a null collection or an empty string gives null.
                return string.IsNullOrEmpty(sourceColor) 
                    ? default(Color?) 
                    : Color.FromArgb((int) (0xFF000000 | int.Parse(sourceColor.TrimStart(new[] {'x', '#'}), NumberStyles.HexNumber)));
            }
            catch (Exception ex)
            {
                log.Warn($"{nameof(TryGetColor)} error. SchemeItem: '{schemeItem}'", ex);
                return default(Color?);
            }
        }
    }
}
