// Stands in for Telerik Extensions for ASP.NET MVC, which no registry here serves.
using System.Collections;
using System.Linq;

namespace Telerik.Web.Mvc {
    /// <summary>
    /// The rows that an action hands to GridActionAttribute, and how many there are.
    /// </summary>
    public class GridModel {
        public GridModel(IEnumerable data) {
            Data = data;
            Total = data.Cast<object>().Count();
        }

        public IEnumerable Data { get; private set; }
        public int Total { get; private set; }
    }
}
