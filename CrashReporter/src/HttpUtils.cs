/*
 * Sends crash-report data over HTTP. One method posts a file as multipart form data and may delete
 * it afterwards; the other posts a JSON string and returns the response body. The static
 * constructor turns debug logging on, once per process, only if a debugLog.txt item exists in the
 * app's temporary folder. Only then is logFile set, and GetProductPreferences writes its failures
 * there. Both methods swallow exceptions, so callers see failure only as a null result or a file
 * left in place.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.Web.Http;

namespace CrashReporter
{
    internal class HttpUtils
    {
        #region class members
        internal static StorageFile logFile;
        #endregion

        /// <summary>
        /// Runs before the class is first used and blocks on each async call with Wait, so first
        /// use stalls until the folder lookup and file creation finish.
        /// </summary>
        static HttpUtils()
        {
            var temporaryLogFolder = ApplicationData.Current.TemporaryFolder;
            var debugLogTask = temporaryLogFolder.TryGetItemAsync("debugLog.txt").AsTask();
            debugLogTask.Wait();
            if (debugLogTask.Result != null)
            {
                // ReplaceExisting makes each process start HttpUtils.txt empty, dropping entries
                // from any earlier run.
                var task = temporaryLogFolder.CreateFileAsync("HttpUtils.txt", CreationCollisionOption.ReplaceExisting).AsTask();
                task.Wait();
                logFile = task.Result;
                FileIO.AppendTextAsync(logFile, $"Inside in HttpUtils \n").AsTask().Wait();
            }
        }

        #region public methods
        /// <summary>
        /// Uploads log file to server
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="uploadUrl">Upload URL</param>
        public static async Task UploadLogFile(string filePath, string uploadUrl, bool deleteSuccessfullySentFiles)
        {
            try
            {
                bool isProductActive = false;
                var file = FileUtils.GetFileFromPath(filePath);
                if (null != file)
                {
                    var stream = await file.OpenAsync(FileAccessMode.Read);

                    try
                    {
                        using var multipartContent = new HttpMultipartFormDataContent();
                        // The file goes in a form field called Name, with the file's own name as
                        // the part's file name.
                        multipartContent.Add(new HttpStreamContent(stream), "Name", file.Name);

                        using var httpClient = new HttpClient();
                        using var response = await httpClient.PostAsync(new Uri(uploadUrl), multipartContent);
                        string responseContent = await response.Content.ReadAsStringAsync();
                        // The product counts as active if the body contains "Active" anywhere,
                        // matched case-sensitively; an empty or whitespace body leaves it false.
                        if (!string.IsNullOrWhiteSpace(responseContent))
                        {
                            // Track if the response from server contains that product is active
                            if (responseContent.Contains("Active"))
                            {
                                isProductActive = true;
                            }
                        }
                    }            
                    finally {
                        // Dispose the stream after getting response from server
                        stream?.Dispose();
                    }                   

                    // Deletion bypasses the recycle bin and happens only when the server reported
                    // the product active and the caller asked for deletion.
                    if (isProductActive && deleteSuccessfullySentFiles)
                    {
                        await file.DeleteAsync(StorageDeleteOption.PermanentDelete);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static async Task<string> GetProductPreferences(string crcnUrl, string data)
        {
            try
            {
                using HttpClient httpClient = new HttpClient();
                using var httpRequestMessage = new HttpRequestMessage();
                httpRequestMessage.RequestUri = new Uri(crcnUrl);

                httpRequestMessage.Content = new HttpStringContent(data, Windows.Storage.Streams.UnicodeEncoding.Utf8, "application/json");
                httpRequestMessage.Method = HttpMethod.Post;

                // The status code is not checked, so whatever body the server returns, error or
                // not, goes back to the caller.
                using var response = await httpClient.SendRequestAsync(httpRequestMessage);

                string responseContent = await response.Content.ReadAsStringAsync();

                return responseContent;
            }
            catch (Exception exception)
            {
                // Logging happens only when the static constructor found debugLog.txt; otherwise
                // the error is dropped and null is returned.
                if (null != logFile)
                {
                    var lines = new List<string>();
                    lines.Add($"Getting exception for {crcnUrl}");
                    lines.Add($"Exception:- {exception.Message}");

                    FileIO.AppendLinesAsync(logFile, lines).AsTask().Wait();
                }
            }

            return null;
        }
        #endregion
    }
}
