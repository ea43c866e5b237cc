/*
 * Creates, updates and deletes desktop .lnk shortcuts and keeps the uninstall data record of them
 * in step. For an update, the shortcut path, target, working directory and arguments are derived
 * from the shortcut type and the current install path. The icon is converted to icon format in
 * place when needed, and each IShortcutLinkCreator is tried in list order until one saves the
 * link. A successful save runs the desktop refresh action and, on request, adds an uninstall data
 * entry. Deletion reads the uninstall data, removes the matching files and optionally the app
 * folders beside the uninstall data file, then writes the filtered record back. Most failures are
 * logged and reported to statistics instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using Common.Extensions;
using System.Threading.Tasks;
using Common.Interfaces;
using Common.Objects;
using Common.Utils;
using log4net;

namespace Common.Managers
{
    public class ShortcutManager : IShortcutManager
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public const string CalrelioShortcutName = "Play Store";

        private readonly IStatistics statistics;
        private readonly IUninstallDataManager uninstallDataManager;
        private readonly IPlatformUtility utility;
        /// <summary>
        /// installPath is the only mutable path field. ChangeInstallPath replaces it, and the
        /// Communicator and Calrelio targets and working directory are computed from it on each
        /// call.
        /// </summary>
        private string installPath;
        private readonly string desktopPath;
        /// <summary>
        /// Both update paths try these in list order, and the first creator that saves a link wins.
        /// </summary>
        private List<IShortcutLinkCreator> shortcutLinkCreators;
        private readonly IFileSystemManager fileSystemManager;
        /// <summary>
        /// Called with isQuiteMode after each successful shortcut save.
        /// </summary>
        private readonly Action<bool> desktopRefreshAction;
        private readonly bool isQuiteMode;
        private readonly string bundlePath;

        #region Constructor(s)
        /// <summary>
        /// Uses a new FileSystemManager and utility.RefreshShortcuts as the refresh action, so
        /// utility must be non-null here.
        /// </summary>
        public ShortcutManager(IStatistics statistics, IUninstallDataManager uninstallDataManager, IPlatformUtility utility, string installPath, string desktopPath, List<IShortcutLinkCreator> shortcutLinkCreators,
                               bool? isQuiteMode = null, string bundlePath = null)
            : this(statistics, uninstallDataManager, utility, installPath, desktopPath, shortcutLinkCreators, new FileSystemManager(), utility.RefreshShortcuts, isQuiteMode, bundlePath)
        {
        }

        public ShortcutManager(IStatistics statistics, IUninstallDataManager uninstallDataManager, IPlatformUtility utility, string installPath, string desktopPath, List<IShortcutLinkCreator> shortcutLinkCreators,
            IFileSystemManager fileSystemManager, Action<bool> desktopRefreshAction,
            bool? isQuiteMode = null, string bundlePath = null)
        {
            this.statistics = statistics;
            this.uninstallDataManager = uninstallDataManager;
            this.utility = utility;
            this.installPath = installPath;
            this.desktopPath = desktopPath;
            this.shortcutLinkCreators = shortcutLinkCreators;
            this.fileSystemManager = fileSystemManager;
            this.desktopRefreshAction = desktopRefreshAction;
            // A null isQuiteMode is treated as false.
            this.isQuiteMode = isQuiteMode == true;
            this.bundlePath = bundlePath;
        }
        #endregion // Constructor(s)

        #region Public method(s)
        public void ChangeInstallPath(string path)
        {
            installPath = path;
        }

        /// <summary>
        /// Builds desktopPath\&lt;normalized name&gt;.lnk. UpdateShortcut uses this path both to
        /// find an existing shortcut and as the path to create.
        /// </summary>
        public string GetDektopShortcutPath(string name)
        {
            return Path.Combine(desktopPath, name.NormalizePath() + ".lnk");
        }

        /// <summary>
        /// Url shortcuts run cmd.exe, and Bundle shortcuts run bundlePath as given, which is null
        /// if none was passed. Every other type, AppLauncher included, runs Communicator.exe under
        /// installPath.
        /// </summary>
        public string GetTargetPath(ShortcutType shortcutType = ShortcutType.Communicator)
        {
            string value;
            switch (shortcutType)
            {
                case ShortcutType.Url:
                    value = "cmd.exe";
                    break;
                case ShortcutType.Calrelio:
                    // The Calrelio target depends on installPath, so it follows ChangeInstallPath
                    // calls made after construction.
                    value = Path.Combine(GetWorkingDir(shortcutType), "calrelio.exe");
                    break;
                case ShortcutType.Bundle:
                    value = bundlePath;
                    break;
                default:
                    value = Path.Combine(installPath, "Communicator.exe");
                    break;
            }

            return value;
        }
            
        /// <summary>
        /// Example: Communicator with appId "abc", source "desk", analytics id "G1" and
        /// isRecommended true gives --appId=abc --source="desk" --hide --from-shortcut
        /// --google-analytics-id=G1 --pinned-shortcut. Only the Communicator-style branch uses
        /// appId and isRecommended, and the Url branch uses jsonPath as the URL.
        /// </summary>
        public string GetArguments(string appId, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator)
        {
            string value;
            switch (shortcutType)
            {
                case ShortcutType.Url:
                    // start treats its first quoted argument as a window title, so the empty ""
                    // keeps the quoted URL from being taken as the title.
                    value = "/c start \"\" " + QuoteUrlArgument(jsonPath);
                    break;
                case ShortcutType.Calrelio:
                    // The leading space is part of the value, and jsonPath and source sit inside
                    // double quotes so that paths with spaces stay one argument each.
                    value = " --calrelio-json=\"" + jsonPath + "\" --source=\"" + source + "\"";
                    if (!string.IsNullOrEmpty(googleAnalyticsId))
                    {
                        value += " --google-analytics-id=" + googleAnalyticsId;
                    }
                    
                    break;
                case ShortcutType.Bundle:
                    value = " --tosa";
                    break;
                case ShortcutType.AppLauncher:
                case ShortcutType.Communicator:
                default:
                    value = "--appId=" + appId + " --source=\"" + source + "\" --hide --from-shortcut";
                    // AppLauncher shares the Communicator arguments and only adds --app-launcher.
                    if (shortcutType == ShortcutType.AppLauncher)
                    {
                        value += " --app-launcher";
                    }

                    if (!string.IsNullOrEmpty(googleAnalyticsId))
                    {
                        value += " --google-analytics-id=" + googleAnalyticsId;
                    }

                    if (isRecommended)
                    {
                        value += " --pinned-shortcut";
                    }

                    break;
            }

            return value;
        }

        /// <summary>
        /// Only Calrelio shortcuts get a working directory; every other type gets null.
        /// </summary>
        public string GetWorkingDir(ShortcutType shortcutType = ShortcutType.Communicator)
        {
            switch (shortcutType)
            {
                case ShortcutType.Calrelio:
                    return Path.Combine(installPath, "calrelio");
            }
            return null;
        }
            
        /// <summary>
        /// Returns false when a recorded similar shortcut blocks creation or when no creator saves
        /// the link, and returns true otherwise.
        /// </summary>
        public bool UpdateShortcut(string appId, string name, string iconPath, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator, bool updateUninstallData = false)
        {
            var shortcutPath = GetDektopShortcutPath(name);

            var workingDir = GetWorkingDir(shortcutType);
            var targetPath = GetTargetPath(shortcutType);
            
            var arguments = GetArguments(appId, jsonPath, source, googleAnalyticsId, isRecommended, shortcutType);
            log.Info("Create / update a shortcut. Path: '" + shortcutPath + "'. Target: '" + targetPath + "'. Working dir: '" + workingDir + "'. Icon: '" + iconPath + "'. Args: '" + arguments + "'. Name: '" + name + "'.");

            // A missing icon is only logged, and the shortcut is still written with that icon
            // path.
            if (!fileSystemManager.FileExists(iconPath))
            {
                log.Error("Shortcut icon '" + iconPath + "' doesn't exists.");
            }

            // This check blocks only new shortcuts. If the .lnk file already exists it is updated
            // even when uninstall data lists the appId, but if the file is absent and the appId is
            // already recorded, nothing is created.
            if (!fileSystemManager.FileExists(shortcutPath) && ExistSimilarInUninstallData(appId))
            {
                log.Warn("Detected a similar shortcut for appId: '" + appId + "'. A new shortcut willn't be created.");
                return false;
            }

            // Converts the icon in place, with the same input and output path, when it is not
            // already a loadable icon. The result is ignored, so after a failed conversion the
            // shortcut still points at the original file.
            PrepareIconBeforeUse(iconPath, iconPath, PngIconConverter.ConvertToIcon);

            var shortcutCreated = false;
            // A creator that throws or returns false is skipped and the next one is tried. If
            // every creator fails, the error is reported and false is returned before any refresh
            // or uninstall data change.
            foreach (var shortcutLinkCreator in shortcutLinkCreators)
            {
                try
                {
                    shortcutCreated = UpdateShortcutInternal(shortcutLinkCreator, shortcutPath, targetPath, workingDir, iconPath, arguments, name);
                    if (shortcutCreated)
                        break;
                }
                catch (Exception ex)
                {
                    log.Warn("Update shortcut via " + shortcutLinkCreator.GetType().Name + " throws error.", ex);
                }
            }
            if (!shortcutCreated)
            {
                SendError("Can't create the shortcut by path '" + shortcutPath + "'.");
                return false;
            }

            desktopRefreshAction(isQuiteMode);

            // Uninstall data is written only after a successful save, and UpdateUninstallData
            // skips appIds and paths that are already recorded.
            if (updateUninstallData)
            {
                UpdateUninstallData(appId, shortcutPath, shortcutType);
            }
            
            return true;
        }

        /// <summary>
        /// Throws for a null or empty appId. An appId with no uninstall data record only logs a
        /// warning and changes nothing.
        /// </summary>
        public void DeleteShortcut(string appId, bool shouldRemoveAppFolder = false)
        {
            if (string.IsNullOrEmpty(appId))
            {
                throw new ArgumentException("Cannot be null or whitespace.", nameof(appId));
            }

            var uninstallData = uninstallDataManager.Read();
            // The presence check, the lookup below and the removal filter all ignore case.
            if (uninstallData.Shortcuts.All(x => !string.Equals(x?.AppId, appId, StringComparison.OrdinalIgnoreCase)))
            {
                log.Warn("Uninstall Data doesn't exists for appId='" + appId + "'.");
                return;
            }

            // Takes the path of the first matching record, while the filter below drops every
            // record with that appId.
            var shortcutPath = uninstallData.Shortcuts.FirstOrDefault(val => string.Equals(val.AppId, appId, StringComparison.OrdinalIgnoreCase))?.FilePath;

            try
            {
                // The app folder is removed only when the shortcut file existed and was deleted.
                // It is the folder named after appId beside the uninstall data file.
                if (!string.IsNullOrEmpty(shortcutPath) && fileSystemManager.FileExists(shortcutPath))
                {
                    fileSystemManager.FileDelete(shortcutPath);
                    if (shouldRemoveAppFolder)
                    {
                        var parent = Directory.GetParent(uninstallDataManager.UninstallDataPath);
                        var path = Path.Combine(parent.FullName, appId);
                        if (fileSystemManager.DirectoryExists(path))
                        {
                            fileSystemManager.DirectoryDelete(path, true);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are reported but not rethrown, so the record is still removed and written
                // below even if the file could not be deleted.
                SendError("Error during deleting of shortcut: " + shortcutPath + ".", exp);
            }
            
            log.Info("Delete shortcut: '" + shortcutPath + "' for '" + appId + "'");
            uninstallData.Shortcuts = uninstallData.Shortcuts.Where(val => !string.Equals(val.AppId, appId, StringComparison.OrdinalIgnoreCase)).ToList();
            uninstallDataManager.Write(uninstallData);
        }

        /// <summary>
        /// Acts on every record that matches both type and state. Null or empty uninstall data
        /// returns without writing.
        /// </summary>
        public void DeleteShortcuts(UninstallShortcutType uninstallShortcutType, UninstallDataAppState uninstallDataAppState, bool shouldRemoveAppFolder = false)
        {
            var uninstallData = uninstallDataManager.Read();
            if (uninstallData?.Shortcuts == null || uninstallData.Shortcuts.Count == 0)
            {
                return;
            }

            var parent = Directory.GetParent(uninstallDataManager.UninstallDataPath);
            // This query is lazy. The loop runs it once and Except runs it again below over the
            // unchanged list, so both passes see the same records.
            var shortcutsToDelete = uninstallData.Shortcuts.Where(s => s.Type == uninstallShortcutType && s.State == uninstallDataAppState);
            foreach (var shortcutToDelete in shortcutsToDelete)
            {
                try
                {
                    if (!string.IsNullOrEmpty(shortcutToDelete.FilePath) && fileSystemManager.FileExists(shortcutToDelete.FilePath))
                    {
                        fileSystemManager.FileDelete(shortcutToDelete.FilePath);
                        if (shouldRemoveAppFolder)
                        {
                            var path = Path.Combine(parent.FullName, shortcutToDelete.AppId);
                            if (fileSystemManager.DirectoryExists(path))
                            {
                                fileSystemManager.DirectoryDelete(path, true);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    SendError("Error during deleting of shortcut: " + shortcutToDelete.FilePath + ".", exp);
                }
            }

            // Every matching record is dropped, including those whose file was missing or failed
            // to delete.
            uninstallData.Shortcuts = uninstallData.Shortcuts.Except(shortcutsToDelete).ToList();
            
            uninstallDataManager.Write(uninstallData);
        }

        #endregion // Public method(s)

        /// <summary>
        /// Rewrites the existing Calrelio shortcut at the path recorded in uninstall data, using
        /// the Calrelio target, working directory and arguments and an empty description. Unlike
        /// UpdateShortcut, it neither converts the icon nor changes uninstall data.
        /// </summary>
        public Task UpdateCalrelioShortcutAsync(string calrelioIconPath, string calrelioJsonFilePath, string source, string googleAnalyticsId)
        {
            return Task.Run(() =>
            {
                log.Debug("Updating the Calrelio shortcut.");

                try
                {
                    // First throws when no Calrelio record exists. The outer catch only logs that
                    // case, so the task never faults.
                    var shortcutPath = uninstallDataManager.Read().Shortcuts.First(s => s.Type == UninstallShortcutType.Calrelio).FilePath;
                    var workingDir = GetWorkingDir(ShortcutType.Calrelio);
                    var targetPath = GetTargetPath(ShortcutType.Calrelio);
                    // The Calrelio argument branch ignores appId, so an empty string is passed.
                    var desktopArguments = GetArguments("", calrelioJsonFilePath, source, googleAnalyticsId, false, ShortcutType.Calrelio);
                    var shortcutCreated = false;
                    foreach (var shortcutLinkCreator in shortcutLinkCreators)
                    {
                        try
                        {
                            shortcutCreated = UpdateShortcutInternal(shortcutLinkCreator, shortcutPath, targetPath, workingDir, calrelioIconPath, desktopArguments);
                            if (shortcutCreated)
                                break;
                        }
                        catch (Exception ex)
                        {
                            log.Warn("Update shortcut " + shortcutPath + " via " + shortcutLinkCreator.GetType().Name + " throws error.", ex);
                        }
                    }
                    
                    if (shortcutCreated)
                    {
                        desktopRefreshAction(isQuiteMode);
                        log.Debug("Successful update of the Calrelio shortcut.");
                    }
                    else
                    {
                        log.Warn("The Calrelio shortcut update error.");
                    }
                }
                catch (Exception exp)
                {
                    log.Warn("UpdateCalrelioShortcutAsync error.", exp);
                }
            });
        }
        
        #region Private method(s)
        private static string QuoteUrlArgument(string url)
        {
            // Null becomes an empty quoted string, and embedded double quotes become %22 so they
            // cannot end the quoted argument early. For example, a"b becomes "a%22b".
            return "\"" + (url ?? string.Empty).Replace("\"", "%22") + "\"";
        }

        /// <summary>
        /// With no exceptions, logs and reports one exception built from the message. Otherwise
        /// logs and reports once per exception, each wrapped with the message. When statistics is
        /// null, only logging happens.
        /// </summary>
        private void SendError(string message, params Exception[] exceptions)
        {
            if (exceptions == null || exceptions.Length == 0)
            {
                log.Error(message);
                statistics?.SendException(new Exception(message));
            }
            else
            {
                foreach (var exp in exceptions)
                {
                    log.Error(message, exp);
                    statistics?.SendException(new Exception(message, exp));
                }
            }
        }
        
        private bool UpdateShortcutInternal(IShortcutLinkCreator shortcutLinkCreator, string shortcutPath, string targetPath, string workingDir, string iconPath, string arguments,
            string description = "")
        {
            // An existing link is reused so its other settings are kept. If both calls give null,
            // false is returned and the caller tries the next creator. Exceptions from the creator
            // or from Save propagate to the caller's loop.
            var shortcutLink = shortcutLinkCreator.GetExistingShortcutLink(shortcutPath) ?? shortcutLinkCreator.CreateShortcutLink(shortcutPath);
            if (shortcutLink == null)
            {
                return false;
            }

            shortcutLink.TargetPath = targetPath;
            shortcutLink.WorkingDirectory = workingDir;
            shortcutLink.Arguments = arguments;
            // UpdateShortcut sets the description to the shortcut name, and the Calrelio update
            // leaves it empty.
            shortcutLink.Description = description;
            shortcutLink.IconLocation = iconPath;
            shortcutLink.Save();

            return true;
        }

        private void UpdateUninstallData(string appId, string shortcutPath, ShortcutType shortcutType)
        {
            UninstallShortcutType uninstallShortcutType;
            // Bundle and Url have no explicit mapping, so they are stored with the enum's default
            // value.
            switch (shortcutType)
            {
                case ShortcutType.Communicator:
                case ShortcutType.AppLauncher:
                    uninstallShortcutType = UninstallShortcutType.Application;
                    break;
                case ShortcutType.Calrelio:
                    uninstallShortcutType = UninstallShortcutType.Calrelio;
                    break;
                default:
                    uninstallShortcutType = default(UninstallShortcutType);
                    break;
            }
            
            try
            {
                var uninstallData = uninstallDataManager.Read();
                if (uninstallData?.Shortcuts == null)
                {
                    // Thrown only to reach the catch below, which reports it, and no record is
                    // added.
                    throw new NullReferenceException("Uninstall Data has no Shortcuts section.");
                }

                // Duplicates are checked by appId when one is given, then by file path, both
                // ignoring case. A match on either leaves the data unchanged.
                if (!string.IsNullOrEmpty(appId) && uninstallData.Shortcuts.Any(x => string.Equals(x?.AppId, appId, StringComparison.OrdinalIgnoreCase)))
                {
                    log.Warn("Existing Uninstall Data already have shortcut for appId='" + appId + "'.");
                    return;
                }

                if (uninstallData.Shortcuts.Any(x => string.Equals(x?.FilePath, shortcutPath, StringComparison.OrdinalIgnoreCase)))
                {
                    log.Warn("Existing Uninstall Data already have reference to '" + shortcutPath + "' file.");
                    return;
                }

                uninstallData.Shortcuts.Add(new Shortcut() { AppId = appId, FilePath = shortcutPath, Type = uninstallShortcutType, State = UninstallDataAppState.Installed });
                uninstallDataManager.Write(uninstallData);
            }
            catch (Exception exp)
            {
                SendError("Error during updating of Uninstall Data.", exp);
            }
        }

        private bool ExistSimilarInUninstallData(string appId)
        {
            var uninstallData = uninstallDataManager.Read();
            // Missing uninstall data or a missing Shortcuts list counts as no match.
            return uninstallData?.Shortcuts?.Any(s => string.Equals(s?.AppId, appId, StringComparison.OrdinalIgnoreCase)) ?? false;
        }

        /// <summary>
        /// Returns true without writing when the input already loads as an icon. Otherwise
        /// convertFunc's output is written to outputIconPath when it succeeds, and its result is
        /// returned. Any failure during conversion returns false and leaves outputIconPath as it was.
        /// </summary>
        internal bool PrepareIconBeforeUse(string inputIconPath, string outputIconPath, Func<Stream, Stream, bool> convertFunc)
        {
            try
            {
                using (var icon = new Icon(inputIconPath))
                {
                    log.Info("The file '" + inputIconPath + "' is a real icon file.");
                    return true;
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is Win32Exception || ex is FileNotFoundException || ex is DirectoryNotFoundException)
            {
                
                // Only the exception types listed in the filter lead to conversion. Any other
                // exception from loading the icon propagates to the caller.
                try
                {
                    log.Warn("The file '" + inputIconPath + "' isn't an icon format file.");
                    log.Info("Trying to convert the file '" + inputIconPath + "' to icon format.");
                    bool isOk;
                    // The input is fully read into memory and converted in memory; the output is
                    // opened with FileMode.Create only after a successful conversion. This order
                    // matters when both paths are the same, because Create truncates the file.
                    using (var inputFile = new MemoryStream(fileSystemManager.FileReadAllBytes(inputIconPath)))
                    using (var convertedFile = new MemoryStream())
                    {
                        isOk = convertFunc(inputFile, convertedFile);
                        if (isOk)
                            using (var outputFile = fileSystemManager.FileOpen(outputIconPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                                convertedFile.WriteTo(outputFile);
                    }

                    if (isOk)
                        log.Info("The file '" + outputIconPath + "' was successfully converted to an icon.");
                    else
                        log.Warn("The file '" + inputIconPath + "' couldn't be converted to an icon.");

                    return isOk;
                }
                catch (Exception exp)
                {
                    log.Warn("PrepareIconBeforeUse error.", exp);
                    return false;
                }
            }
        }
        #endregion // Private method(s)
    }
}
