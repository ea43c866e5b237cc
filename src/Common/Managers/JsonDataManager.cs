/*
 * Loads and saves one JSON file as a TData object using ServiceStack.Text. A missing or unreadable
 * file turns into Normalize(null), which subclasses override to supply defaults. The throwOnError
 * flag decides whether read and write failures are thrown as wrapped exceptions or only logged.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Common.Interfaces;
using log4net;
using ServiceStack;
using ServiceStack.Text;

namespace Common.Managers
{
    public class JsonDataManager<TData> : IJsonDataManager<TData> where TData : class, new()
    {
        protected readonly string filePath;
        protected readonly IFileSystemManager fileSystemManager;
        /// <summary>
        /// When false, LoadFromFile returns defaults and SaveToFile returns false instead of
        /// throwing.
        /// </summary>
        private readonly bool throwOnError;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public JsonDataManager(string filePath, IFileSystemManager fileSystemManager = null, bool throwOnError = true)
        {
            this.filePath = filePath;
            this.fileSystemManager = fileSystemManager ?? new FileSystemManager();
            this.throwOnError = throwOnError;
        }

        public TData LoadFromFile()
        {
            if (!fileSystemManager.FileExists(filePath))
            {
                log.Debug($"File not found, default data will be used. Path: '{filePath}'.");
                return Normalize(null);
            }

            try
            {
                log.Debug($"Reading data: '{filePath}'.");
                string fileContent;
                using (var fileStream = fileSystemManager.FileOpenRead(filePath))
                using (var streamReader = new StreamReader(fileStream))
                {
                    fileContent = streamReader.ReadToEnd();
                }

                TData data;
                // The scoped ThrowOnError makes ServiceStack.Text raise on malformed JSON, so the
                // error reaches the catch below; disposing the scope restores the previous
                // setting.
                using (var scope = JsConfig.BeginScope())
                {
                    scope.ThrowOnError = true;
                    data = fileContent.FromJson<TData>();
                }
                return Normalize(data);
            }
            catch (Exception e)
            {
                HandleException($"Unable to read data from: '{filePath}'.", m => new Exception(m, e));
                // Reached only when throwOnError is false, since HandleException throws otherwise.
                return Normalize(null);
            }
        }

        public bool SaveToFile(TData data)
        {
            try
            {
                log.Debug($"Writing file to: '{filePath}'.");
                var jsonString = data.ToJson();
                var fileInfo = new FileInfo(filePath);
                // The folder is created first so that saving to a new path works; the file is then
                // truncated and rewritten as UTF-8 without a byte order mark.
                fileSystemManager.CreateDirectory(fileInfo.Directory.FullName);
                using (var stream = fileSystemManager.FileOpenWrite(filePath))
                using (var streamWriter = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    streamWriter.Write(jsonString);
                    streamWriter.Flush();
                    return true;
                }
            }
            catch (Exception e)
            {
                HandleException($"Unable to write data to: '{filePath}'.", m => new Exception(m, e));
                return false;
            }
        }

        /// <summary>
        /// By default returns an empty TData from its parameterless constructor; non-null data is
        /// returned as is.
        /// </summary>
        protected virtual TData Normalize(TData data)
        {
            return data ?? new TData();
        }

        /// <summary>
        /// The original exception becomes the inner exception of the thrown one; without
        /// throwOnError the message is only logged at debug level.
        /// </summary>
        private void HandleException(string errorMessage, Func<string, Exception> exceptionFactory)
        {
            if (throwOnError)
            {
                log.Error(errorMessage);
                throw exceptionFactory(errorMessage);
            }
            log.Debug(errorMessage);
        }
    }
}
