/*
 * Closing-period checks over TimeLimit, keyed by an int id: whether closing has begun, starting
 * it, and whether the record has expired. Each is passed through DataAccess.
 */
using AgileBasic;
namespace Bussiness
{
    public class TimeLimitBC : BussinessBase<DataAccess.TimeLimit>
    {
        
        public TimeLimitBC():base(new DataAccess.TimeLimit())
        {
        }
        //判断此条记录是否封账
        public bool IsSetBeginTime(int intDId)
        {
                       return DataAccess.IsSetBeginTime(intDId);
        }
        //判断开始封账
        public void SetBeginTime(int intDId)
        {
            DataAccess.SetBeginTime(intDId);
        }
        //判断本条记录是否过期
        public bool IsExpired(int intDId)
        {
            return DataAccess.IsExpired(intDId);
        }    
    }
}
