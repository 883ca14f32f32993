// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine). There are no
// .rpt layouts here: a report binds the DataSet and parameter values it is given, and every output
// (export, print, viewer) shows them as a plain table (see TableRenderer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using PaperSource = System.Drawing.Printing.PaperSource;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public enum EngineExceptionErrorID
    {
        LoadingReportFailed = 0, DataSourceError, OutOfLicense, InternalError, PageFormattingFailed, QueryEngineError,
        LogOnFailed, PrintingFailed, ExportingFailed, SavingReportFailed, InvalidParameterField, IndexOutOfBound,
        InvalidArgument, InvalidParameterValue, MissingParameterFieldCurrentValue, OpenSubreportFailed,
        InvalidExportOptions, InvalidPrintOptions
    }

    public class EngineException : Exception
    {
        public EngineException(string message, EngineExceptionErrorID id) : base(message) { ErrorID = id; }
        public EngineExceptionErrorID ErrorID { get; private set; }
    }

    public class InvalidArgumentException : EngineException
    {
        public InvalidArgumentException(string message, EngineExceptionErrorID id) : base(message, id) { }
    }

    public class LoadSaveReportException : EngineException
    {
        public LoadSaveReportException(string message) : base(message, EngineExceptionErrorID.LoadingReportFailed) { }
    }

    public class ReportDocument : Component
    {
        private DataSet _dataSet;
        private readonly Dictionary<string, ReportDocument> _subreports = new Dictionary<string, ReportDocument>(StringComparer.OrdinalIgnoreCase);
        private ReportDefinition _definition;
        private DataDefinition _dataDefinition;
        private Database _database;

        public ReportDocument()
        {
            PrintOptions = new PrintOptions();
            ExportOptions = new ExportOptions();
            SummaryInfo = new SummaryInfo();
        }

        /// <summary>Layout file given to Load; empty for a typed report.</summary>
        public string FileName { get; private set; }
        public PrintOptions PrintOptions { get; private set; }
        public ExportOptions ExportOptions { get; private set; }
        public SummaryInfo SummaryInfo { get; private set; }
        public ReportDefinition ReportDefinition { get { return _definition ?? (_definition = new ReportDefinition(this)); } }
        public DataDefinition DataDefinition { get { return _dataDefinition ?? (_dataDefinition = new DataDefinition()); } }
        public Database Database { get { return _database ?? (_database = new Database(this)); } }
        /// <summary>The DataSet bound by SetDataSource.</summary>
        public DataSet DataSource { get { return _dataSet; } }

        /// <summary>
        /// Only checks that the file exists and records its name; the file is never read, so any
        /// existing file loads here. The Crystal Reports runtime opens and parses the .rpt and
        /// throws when it is not a valid report.
        /// </summary>
        public virtual void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Load report failed: " + filename);
            FileName = filename;
        }

        public void SetDataSource(DataSet dataSet)
        {
            _dataSet = dataSet;
            _database = null;
        }

        /// <summary>
        /// A name the report never declared makes a new parameter field here, with the name matched
        /// ignoring case. The runtime throws for a parameter name the layout lacks, so a misspelt
        /// name goes unnoticed in this stub.
        /// </summary>
        public void SetParameterValue(string name, object val)
        {
            DataDefinition.ParameterFields[name].CurrentValue = val;
        }

        public void SetParameterValue(int index, object val)
        {
            DataDefinition.ParameterFields[index].CurrentValue = val;
        }

        public void SetParameterValue(string name, object val, string subreport)
        {
            OpenSubreport(subreport).SetParameterValue(name, val);
        }

        /// <summary>
        /// An unknown name makes a new subreport bound to the parent's DataSet as it stands at that
        /// moment; a later SetDataSource on the parent does not reach it. The runtime throws when
        /// the layout has no subreport of that name.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            ReportDocument sub;
            if (!_subreports.TryGetValue(subreportName, out sub))
            {
                sub = new ReportDocument();
                sub.SetDataSource(_dataSet);
                _subreports[subreportName] = sub;
            }
            return sub;
        }

        public void Export()
        {
            DiskFileDestinationOptions dest = ExportOptions.DestinationOptions as DiskFileDestinationOptions;
            if (ExportOptions.ExportDestinationType != ExportDestinationType.DiskFile || dest == null || string.IsNullOrEmpty(dest.DiskFileName))
                throw new InvalidArgumentException("Invalid export options.", EngineExceptionErrorID.InvalidExportOptions);
            using (FileStream fs = new FileStream(dest.DiskFileName, FileMode.Create, FileAccess.Write))
                TableRenderer.Write(this, ExportOptions.ExportFormatType, fs);
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            MemoryStream ms = new MemoryStream();
            TableRenderer.Write(this, formatType, ms);
            ms.Position = 0;
            return ms;
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            TableRenderer.Print(this, nCopies, collated, startPageN, endPageN);
        }

        public void Close()
        {
            _dataSet = null;
            _subreports.Clear();
        }

        /// <summary>Title of the generic layout: the class name, or the loaded file's name.</summary>
        internal string Title
        {
            get { return string.IsNullOrEmpty(FileName) ? GetType().Name : Path.GetFileNameWithoutExtension(FileName); }
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual string FullResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; } = "";
        public PaperSize PaperSize { get; set; }
        public bool NoPrinter { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
        public PaperSource CustomPaperSource { get; set; }
        public PrinterDuplex PrinterDuplex { get; set; }
        public PageMargins PageMargins { get; private set; }

        public void ApplyPageMargins(PageMargins margins)
        {
            PageMargins = margins;
        }
    }

    public class SummaryInfo
    {
        public string ReportAuthor { get; set; } = "";
        public string ReportComments { get; set; } = "";
        public string ReportTitle { get; set; } = "";
    }

    #region definitions

    public class ReportDefinition
    {
        internal ReportDefinition(ReportDocument owner)
        {
            Sections = new Sections();
            ReportObjects = new ReportObjects();
        }

        public Sections Sections { get; private set; }
        public ReportObjects ReportObjects { get; private set; }
    }

    /// <summary>
    /// The generic layout has no fixed sections; a section is made when a typed layout class first
    /// asks for it by index or name.
    /// </summary>
    public class Sections : IEnumerable
    {
        private readonly List<Section> _list = new List<Section>();

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// An index past the end adds numbered sections up to it. The runtime throws for a section
        /// the layout does not have.
        /// </summary>
        public Section this[int index]
        {
            get
            {
                if (index < 0)
                    throw new InvalidArgumentException("Invalid section index.", EngineExceptionErrorID.IndexOutOfBound);
                while (_list.Count <= index)
                    _list.Add(new Section("Section" + (_list.Count + 1)));
                return _list[index];
            }
        }

        public Section this[string name]
        {
            get
            {
                Section s = _list.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (s == null)
                {
                    s = new Section(name);
                    _list.Add(s);
                }
                return s;
            }
        }

        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class Section
    {
        internal Section(string name)
        {
            Name = name;
            ReportObjects = new ReportObjects();
            SectionFormat = new SectionFormat();
        }

        public string Name { get; private set; }
        public ReportObjects ReportObjects { get; private set; }
        public SectionFormat SectionFormat { get; private set; }
    }

    public class SectionFormat
    {
        public Color BackgroundColor { get; set; } = Color.White;
    }

    /// <summary>
    /// Nothing adds to this collection, so it stays empty and every lookup by name throws. The
    /// runtime's collection holds the text, field and subreport objects of the loaded layout.
    /// </summary>
    public class ReportObjects : IEnumerable
    {
        private readonly List<ReportObject> _list = new List<ReportObject>();

        public int Count { get { return _list.Count; } }
        public ReportObject this[int index] { get { return _list[index]; } }

        public ReportObject this[string name]
        {
            get
            {
                ReportObject o = _list.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (o == null)
                    throw new InvalidArgumentException("Report object not found: " + name, EngineExceptionErrorID.InvalidArgument);
                return o;
            }
        }

        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class ReportObject
    {
        public string Name { get; protected set; }
        public virtual ReportObjectKind Kind { get { return ReportObjectKind.None; } }
    }

    public class SubreportObject : ReportObject
    {
        private readonly ReportDocument _owner;

        internal SubreportObject(ReportDocument owner, string name)
        {
            _owner = owner;
            Name = name;
            SubreportName = name;
        }

        public override ReportObjectKind Kind { get { return ReportObjectKind.SubreportObject; } }
        public string SubreportName { get; private set; }
        public ReportDocument OpenSubreport(string subreportName) { return _owner.OpenSubreport(subreportName); }
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
        public SortFields SortFields { get; } = new SortFields();
    }

    public class ParameterFieldDefinition : IParameterField
    {
        internal ParameterFieldDefinition(string name) { Name = name; }
        public string Name { get; private set; }
        public object CurrentValue { get; set; }
    }

    /// <summary>
    /// Parameters named by the report code. Without a layout nothing declares them, so a field is
    /// made when first set or read; an index past the end makes "Parameter&lt;n&gt;".
    /// </summary>
    public class ParameterFieldDefinitions : IEnumerable
    {
        private readonly List<ParameterFieldDefinition> _list = new List<ParameterFieldDefinition>();

        public int Count { get { return _list.Count; } }

        public ParameterFieldDefinition this[int index]
        {
            get
            {
                if (index < 0)
                    throw new InvalidArgumentException("Invalid parameter index.", EngineExceptionErrorID.InvalidParameterField);
                while (_list.Count <= index)
                    _list.Add(new ParameterFieldDefinition("Parameter" + (_list.Count + 1)));
                return _list[index];
            }
        }

        public ParameterFieldDefinition this[string name]
        {
            get
            {
                ParameterFieldDefinition p = _list.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (p == null)
                {
                    p = new ParameterFieldDefinition(name);
                    _list.Add(p);
                }
                return p;
            }
        }

        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class SortFields
    {
        private readonly List<SortField> _list = new List<SortField>();

        public int Count { get { return _list.Count; } }

        public SortField this[int index]
        {
            get
            {
                while (_list.Count <= index)
                    _list.Add(new SortField());
                return _list[index];
            }
        }
    }

    public class SortField
    {
        /// <summary>Rows of the field's table are ordered by this column when rendered.</summary>
        public FieldDefinition Field { get; set; }
    }

    public class FieldDefinition
    {
        internal FieldDefinition(int tableIndex, string name) { TableIndex = tableIndex; Name = name; }
        public string Name { get; private set; }
        /// <summary>Position of the field's table in the bound DataSet.</summary>
        internal int TableIndex { get; private set; }
    }

    public class DatabaseFieldDefinition : FieldDefinition
    {
        internal DatabaseFieldDefinition(int tableIndex, string name) : base(tableIndex, name) { }
    }

    public class DatabaseFieldDefinitions
    {
        private readonly DataTable _table;
        private readonly int _index;
        internal DatabaseFieldDefinitions(DataTable table, int index) { _table = table; _index = index; }

        /// <summary>
        /// Before data is bound the layout's table has no columns to check, so any name is taken.
        /// </summary>
        public DatabaseFieldDefinition this[string name]
        {
            get
            {
                if (_table != null && !_table.Columns.Contains(name))
                    throw new InvalidArgumentException("Field not found: " + name, EngineExceptionErrorID.InvalidArgument);
                return new DatabaseFieldDefinition(_index, name);
            }
        }
    }

    #endregion

    #region database

    /// <summary>The tables of the bound DataSet.</summary>
    public class Database
    {
        internal Database(ReportDocument owner)
        {
            Tables = new Tables();
            if (owner.DataSource != null)
                foreach (DataTable t in owner.DataSource.Tables)
                    Tables.Add(new Table(t, Tables.Count));
        }

        public Tables Tables { get; private set; }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> _list = new List<Table>();
        internal void Add(Table t) { _list.Add(t); }
        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Without bound data a report's tables are not known yet; asking for one makes an empty
        /// table at that position, which the data bound later fills.
        /// </summary>
        public Table this[int index]
        {
            get
            {
                if (index < 0)
                    throw new InvalidArgumentException("Invalid table index.", EngineExceptionErrorID.IndexOutOfBound);
                while (_list.Count <= index)
                    _list.Add(new Table(null, _list.Count));
                return _list[index];
            }
        }

        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class Table
    {
        private readonly DataTable _table;

        internal Table(DataTable table, int index)
        {
            _table = table;
            Name = table != null ? table.TableName : "Table" + (index + 1);
            Location = Name;
            LogOnInfo = new TableLogOnInfo();
            Fields = new DatabaseFieldDefinitions(table, index);
        }

        public string Name { get; private set; }
        public string Location { get; set; }
        public TableLogOnInfo LogOnInfo { get; private set; }
        public DatabaseFieldDefinitions Fields { get; private set; }

        public void ApplyLogOnInfo(TableLogOnInfo info) { LogOnInfo = info; }

        /// <summary>The data is already bound, so the table is reachable when it is bound.</summary>
        public bool TestConnectivity() { return _table != null; }
    }

    #endregion
}
