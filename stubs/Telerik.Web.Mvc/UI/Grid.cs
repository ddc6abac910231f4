// Stands in for Telerik Extensions for ASP.NET MVC, which no registry here serves.
using System;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Telerik.Web.Mvc.UI {
    public static class HtmlHelperExtension {
        public static ViewComponentFactory Telerik(this HtmlHelper helper) {
            return new ViewComponentFactory(helper.ViewContext);
        }
    }

    public class ViewComponentFactory {
        private readonly ViewContext viewContext;

        public ViewComponentFactory(ViewContext viewContext) {
            this.viewContext = viewContext;
        }

        public Grid<T> Grid<T>() where T : class {
            return new Grid<T>(viewContext);
        }
    }

    /// <summary>
    /// Holds the ajax binding's select URL.
    /// </summary>
    public class GridDataBindingBuilder {
        private readonly ViewContext viewContext;

        public GridDataBindingBuilder(ViewContext viewContext) {
            this.viewContext = viewContext;
        }

        public string SelectUrl { get; private set; }

        public GridDataBindingBuilder Ajax() {
            return this;
        }

        public GridDataBindingBuilder Select(string actionName, string controllerName) {
            SelectUrl = new UrlHelper(viewContext.RequestContext).Action(actionName, controllerName);
            return this;
        }
    }

    /// <summary>
    /// A table with a column for each public property of T, whose rows an inline script fetches
    /// by POST from the select URL, 10 a page when pageable; sortable headers sort by their column.
    /// </summary>
    public class Grid<T> where T : class {
        private const int PageSize = 10;
        private readonly GridDataBindingBuilder dataBinding;
        private string name;
        private bool pageable;
        private bool sortable;

        public Grid(ViewContext viewContext) {
            dataBinding = new GridDataBindingBuilder(viewContext);
        }

        public Grid<T> Name(string name) {
            this.name = name;
            return this;
        }

        public Grid<T> DataBinding(Action<GridDataBindingBuilder> configurator) {
            configurator(dataBinding);
            return this;
        }

        public Grid<T> Pageable() {
            pageable = true;
            return this;
        }

        public Grid<T> Sortable() {
            sortable = true;
            return this;
        }

        public override string ToString() {
            StringBuilder html = new StringBuilder();
            html.AppendFormat("<table id=\"{0}\" data-url=\"{1}\" data-size=\"{2}\"><thead><tr>",
                HttpUtility.HtmlAttributeEncode(name), HttpUtility.HtmlAttributeEncode(dataBinding.SelectUrl),
                pageable ? PageSize : 0);
            foreach (var property in typeof(T).GetProperties()) {
                html.AppendFormat(sortable ? "<th data-member=\"{0}\"><a href=\"#\">{0}</a></th>" : "<th data-member=\"{0}\">{0}</th>",
                    property.Name);
            }
            html.Append("</tr></thead><tbody></tbody></table>");
            if (pageable) {
                html.Append("<div><a href=\"#\" data-step=\"-1\">previous</a> <span></span> <a href=\"#\" data-step=\"1\">next</a></div>");
            }
            html.Append("<script>").Append(Script).AppendFormat("('{0}');</script>", HttpUtility.JavaScriptStringEncode(name));
            return html.ToString();
        }

        private const string Script = @"(function (id) {
    const grid = document.getElementById(id), size = +grid.dataset.size;
    const members = Array.from(grid.tHead.rows[0].cells, cell => cell.dataset.member);
    const pager = grid.nextElementSibling.tagName == 'DIV' ? grid.nextElementSibling : null;
    let page = 1, pages = 1, orderBy = '';
    function load() {
        fetch(grid.dataset.url, { method: 'POST', body: new URLSearchParams({ page, size, orderBy }) })
            .then(response => response.json())
            .then(result => {
                const body = grid.tBodies[0];
                body.innerHTML = '';
                for (const item of result.data) {
                    const row = body.insertRow();
                    for (const member of members) row.insertCell().textContent = item[member] == null ? '' : item[member];
                }
                pages = Math.max(1, Math.ceil(result.total / size));
                if (pager) pager.querySelector('span').textContent = 'page ' + page + ' of ' + pages;
            });
    }
    grid.tHead.addEventListener('click', event => {
        if (event.target.tagName != 'A') return;
        event.preventDefault();
        const member = event.target.parentNode.dataset.member;
        orderBy = member + (orderBy == member + '-asc' ? '-desc' : '-asc');
        page = 1;
        load();
    });
    if (pager) pager.addEventListener('click', event => {
        if (event.target.tagName != 'A') return;
        event.preventDefault();
        page = Math.min(Math.max(page + +event.target.dataset.step, 1), pages);
        load();
    });
    load();
})";
    }
}
