namespace Entity
{
    /// <summary>
    /// 销售报表数据
    /// </summary>
    public class ReportSource_Sales : System.Data.DataSet
    {
    }
}
