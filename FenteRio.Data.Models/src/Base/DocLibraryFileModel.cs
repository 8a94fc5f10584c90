/*
 * Describes one document library entry. Two read-only members are recomputed from StorageLocation
 * on every read, so setting StorageLocation alone decides the link flag and the reported
 * extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteRio.Data.Models.Base
{
    namespace DocLibraryFileModel
    {
        public class DocLibraryFile
        {
            public string Id { get; set; }
            public string Path { get; set; }
            public string Name { get; set; }
            public string FileUrl { get; set; }
            public System.Guid? LinkId { get; set; }
            //StorageLocation can be null - if it's a web link
            public string StorageLocation { get; set; }
            /// <summary>
            /// For example, StorageLocation "files/report.pdf" gives IsExternalLink false and
            /// FileExtension ".pdf". A location without an extension gives an empty FileExtension,
            /// and null gives true and null.
            /// </summary>
            public bool IsExternalLink { get => this.StorageLocation == null; }
            //FileExtension is formatted as it is from the server, in the form of .extension
            public string FileExtension { get => this.StorageLocation != null ? System.IO.Path.GetExtension(this.StorageLocation) : null; }
            public long? FileSize { get; set; }
            public string LastModifiedBy { get; set; }
            public DateTime? LastModifiedDate { get; set; }
            public int? Order { get; set; }
            public int? LockSequenceNumber { get; set; }
            public System.Collections.Generic.IDictionary<string, string> Metadata { get; set; }
            public String OriginalFilename { get; set; }
        }
    }
}
