// Stand-in for Crystal Reports (a report renderer): a report holds formula fields, and its export
// is a text made from them and the format; nothing is rendered.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, WordForWindows, Excel, PortableDocFormat, EditableRTF, CharacterSeparatedValues }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        public ReportDocument()
        {
            DataDefinition = new DataDefinition();
        }

        public DataDefinition DataDefinition { get; private set; }

        /// <summary>
        /// The format's name, then one "name=text" line per formula field.
        /// </summary>
        public Stream ExportToStream(ExportFormatType formatType)
        {
            var lines = new[] { formatType.ToString() }
                .Concat(DataDefinition.FormulaFields.Fields.Select(f => f.Key + "=" + f.Value.Text));
            return new MemoryStream(Encoding.UTF8.GetBytes(string.Join("\n", lines)));
        }
    }

    public class ReportClass : ReportDocument { }

    public class DataDefinition
    {
        public DataDefinition()
        {
            FormulaFields = new FormulaFieldDefinitions();
        }

        public FormulaFieldDefinitions FormulaFields { get; private set; }
    }

    public class FormulaFieldDefinitions
    {
        internal readonly SortedDictionary<string, FormulaFieldDefinition> Fields = new SortedDictionary<string, FormulaFieldDefinition>();

        public FormulaFieldDefinition this[string name]
        {
            get
            {
                if (!Fields.ContainsKey(name))
                    Fields[name] = new FormulaFieldDefinition();
                return Fields[name];
            }
        }
    }

    public class FormulaFieldDefinition
    {
        public string Text { get; set; }
    }
}
