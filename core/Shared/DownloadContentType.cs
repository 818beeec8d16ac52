using System.ComponentModel;

namespace MilaLia.Core.Shared
{
    /// <summary>
    /// File types a download can have. Each description is the MIME type written as the
    /// response's Content-Type.
    /// </summary>
    public enum DownloadContentType
    {
        [Description("application/vnd.ms-excel")]
        Excel,
        [Description("application/pdf")]
        Pdf,
        [Description("application/rtf")]
        Rtf,
        [Description("application/msword")]
        Word,
        [Description("text/csv")]
        Csv
    }
}
