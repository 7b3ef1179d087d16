namespace Entity
{
    /// <summary>
    /// 客户分析报表数据
    /// </summary>
    public class ReportSource_Customer : System.Data.DataSet
    {
    }
}
