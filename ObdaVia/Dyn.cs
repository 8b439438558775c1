using System.Collections.Generic;
using System.Dynamic;

namespace ObdaVia
{
    /// <summary>
    /// Exposes the keys of a dictionary as dynamic members; a missing key reads as null.
    /// </summary>
    public class Dyn : DynamicObject
    {
        private readonly Dictionary<string, object> values;

        public Dyn(Dictionary<string, object> values)
        {
            this.values = values ?? new Dictionary<string, object>();
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return values.Keys;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            values.TryGetValue(binder.Name, out result);
            return true;
        }
    }
}
