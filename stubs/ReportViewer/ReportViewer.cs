// Stand-in for the report viewer web control: only the members this program calls.
// It is not a report renderer; see README (stand-ins).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    public enum Severity { Warning, Error }

    public sealed class Warning
    {
        public string Message { get; internal set; }
        public Severity Severity { get; internal set; }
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
            get
            {
                foreach (ReportParameterInfo p in this)
                    if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) return p;
                return null;
            }
        }
    }

    public abstract class Report
    {
        internal List<ReportParameterInfo> parameters = new List<ReportParameterInfo>();
        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(parameters);
        }
        public abstract void Refresh();
    }

    [Serializable]
    public sealed class LocalReport : Report
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        public string ReportPath { get; set; }
        public ReportDataSourceCollection DataSources { get { return dataSources; } }
        public override void Refresh() { }
        public int GetTotalPages() { return 1; }
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "text/html"; encoding = "utf-8"; fileNameExtension = "html";
            streams = new string[0]; warnings = new Warning[0];
            return new byte[0];
        }
    }

    public sealed class DrillthroughEventArgs : EventArgs
    {
        public DrillthroughEventArgs(string reportPath, Report report)
        {
            ReportPath = reportPath;
            Report = report;
        }
        public string ReportPath { get; private set; }
        public Report Report { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public class ReportViewer : WebControl
    {
        private readonly LocalReport localReport = new LocalReport();
        public LocalReport LocalReport { get { return localReport; } }
        public int CurrentPage { get; set; }
        public event DrillthroughEventHandler Drillthrough;
        public void PerformBack() { }
        protected virtual void OnDrillthrough(DrillthroughEventArgs e)
        {
            if (Drillthrough != null) Drillthrough(this, e);
        }
    }
}
