using Microsoft.Deployment.WindowsInstaller;
using System;
using System.IO;
using System.Linq;

namespace Common.Windows.Utils
{
    /// <summary>
    /// To query the Windows installer to estimate net required disk-space.
    /// </summary>
    /// <remarks>
    /// This implementation use WiX 3.8 (Windows Installer XML) toolset and lib, proper documentations are in <a href="http://wixtoolset.org/documentation/">WiX's site</a>;
    /// </remarks>
    public class MsiDriveSpaceChecker
    {
        #region Private Members
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Func<string, string, MessageResult> outOfDiskSpaceMessageCallBack;
        /// <summary>
        /// This is set per call from the package summary and read by the message handler, so
        /// concurrent calls on one instance share it.
        /// </summary>
        private string productName;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks><paramref name="outOfDiskSpaceMessageCallBack"/> must be a non-UI thread method that show messages in on the UI thread (e.g. usign a <see cref="System.ComponentModel.ISynchronizeInvoke.Invoke(Delegate, object[])"/>),
        ///     a corresponding dummy method can be used when no UI is used.</remarks>
        /// <param name="outOfDiskSpaceMessageCallBack">A CallBackMethod for showing out of disk space message corresponding to querried product.</param>
        public MsiDriveSpaceChecker(Func<string, string, MessageResult> outOfDiskSpaceMessageCallBack)
        {
            this.outOfDiskSpaceMessageCallBack = outOfDiskSpaceMessageCallBack;
        }
        #endregion

        #region Public method
        /// <summary>
        /// Windows Installer can query an installation database to determine an estimate of the net required disk space for the installation.
        /// </summary>
        /// <param name="msiPath">Full Path to MSI installer as a <see cref="string"/></param>
        /// <param name="installDirPath">a <see cref="string"/> that targets installation folder (INSTALLDIR) to a local path, e.g. "C:\Program Files (x86)", if network path (e.g. "\\server\brilalix") is given while InstallScope is per-user, it'll be stored in HKCU registry instead HKLM;</param>
        /// <param name="totalBytesCost"><see cref="long"/>Required disk space covering all MSI package features and files in bytes</param>
        /// <returns>true when estimation completed, false in case of user cancelation, null in case of errors; if <paramref name="installDirPath"/> not valid or space isn't localy available (when use network path, local volume can be different), <paramref name="totalBytesCost"> will back 0 </paramref></returns>
        public bool? CostingSpace(string msiPath, string installDirPath, out long totalBytesCost)
        {
            log.Info("Estimating the size of the free space");
            // These defaults are kept so the finally block can put back whatever was active before
            // this call.
            InstallUIOptions prevUiOptions = InstallUIOptions.Default;
            ExternalUIHandler prevExternalUIHandler = null;
            bool isUiChanged = false;

            try
            {
                // A missing package returns null, not false. The UI has not been touched yet, so
                // nothing is restored.
                if (!File.Exists(msiPath))
                {
                    log.Error(msiPath + " file doesn't exist.");
                    totalBytesCost = 0;
                    return default(bool?);
                }

                string installDrive = Path.GetPathRoot(installDirPath);

                // Installer dialogs are silenced. Only out-of-disk-space and user messages reach
                // the handler below.
                prevUiOptions = Installer.SetInternalUI(InstallUIOptions.Silent);
                prevExternalUIHandler = Installer.SetExternalUI(delegate (InstallMessage messageType, string message, MessageButtons buttons, MessageIcon icon, MessageDefaultButton defaultButton)
                {
                    // With no callback, Cancel is returned, and the costing ends as canceled
                    // (false). The handler reads the productName field, so a message raised before
                    // the package is opened carries the previous call's value or null.
                    return (outOfDiskSpaceMessageCallBack?.Invoke(message, productName)) ?? MessageResult.Cancel;
                }, InstallLogModes.OutOfDiskSpace | InstallLogModes.User);
                isUiChanged = true;

                #region WindowsInstaller Routine
                using (Session session = Installer.OpenPackage(msiPath, false))
                {
                    productName = session.Database.SummaryInfo.Subject;
                    log.Debug("Product: " + productName + "; Platform: " + session.Database.SummaryInfo.Template);

                    log.Debug("Performing the CostInitialize action");
                    // CostInitialize, FileCost and CostFinalize must run in this order. Target
                    // paths can only be changed after CostFinalize.
                    session.DoAction("CostInitialize");

                    log.Debug("Performing the FileCost action");
                    session.DoAction("FileCost");

                    log.Debug("Performing the CostFinalize action");
                    session.DoAction("CostFinalize");

                    log.Debug("Specifying a local drive to estimate free space");
                    // Only the drive root is used, e.g. "C:\Program Files (x86)" becomes "C:\" and
                    // "\\server\share\x" becomes "\\server\share".
                    session.SetTargetPath("INSTALLDIR", installDrive);

                    log.Debug("Performing the InstallValidate action");
                    // InstallValidate is what raises the out-of-disk-space message. After it, each
                    // feature's local-install cost is summed as a long in bytes; no features gives
                    // 0.
                    session.DoAction("InstallValidate");

                    // calculating total needed space (bytes use int64)
                    totalBytesCost = session.Features?.Select(f => f.GetCost(false, false, InstallState.Local)).Sum() ?? 0;
                    log.Debug("Free space estimation completed" + ((totalBytesCost > 0) ? String.Format(" (required disk space for installation: '{0}' bytes)", totalBytesCost) : ""));
                }
                // True even when the summed cost is 0.
                return true;
                #endregion
            }
            catch (InstallCanceledException e)
            {
                // This is reached when the message handler returned Cancel.
                log.Error("User canceled the installation", e);
                totalBytesCost = 0;
                return false;
            }
            catch (Exception e)
            {
                // Any other failure, including from opening the package, returns null with a cost
                // of 0.
                log.Warn("CostingSpace error", e);
                totalBytesCost = 0;
                return default(bool?);
            }
            finally
            {
                // Restoration happens only if both handlers were actually replaced, so a failure
                // before that leaves the installer's settings untouched.
                if (isUiChanged)
                {
                    Installer.SetInternalUI(prevUiOptions);
                    Installer.SetExternalUI(prevExternalUIHandler, InstallLogModes.None);
                }
            }
        }
        #endregion
    }
}
