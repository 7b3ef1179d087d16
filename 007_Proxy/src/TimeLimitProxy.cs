/*
 * Checks and sets a begin time and checks expiry, each keyed by an int id, through TimeLimitBC;
 * the proxy holds no state of its own.
 */
using Bussiness;
using Entity;

namespace Proxy
{
    public class TimeLimitProxy : AgileBasic.ProxyBase<TimeLimitBC>
    {
        public TimeLimitProxy()
            : base(new TimeLimitBC())
        {
        }

		public bool IsSetBeginTime(int intDId)
		{
			return this.Bussiness.IsSetBeginTime(intDId);
		}

		public void SetBeginTime(int intDId)
		{
			this.Bussiness.SetBeginTime(intDId);
		}

		public bool IsExpired(int intDId)
		{
			return this.Bussiness.IsExpired(intDId);
		}
    }

}
