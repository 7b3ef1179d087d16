// Stand-in for the report viewer web control (local processing): only the members this program calls.
// It is not a report renderer. It shows the rows of the report's data source (the ReportDataSource whose
// name is the DataSetName of the .rdlc's table) as an HTML table with the .rdlc's columns, ten rows a page;
// a drill-through action of a column becomes a link that posts back and raises Drillthrough with a
// LocalReport of the target .rdlc carrying the action's parameter values; PerformBack returns to the
// parent report; Render gives the same table as HTML for every export format. What it shows is kept in
// view state. A `\` in a report path is read as `/` (Server.MapPath keeps them under Mono).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// This class is empty in this stub. The library's Warning carries a message, a code and a
    /// severity.
    /// </summary>
    public sealed class Warning
    {
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public sealed class ReportParameterInfo
    {
        public string Name { get; internal set; }
        public IList<string> Values { get; internal set; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
        public ReportParameterInfo this[string name]
        {
            get { return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public abstract class Report
    {
        internal List<ReportParameterInfo> parameters = new List<ReportParameterInfo>();
        /// <summary>
        /// In this stub, only parameters set by a drill-through are listed. The library's
        /// LocalReport lists the parameters defined in the report.
        /// </summary>
        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(parameters);
        }
        public abstract void Refresh();
    }

    /// <summary>One column of the .rdlc table: header text, field expression, drill-through target and parameters.</summary>
    internal sealed class Column
    {
        public string Header, Value, DrillReport;
        public List<KeyValuePair<string, string>> DrillParameters = new List<KeyValuePair<string, string>>();
    }

    public sealed class LocalReport : Report
    {
        internal const int PageSize = 10;
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private string reportPath, dataSetName;
        private List<Column> columns;
        internal int page = 1;

        public string ReportPath
        {
            get { return reportPath; }
            set { reportPath = value; columns = null; }
        }
        public ReportDataSourceCollection DataSources { get { return dataSources; } }
        /// <summary>
        /// In this stub, Refresh only goes back to page 1. The library's Refresh processes the
        /// report again with the current data sources.
        /// </summary>
        public override void Refresh() { page = 1; }

        internal string FilePath { get { return reportPath == null ? null : reportPath.Replace('\\', '/'); } }

        internal List<Column> Columns
        {
            get
            {
                if (columns == null && reportPath != null)
                {
                    XElement table = XDocument.Load(FilePath).Descendants().First(x => x.Name.LocalName == "Table");
                    dataSetName = Child(table, "DataSetName").Value;
                    List<XElement> heads = Cells(Child(table, "Header")), details = Cells(Child(table, "Details"));
                    columns = new List<Column>();
                    for (int i = 0; i < details.Count; i++)
                    {
                        Column c = new Column { Header = TextOf(heads[i]), Value = TextOf(details[i]) };
                        XElement drill = details[i].Descendants().FirstOrDefault(x => x.Name.LocalName == "Drillthrough");
                        if (drill != null)
                        {
                            c.DrillReport = Child(drill, "ReportName").Value;
                            foreach (XElement p in drill.Descendants().Where(x => x.Name.LocalName == "Parameter"))
                                c.DrillParameters.Add(new KeyValuePair<string, string>(p.Attribute("Name").Value, Child(p, "Value").Value));
                        }
                        columns.Add(c);
                    }
                }
                return columns;
            }
        }

        private static XElement Child(XElement e, string name)
        {
            return e.Elements().First(x => x.Name.LocalName == name);
        }
        private static List<XElement> Cells(XElement rows)
        {
            return rows.Descendants().Where(x => x.Name.LocalName == "TableCell").ToList();
        }
        private static string TextOf(XElement cell)
        {
            return cell.Descendants().First(x => x.Name.LocalName == "Value").Value;
        }

        /// <summary>The rows of the data source that the .rdlc table names (none while no report is set).</summary>
        internal DataTable Data
        {
            get
            {
                if (Columns == null) return null;
                ReportDataSource ds = dataSources.FirstOrDefault(d => d.Name == dataSetName);
                return ds == null ? null : ds.Value as DataTable ?? new DataTable();
            }
        }

        public int GetTotalPages()
        {
            DataTable data = Data;
            return data == null ? 1 : Math.Max(1, (data.Rows.Count + PageSize - 1) / PageSize);
        }

        /// <summary>A cell's text: a =Fields!Name.Value expression reads the row, anything else is shown as written.</summary>
        internal static string Evaluate(string expression, DataRow row)
        {
            if (expression.StartsWith("=Fields!") && expression.EndsWith(".Value"))
            {
                string field = expression.Substring(8, expression.Length - 14);
                return row.Table.Columns.Contains(field) ? Format(row[field]) : "";
            }
            return expression;
        }

        internal static string Format(object value)
        {
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The report as an HTML table, rows first to last (first and last are row indexes).</summary>
        internal void WriteTable(HtmlTextWriter w, int first, int last, Func<int, int, string> drillLink)
        {
            DataTable data = Data;
            if (data == null)
            {
                if (Columns != null) w.Write(HttpUtility.HtmlEncode("未提供报表数据源 " + dataSetName));
                return;
            }
            w.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr>");
            foreach (Column c in Columns) w.Write("<th>" + HttpUtility.HtmlEncode(c.Header) + "</th>");
            w.Write("</tr>");
            for (int r = first; r <= last && r < data.Rows.Count; r++)
            {
                w.Write("<tr>");
                for (int i = 0; i < Columns.Count; i++)
                {
                    string text = HttpUtility.HtmlEncode(Evaluate(Columns[i].Value, data.Rows[r]));
                    if (Columns[i].DrillReport != null && drillLink != null)
                        text = "<a href=\"" + HttpUtility.HtmlAttributeEncode(drillLink(r, i)) + "\">" + text + "</a>";
                    w.Write("<td>" + text + "</td>");
                }
                w.Write("</tr>");
            }
            w.Write("</table>");
        }

        /// <summary>
        /// deviceInfo is ignored in this stub. In the library it carries the rendering settings for
        /// the chosen format.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            switch (format)
            {
                case "PDF": mimeType = "application/pdf"; fileNameExtension = "pdf"; break;
                case "Excel": mimeType = "application/vnd.ms-excel"; fileNameExtension = "xls"; break;
                case "Word": mimeType = "application/msword"; fileNameExtension = "doc"; break;
                default: mimeType = "text/html"; fileNameExtension = "html"; break;
            }
            encoding = "utf-8";
            streams = new string[0];
            warnings = new Warning[0];
            StringWriter text = new StringWriter();
            HtmlTextWriter w = new HtmlTextWriter(text);
            w.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body>");
            WriteTable(w, 0, int.MaxValue - 1, null);
            w.Write("</body></html>");
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        /// <summary>View state form: path, page, and per data source its name, column names and cell texts.</summary>
        internal object Save()
        {
            List<object> state = new List<object> { reportPath, page };
            foreach (ReportDataSource ds in dataSources)
            {
                DataTable t = ds.Value as DataTable ?? new DataTable();
                state.Add(ds.Name);
                state.Add(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                state.Add(t.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Select(Format)).ToArray());
            }
            return state.ToArray();
        }

        internal static LocalReport Load(object saved)
        {
            object[] state = (object[])saved;
            LocalReport report = new LocalReport { ReportPath = (string)state[0], page = (int)state[1] };
            for (int i = 2; i < state.Length; i += 3)
            {
                string[] names = (string[])state[i + 1], cells = (string[])state[i + 2];
                DataTable t = new DataTable();
                foreach (string n in names) t.Columns.Add(n);
                for (int k = 0; k < cells.Length; k += names.Length) t.Rows.Add(cells.Skip(k).Take(names.Length).ToArray());
                report.dataSources.Add(new ReportDataSource((string)state[i], t));
            }
            return report;
        }
    }

    public sealed class DrillthroughEventArgs : EventArgs
    {
        public DrillthroughEventArgs(Report report)
        {
            Report = report;
        }
        public Report Report { get; private set; }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public class ReportViewer : WebControl, IPostBackEventHandler
    {
        private LocalReport localReport = new LocalReport();
        private readonly List<LocalReport> parents = new List<LocalReport>();

        /// <summary>The report shown: after a drill-through, the drilled report.</summary>
        public LocalReport LocalReport { get { return localReport; } }

        public int CurrentPage
        {
            get { return localReport.page; }
            set { localReport.page = Math.Max(1, Math.Min(value, localReport.GetTotalPages())); }
        }

        public event DrillthroughEventHandler Drillthrough;

        public void PerformBack()
        {
            if (parents.Count == 0) throw new InvalidOperationException("No parent report.");
            localReport = parents[parents.Count - 1];
            parents.RemoveAt(parents.Count - 1);
        }

        void IPostBackEventHandler.RaisePostBackEvent(string argument)
        {
            string[] a = argument.Split(':');
            switch (a[0])
            {
                case "first": CurrentPage = 1; break;
                case "previous": CurrentPage--; break;
                case "next": CurrentPage++; break;
                case "last": CurrentPage = localReport.GetTotalPages(); break;
                case "drill":
                    DataRow row = localReport.Data.Rows[int.Parse(a[1])];
                    Column column = localReport.Columns[int.Parse(a[2])];
                    LocalReport target = new LocalReport { ReportPath = Path.Combine(Path.GetDirectoryName(localReport.FilePath), column.DrillReport + ".rdlc") };
                    foreach (KeyValuePair<string, string> p in column.DrillParameters)
                        target.parameters.Add(new ReportParameterInfo { Name = p.Key, Values = new List<string> { LocalReport.Evaluate(p.Value, row) } });
                    if (Drillthrough != null) Drillthrough(this, new DrillthroughEventArgs(target));
                    parents.Add(localReport);
                    localReport = target;
                    break;
            }
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter w)
        {
            if (localReport.ReportPath == null) return;
            int pages = localReport.GetTotalPages(), page = Math.Min(localReport.page, pages);
            w.Write("<div>");
            foreach (string[] nav in new[] { new[] { "first", "首页" }, new[] { "previous", "上一页" } })
                w.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, nav[0]) + "\">" + nav[1] + "</a> ");
            w.Write("第 " + page + " / " + pages + " 页 ");
            foreach (string[] nav in new[] { new[] { "next", "下一页" }, new[] { "last", "末页" } })
                w.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, nav[0]) + "\">" + nav[1] + "</a> ");
            w.Write("</div>");
            localReport.WriteTable(w, (page - 1) * LocalReport.PageSize, page * LocalReport.PageSize - 1,
                (r, c) => Page.ClientScript.GetPostBackClientHyperlink(this, "drill:" + r + ":" + c));
        }

        protected override object SaveViewState()
        {
            List<object> reports = parents.Select(r => r.Save()).ToList();
            reports.Add(localReport.Save());
            return new Pair(base.SaveViewState(), reports.ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            List<LocalReport> reports = ((object[])state.Second).Select(LocalReport.Load).ToList();
            localReport = reports[reports.Count - 1];
            parents.AddRange(reports.Take(reports.Count - 1));
        }
    }
}
