/*
 * Stores uninstall data as XML at one path: shortcuts with app ids and states, exe names and a
 * taskbar URL. Read always returns a normalized object and falls back to empty data when the file
 * is missing or unreadable. Write serializes the whole object back. The Add and Set helpers only
 * change the object in memory, so the caller must call Write afterwards. AddOrUpdateAppId and
 * ChangeAppsState do their own read, change and write under the shared lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Common.Interfaces;
using Common.Objects;
using log4net;

namespace Common.Managers
{
    public class UninstallDataManager : IUninstallDataManager
    {
        /// <summary>
        /// Chooses whether SetShortcutUrl replaces an existing taskbar URL or only fills an empty
        /// one.
        /// </summary>
        public enum SetRule
        {
            IfNotExist,
            Overwrite
        }

        #region Logger

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        public const string UninstallDataFilename = "UninstallData.xml";

        /// <summary>
        /// This lock is static, so every instance in the process serializes on it, even for
        /// different paths. Monitor locks are re-entrant, which lets AddOrUpdateAppId and
        /// ChangeAppsState call Read and Write while already holding it.
        /// </summary>
        private static readonly object syncRoot = new object();

        private readonly IFileSystemManager fileSystem;

        public string UninstallDataPath { get; }

        public UninstallDataManager(string uninstallDataPath)
            : this(uninstallDataPath, new FileSystemManager())
        {
        }

        public UninstallDataManager(string uninstallDataPath, IFileSystemManager fileSystem)
        {
            this.fileSystem = fileSystem;
            this.UninstallDataPath = uninstallDataPath;
        }

        /// <summary>
        /// Never returns null and never throws; a missing file, a bad file or an I/O error each
        /// give a fresh empty instance.
        /// </summary>
        public UninstallData Read()
        {
            try
            {
                if (!fileSystem.FileExists(this.UninstallDataPath))
                {
                    log.Warn($"Uninstall data file '{this.UninstallDataPath}' not found.");
                    return NormalizeUninstallData(null);
                }

                log.Info($"Reading uninstall data by path '{this.UninstallDataPath}'.");

                UninstallData uninstallData;
                lock (syncRoot)
                {
                    var serializer = new XmlSerializer(typeof(UninstallData));
         
                    // DTD processing is prohibited and no resolver is set, so the XML cannot pull
                    // in external entities or definitions.
                    using (Stream fs = fileSystem.FileOpenRead(this.UninstallDataPath))
                    using (var xmlTextReader = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                    {
                        uninstallData = serializer.Deserialize(xmlTextReader) as UninstallData;
                    }
                }

                return NormalizeUninstallData(uninstallData);
            }
            catch (Exception exception)
            {
                log.Error($"Can't read uninstall data by path '{this.UninstallDataPath}'.", exception);
                return NormalizeUninstallData(null);
            }
        }

        public bool Write(UninstallData uninstallData)
        {
            // A null argument returns false before logging or locking; any serialization or file
            // error also returns false.
            if (uninstallData == null) return false;
            log.Info($"Writing uninstall data by path '{this.UninstallDataPath}'.");

            try
            {
                lock (syncRoot)
                {
                    var serializer = new XmlSerializer(typeof(UninstallData));

                    using (Stream fs = fileSystem.FileOpenWrite(this.UninstallDataPath))
                    using (var xmlTextWriter = new XmlTextWriter(fs, new UTF8Encoding(false)))
                    {
                        serializer.Serialize(xmlTextWriter, uninstallData);
                        xmlTextWriter.Flush();
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                log.Error($"Can't write uninstall data by path '{this.UninstallDataPath}'.", exception);
                return false;
            }
        }

        public void AddFileIfNotExist(UninstallData uninstallData, string filePath, string appId = "")
        {
            if (uninstallData == null)
            {
                throw new ArgumentNullException(nameof(uninstallData));
            }

            // Paths are matched case-insensitively. A null Shortcuts list gives null here, which
            // GetValueOrDefault treats as not recorded.
            var isRecorded = uninstallData.Shortcuts?.Any(s => string.Equals(s?.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
            if (!isRecorded.GetValueOrDefault())
            {
                log.Info($"Add shortcut path '{filePath}'.");
                uninstallData.Shortcuts ??= new List<Shortcut>();
                // An empty appId records a Directory shortcut and any other value an Application
                // shortcut; both start as Installed.
                uninstallData.Shortcuts.Add(new Shortcut
                {
                    FilePath = filePath,
                    AppId = appId,
                    Type = string.IsNullOrEmpty(appId) ? UninstallShortcutType.Directory : UninstallShortcutType.Application,
                    State = UninstallDataAppState.Installed
                });
            }
        }

        public void AddExeNameIfNotExist(UninstallData uninstallData, string exeName)
        {
            // The local function reads uninstallData only when called, which happens after the
            // null check below. Contains uses default string equality, so exe names are compared
            // case-sensitively.
            bool CheckIfExeNameExists()
            {
                return uninstallData.ExeNames?.Contains(exeName) ?? false;
            }

            if (uninstallData == null)
            {
                throw new ArgumentNullException(nameof(uninstallData));
            }

            if (!CheckIfExeNameExists())
            {
                log.Info($"Add exe name '{exeName}'.");

                uninstallData.ExeNames ??= new List<string>();
                uninstallData.ExeNames.Add(exeName);
            }
        }

        public void SetShortcutUrl(UninstallData uninstallData, string shortcutUrl, SetRule setRule)
        {
            if (uninstallData == null)
            {
                throw new ArgumentNullException(nameof(uninstallData));
            }

            switch (setRule)
            {
                // IfNotExist writes only when TaskbarUrl is null or empty; otherwise it falls to
                // the default branch and leaves the value unchanged.
                case SetRule.IfNotExist when string.IsNullOrEmpty(uninstallData.TaskbarUrl):
                    log.Info($"Add url shortcut path '{shortcutUrl}'.");
                    uninstallData.TaskbarUrl = shortcutUrl;
                    break;
                case SetRule.Overwrite:
                    log.Info($"Set url shortcut path to '{shortcutUrl}'.");
                    uninstallData.TaskbarUrl = shortcutUrl;
                    break;
                default:
                    return;
            }
        }

        public bool AddOrUpdateAppId(string appId, string desktopShortcutPath, UninstallDataAppState state = UninstallDataAppState.Installed)
        {
            if (string.IsNullOrEmpty(appId)) throw new ArgumentException("Cannot be null or whitespace.", nameof(appId));

            // The read, the change and the write hold the lock together, so no other change
            // lands between them and is lost.
            lock (syncRoot)
            {
                // Read already returns normalized data, so Shortcuts is non-null here and
                // FirstOrDefault is safe.
                var uninstallData = Read();
                uninstallData = NormalizeUninstallData(uninstallData);

                // Only the first shortcut whose AppId matches case-insensitively is updated,
                // whatever its type.
                var shortcut = uninstallData.Shortcuts.FirstOrDefault(s => string.Equals(s.AppId, appId, StringComparison.OrdinalIgnoreCase));
                if (shortcut == null)
                {
                    uninstallData.Shortcuts.Add(new Shortcut()
                    {
                        AppId = appId,
                        FilePath = desktopShortcutPath,
                        Type = UninstallShortcutType.Application,
                        State = state
                    });
                }
                else
                {
                    shortcut.FilePath = desktopShortcutPath;
                    shortcut.State = state;
                }

                // The result is Write's success flag, and a failed write leaves the file unchanged
                // on this path.
                return Write(uninstallData);
            }
        }

        // Changes uninstall data states of each existing placed shortcut from appStates dictionary.
        // Note: do not save not exist shortcuts data here.
        public void ChangeAppsState(Dictionary<string, UninstallDataAppState> appStates)
        {
            if (appStates == null) throw new ArgumentNullException(nameof(appStates));
            if (appStates.Count == 0) return;

            lock (syncRoot)
            {
                // Read returns normalized data, so Shortcuts and each shortcut's AppId are
                // non-null when the filter runs.
                var uninstallData = Read();

                //Geting placed and existing shortcuts among all recorded shortcuts.
                var shortcuts = uninstallData.Shortcuts
                    .Where( s => s.Type == UninstallShortcutType.Application
                                 && appStates.Keys.Contains(s.AppId) 
                                 && s.State != appStates[s.AppId]);
                //Updating states.
                if (shortcuts.Any())
                {
                    // The Where query is lazy and runs again here. Entries already updated no
                    // longer match, but every entry that Any saw is still visited once.
                    foreach (var shortcut in shortcuts)
                    {
                        shortcut.State = appStates[shortcut.AppId];
                    }

                    // The file is written only when at least one state actually changed.
                    Write(uninstallData);
                }
            }
        }

        /// <summary>
        /// Replaces null lists and URL with empty values, drops null entries, and turns null AppId
        /// or FilePath into empty strings. Callers can then use every list and string without null
        /// checks.
        /// </summary>
        private UninstallData NormalizeUninstallData(UninstallData uninstallData)
        {
            if (uninstallData == null)
            {
                uninstallData = new UninstallData();
            }
            uninstallData.TaskbarUrl ??= string.Empty;
            uninstallData.ExeNames ??= new List<string>();
            uninstallData.Shortcuts ??= new List<Shortcut>();

            //remove nulls
            uninstallData.ExeNames.RemoveAll(e => e == null);
            uninstallData.Shortcuts.RemoveAll(s => s == null);
            // ConvertAll builds a new list that holds the same shortcut objects, edited in place.
            uninstallData.Shortcuts = uninstallData.Shortcuts.ConvertAll(s =>
            {
                s.AppId ??= string.Empty;
                s.FilePath ??= string.Empty;
                return s;
            });

            return uninstallData;
        }
    }
}
