/*
 * Reads and toggles Windows optional features through DismLauncher, which runs dism.exe.
 * GetFeaturesState maps each reported state to true for exactly "Enabled", false for exactly
 * "Disabled" and null for anything else. SetFeatures first reads that state, passes to DISM only
 * the features that are in the opposite state, and then reads the state again to build its result.
 * Errors are logged and turned into an empty array or false, not thrown.
 */
using System.Collections.Generic;
using System.Linq;
using log4net;
using System.Reflection;
using System;

namespace Common.Windows.Utils
{
    public class DismFeatureManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public bool DisableFeatures(params string[] featureNames)
        {
            return SetFeatures(false, featureNames);
        }

        public bool EnableFeatures(params string[] featureNames)
        {
            return SetFeatures(true, featureNames);
        }

        /// <summary>
        /// An empty array comes back for null or empty input, for no matching DISM output and for
        /// any exception, so a caller cannot tell these cases apart.
        /// </summary>
        public KeyValuePair<string, bool?>[] GetFeaturesState(params string[] featureNames)
        {
            if (featureNames == null || featureNames.Length == 0)
            {
                log.Warn("GetFeaturesState: featureNames is null or empty");
                return new KeyValuePair<string, bool?>[0];
            }

            try
            {
                var output = new DismLauncher(DismLauncher.DismAction.GetFeaturesInfo, featureNames).GetValues();
                if (output.Length == 0)
                {
                    log.Warn("Failed to detect the state of the features. Features: '" + string.Join(", ", featureNames) + "'");
                    return new KeyValuePair<string, bool?>[0];
                }

                // Any state text other than the two exact strings maps to null, so such a feature
                // is treated as neither on nor off.
                var features = output.Select(v => new KeyValuePair<string, bool?>(v.Key,
                    v.Value == "Disabled" ? false :
                    v.Value == "Enabled" ? true :
                    (bool?)null)).ToArray();

                log.Debug("Features: '" + string.Join(", ", features.Select(f => string.Format("[{0}: {1}]", f.Key, f.Value)).ToArray()) + "'");
                return features;
            }
            catch (Exception ex)
            {
                log.Warn("GetFeaturesState error. Features: '" + string.Join(", ", featureNames) + "'", ex);
            }
            return new KeyValuePair<string, bool?>[0];
        }

        private bool SetFeatures(bool to, params string[] featureNames)
        {
            if (featureNames == null || featureNames.Length == 0)
            {
                log.Warn(string.Format("{0} to '{1}' error: {2} is null or empty", MethodBase.GetCurrentMethod().Name, to, "featureNames"));
                return false;
            }

            // The first read also drops names DISM does not list, because GetValues keeps only
            // lines whose name was requested.
            var prevState = GetFeaturesState(featureNames);
            if (prevState.Length == 0)
            {
                log.Warn("Failed to " + (to ? "enable" : "disable") + " features. Features: '" + string.Join(", ", featureNames) + "'");
                return false;
            }

            // Features with a null state are skipped. For example, with to=true and states {A:
            // false, B: true, C: null}, only A is processed.
            var toProcess = prevState.Where(f => f.Value == !to).Select(f => f.Key).ToArray();
            if (toProcess.Length == 0)
            {
                log.Debug("Features are already " + (to ? "enabled" : "disabled") + ". Features: '" + string.Join(", ", featureNames) + "'");
                // False here means nothing needed changing, which is the same value returned for a
                // failure.
                return false;
            }
            var features = string.Join(", ", toProcess);

            log.Debug((to ? "Enabling" : "Disabling") + " features: '" + features + "'...");
            try
            {
                new DismLauncher(to ? DismLauncher.DismAction.EnableFeatures : DismLauncher.DismAction.DisableFeatures, toProcess).GetValues();
                // The result is true if any processed feature now reads in the target state.
                // Features that report any other text map to null and do not count.
                var pendingReboot = GetFeaturesState(toProcess).Any(s => s.Value == to);

                log.Debug(string.Format("Features '{0}' set to '{1}'. Pending reboot: '{2}'", features, to, pendingReboot));
                return pendingReboot;
            }
            catch (Exception ex)
            {
                log.Warn("SetFeatures error. Features: '" + features + "'", ex);
            }
            return false;
        }
    }
}
