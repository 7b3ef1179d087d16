/*
 * Fetches one PowerList entity by name from PowerListBC without any conversion.
 */
using Bussiness;
using Entity;

namespace Proxy
{
    public class PowerListProxy : AgileBasic.ProxyBase<PowerListBC>
    {
        public PowerListProxy()
            : base(new PowerListBC())
        { 
        }
        public PowerList GetPowerListByName(string name)
        {
            return Bussiness.GetPowerListByName(name);
        }
    }

}
