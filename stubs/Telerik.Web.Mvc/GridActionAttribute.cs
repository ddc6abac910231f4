// Stands in for Telerik Extensions for ASP.NET MVC, which no registry here serves.
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc.Extensions;

namespace Telerik.Web.Mvc {
    /// <summary>
    /// Turns a view of a GridModel into the JSON that the grid's ajax binding reads: the page of
    /// rows that the request's page, size and orderBy values ask for, and the count of all rows.
    /// </summary>
    public class GridActionAttribute : ActionFilterAttribute {
        public override void OnActionExecuted(ActionExecutedContext filterContext) {
            ViewResultBase view = filterContext.Result as ViewResultBase;
            GridModel model = view == null ? null : view.ViewData.Model as GridModel;
            if (model == null) {
                return;
            }
            IValueProvider values = filterContext.Controller.ValueProvider;
            IQueryable rows = model.Data.AsQueryable()
                .Sort(Value(values, "orderBy"))
                .Page(Number(values, "page"), Number(values, "size"));
            filterContext.Result = new JsonResult { Data = new { data = rows, total = model.Total } };
        }

        static string Value(IValueProvider values, string name) {
            ValueProviderResult result = values.GetValue(name);
            return result == null ? null : result.AttemptedValue;
        }

        static int Number(IValueProvider values, string name) {
            int number;
            int.TryParse(Value(values, name), out number);
            return number;
        }
    }
}
