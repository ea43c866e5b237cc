/*
 * Exposes the running downloader's state to another process through .NET Remoting. Deriving from
 * MarshalByRefObject means a caller holding a proxy runs each method here, inside this process,
 * rather than on a copy. Every method reads a live value at the moment the call arrives: the
 * current process id, the progress dispatcher's value, static fields on Program, or text from the
 * main form. A remote caller therefore always sees whatever state Program and its form hold at
 * that instant.
 */
using System;
using Common;
using Calrelio.ServiceModel.Types.Api371;
using Common.Objects;
using System.Diagnostics;

namespace Downloader.CommonProgressing.RemoteDownloaderInfo
{
    public class RemoteDownloaderInfo : MarshalByRefObject, IRemoteDownloaderInfo
    {
        public int GetProcessId()
        {
            // The caller can use this id to identify the downloader process it is talking to.
            return Process.GetCurrentProcess().Id;
        }

        public int GetProgressValue()
        {
            return ProgressDispatcher.Instance.ProgressValue;
        }

        public bool IsQuiteMode()
        {
            return Program.isQuietMode;
        }

        public ApplicationSettings371 GetApplicationData()
        {
            return Program.applicationData;
        }

        public CalreLioData GetCalrelioData()
        {
            return Program.calreLioData;
        }

        public ProgressStatus GetProgressStatus()
        {
            return Program.form.ProgressStatus;
        }

        public String GetStatusText()
        {
            return Program.form.GetStatusText();
        }

        public String GetDownloadSpeedText()
        {
            return Program.form.GetDownloadSpeedText();
        }

        public String GetTimeRemainingText()
        {
            return Program.form.GetTimeRemainingText();
        }
    }
}
