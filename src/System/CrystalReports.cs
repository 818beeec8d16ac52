/*
 * Converts values and download formats into the forms the Crystal Reports engine expects. The
 * UserControlBase extension exports a ReportDocument in the format chosen by ToCrystalFormat and
 * passes the bytes and file name to InnerStartDownload. The SetFormula overloads set a formula
 * field's text: booleans as true or false, integers as digits, decimals with a dot separator, and
 * any other value as a quoted literal built by ToCrystal. Each overload exists for both
 * ReportClass and ReportDocument.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MilaLia.Core.Extensions;
using MilaLia.Core.Shared;
using MilaLia.Core.Web;
using MilaLia.Core.Web.Extensions;

namespace System
{
    public static class UserControlCrystalReportsExtensions
    {
        public static void SendFile(this UserControlBase ctr, ReportDocument doc, string fileName, DownloadContentType contentType)
        {
            // The stream is disposed once its bytes are copied; an unmapped content type throws
            // here, before any download begins.
            using (var rpt = doc.ExportToStream(contentType.ToCrystalFormat()))
            {
                ctr.InnerStartDownload(rpt.ToByteArray(), fileName, contentType);
            }
        }
    }
}

namespace MilaLia.Core.Web.Extensions
{
    public static class CrystalReports
    {
        /// <summary>
        /// Example: "it's" becomes 'it' + chr(39) + 's'. Null or empty input gives the empty
        /// literal ''.
        /// </summary>
        public static string ToCrystal(this string text)
        {
            if (string.IsNullOrEmpty(text)) return "''";
            // The single quote must be replaced first; otherwise the quotes inserted by the later
            // replacements would themselves be split again.
            string val = text
                .Replace("'", "' + chr(39) + '")
                .Replace("\"", "' + chr(34) + '")
                .Replace("\r", "' + chr(13) + '")
                .Replace("\n", "' + chr(10) + '");
            return "'" + val + "'";
        }

        public static ExportFormatType ToCrystalFormat(this DownloadContentType format)
        {
            switch (format)
            {
                case DownloadContentType.Excel: return ExportFormatType.Excel;
                case DownloadContentType.Pdf: return ExportFormatType.PortableDocFormat;
                case DownloadContentType.Rtf: return ExportFormatType.EditableRTF;
                case DownloadContentType.Word: return ExportFormatType.WordForWindows;
                // Content types without a report export, for example any not listed above, throw
                // with their description in the message.
                default: throw new Exception("Invalid format for Crystal Reports: " + format.GetDescription());
            }
        }

        public static void SetFormula(this ReportClass rpt, string formulaField, bool value)
        {
            rpt.DataDefinition.FormulaFields[formulaField].Text = value ? "true" : "false";
        }

        public static void SetFormula(this ReportDocument rpt, string formulaField, bool value)
        {
            rpt.DataDefinition.FormulaFields[formulaField].Text = value ? "true" : "false";
        }
        
        public static void SetFormula(this ReportClass rpt, string formulaField, int value)
        {
            rpt.DataDefinition.FormulaFields[formulaField].Text = value.ToString();
        }

        public static void SetFormula(this ReportDocument rpt, string formulaField, int value)
        {
            rpt.DataDefinition.FormulaFields[formulaField].Text = value.ToString();
        }

        public static void SetFormula(this ReportClass rpt, string formulaField, decimal value)
        {
            // ToString follows the current culture, so 3,5 is rewritten to 3.5 for the formula.
            string val = value.ToString().Replace(',', '.');
            rpt.DataDefinition.FormulaFields[formulaField].Text = val;
        }

        public static void SetFormula(this ReportDocument rpt, string formulaField, decimal value)
        {
            string val = value.ToString().Replace(',', '.');
            rpt.DataDefinition.FormulaFields[formulaField].Text = val;
        }

        public static void SetFormula<T>(this ReportClass rpt, string formulaField, T value)
        {
            // A null value becomes an empty string, which ToCrystal turns into ''.
            string val = value == null ? "" : value.ToString();
            rpt.DataDefinition.FormulaFields[formulaField].Text = val.ToCrystal();
        }

        public static void SetFormula<T>(this ReportDocument rpt, string formulaField, T value)
        {
            // Only this overload returns silently when the report is null.
            if (rpt == null)
                return;

            string val = value == null ? "" : value.ToString();
            rpt.DataDefinition.FormulaFields[formulaField].Text = val.ToCrystal();
        }
    }
}
