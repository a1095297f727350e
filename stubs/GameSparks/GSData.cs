// Stand-in for GameSparks' data object (GameSparks.Core.GSData): the values a script answer carries.
using System.Collections.Generic;

namespace GameSparks.Core
{
    public class GSData
    {
        public GSData(IDictionary<string, object> data) { BaseData = data; }

        public IDictionary<string, object> BaseData { get; }
    }
}
