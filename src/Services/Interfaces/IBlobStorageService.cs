/*
 * Names three blob containers, each also exposed as a Uri, and declares blob upload, download and
 * delete along with unique blob-name generation.
 */
using System;

namespace Zenlavo.Services.Interfaces
{
    public interface IBlobStorageService
    {
        string UploadEfileContainer { get; }

        string DownloadEfileContainer { get; }

        string PayrollReportContainer { get; }

        Uri UploadEfileContainerUri { get; }

        Uri DownloadEfileContainerUri { get; }

        Uri PayrollReportContainerUri { get; }

        void DeleteBlob(Uri blobUri);
        void DownloadBlob(Uri blobUri, string downloadFilePath);
        string GenerateUniqueBlobName();
        /// <summary>
        /// blobName defaults to null when the caller omits it.
        /// </summary>
        void UploadBlob(string container, string uploadFilePath, string blobName = null);
    }
}
