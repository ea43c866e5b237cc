/*
 * Builds a dism.exe command line for one of three feature actions and runs it through the base
 * launcher's RunUtil, always with /online. GetValues splits the text output into lines and keeps
 * the lines that contain '|'. Each kept line becomes a name/value pair, and only pairs whose name
 * was passed to the constructor are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;

namespace Common.Windows.Utils
{
    public class DismLauncher : Common.Utils.UtilLauncherBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public enum DismAction
        {
            GetFeaturesInfo = 0,
            EnableFeatures = 1,
            DisableFeatures = 2
        }

        private const char OutputKeyValueSeparator = '|';
        private readonly DismAction action;
        private readonly string[] featureNames;

        public DismLauncher(DismAction action, params string[] featureNames) : base("dism.exe", 10000)
        {
            this.action = action;
            this.featureNames = featureNames;
        }

        public override string GetOutputString()
        {
            string actionCmd;
            switch (action)
            {
                case DismAction.EnableFeatures:
                    // For example, names A and B give "/enable-feature /featurename:A
                    // /featurename:B /quiet /norestart". The /norestart switch leaves any reboot
                    // to the caller.
                    actionCmd = "/enable-feature /featurename:" + string.Join(" /featurename:", featureNames) + " /quiet /norestart";
                    break;
                case DismAction.DisableFeatures:
                    actionCmd = "/disable-feature /featurename:" + string.Join(" /featurename:", featureNames) + " /quiet /norestart";
                    break;
                default:
                    // GetFeaturesInfo lands here and lists every feature in table form, not just
                    // featureNames. GetValues does the filtering.
                    actionCmd = "/get-features /format:table";
                    break;
            }

            return RunUtil("/online " + actionCmd);
        }

        internal KeyValuePair<string, string>[] GetValues()
        {
            var output = GetOutputString();
            try
            {
                if (string.IsNullOrEmpty(output) || !output.Contains(OutputKeyValueSeparator))
                    return new KeyValuePair<string, string>[0];

                // A line "A | Enabled\r" yields (A, Enabled). Only the first two '|' fields are
                // used. Splitting on '\n' and then trimming '\r' handles CRLF output. Names must
                // match featureNames exactly, including case.
                return output.Split('\n')
                    .Where(v => v.Contains(OutputKeyValueSeparator))
                    .Select(v => new KeyValuePair<string, string>(v.Split(OutputKeyValueSeparator)[0].Trim('\r').Trim(),
                        v.Split(OutputKeyValueSeparator)[1].Trim('\r').Trim()))
                    .Where(v => featureNames.Contains(v.Key)).ToArray();
            }
            catch (Exception ex)
            {
                log.Warn("GetValues error", ex);
            }
            return new KeyValuePair<string, string>[0];
        }
    }
}
