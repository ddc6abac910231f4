/*
 * Serves a start page and a data action for a grid of purchase-order headers. _Select keeps a
 * fixed JSON document in a string and parses it on every call with JavaScriptSerializer into
 * POHeader objects found under the top-level "POHeader" member. It wraps that sequence in a
 * Telerik GridModel and returns it as the view model, and the [GridAction] filter turns that
 * result into the grid's response. Index is independent of the grid and only passes a message to
 * its view. No state is kept between requests, so each call to _Select rebuilds the whole data set
 * from the literal.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using GridJsonBinding.Models;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Extensions;

namespace GridJsonBinding.Controllers {
    /// <summary>
    /// HandleError is the MVC exception filter for every action in this controller: when custom
    /// errors are enabled, an unhandled exception, such as a parse failure in _Select, is replaced
    /// by the shared Error view. When custom errors are off, the normal exception page is shown
    /// instead.
    /// </summary>
    [HandleError]
    public class HomeController : Controller {
        /// <summary>
        /// Landing action. The Default route registered at application start names Home and Index
        /// as defaults, so a request for the site root ends up here.
        /// </summary>
        public ActionResult Index() {
            // ViewData is a string-keyed dictionary that lives for this request only and is handed
            // to the view. Whatever view reads it must use the same key, "Message". A lookup with
            // a key that was never set returns null rather than throwing, so a mismatch shows up
            // as blank output, not as an error.
            ViewData["Message"] = "Welcome to ASP.NET MVC!";
            // View() with no name resolves a view named after the action, Index, through the
            // registered view engines. If no such view exists, the failure surfaces when the
            // result executes, not here.
            return View();
        }

        /// <summary>
        /// GridAction is the Telerik filter that marks this as the grid's data action. After the
        /// action returns, it takes the GridModel out of the view result and writes it back as the
        /// JSON the grid's Ajax request expects. The action therefore has to return a view result
        /// whose model is a GridModel.
        /// </summary>
        [GridAction]
        public ActionResult _Select() {
            // Verbatim string, so each doubled quote becomes one quote character and the line
            // breaks are kept as whitespace, which the JSON parser skips. The document is one
            // object whose "POHeader" member is an array, and each element's keys match POHeader
            // property names. Dates are plain text ending in CET or CEST rather than a numeric
            // offset. Nothing parses them, because POEstDeliveryDate is a string, so they reach
            // the grid unchanged. Elements 1159 and 1160 also carry POConfirmedDeliveryDate, which
            // has no matching property and is dropped. Element 1171 has no POEstDeliveryDate, so
            // that property stays null.
            string result = @"
{
   ""POHeader"" :
      [
         {
            ""POEstDeliveryDate"" : ""2008-01-08T00:00:00CET"",
            ""PONumber"" : 1000,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-01-15T00:00:00CET"",
            ""PONumber"" : 1009,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-02-15T00:00:00CET"",
            ""PONumber"" : 1013,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-03-11T00:00:00CET"",
            ""PONumber"" : 1014,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-04-09T00:00:00CEST"",
            ""PONumber"" : 1023,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-03-17T00:00:00CET"",
            ""PONumber"" : 1026,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-05-05T00:00:00CEST"",
            ""PONumber"" : 1034,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-06-15T00:00:00CEST"",
            ""PONumber"" : 1043,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-07-19T00:00:00CEST"",
            ""PONumber"" : 1047,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-08-09T00:00:00CEST"",
            ""PONumber"" : 1054,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-09-26T00:00:00CEST"",
            ""PONumber"" : 1059,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-10-14T00:00:00CEST"",
            ""PONumber"" : 1066,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-11-09T00:00:00CET"",
            ""PONumber"" : 1070,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-11-25T00:00:00CET"",
            ""PONumber"" : 1074,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-12-14T00:00:00CET"",
            ""PONumber"" : 1079,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-01-18T00:00:00CET"",
            ""PONumber"" : 1084,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-02-15T00:00:00CET"",
            ""PONumber"" : 1093,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-03-18T00:00:00CET"",
            ""PONumber"" : 1097,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-04-27T00:00:00CEST"",
            ""PONumber"" : 1101,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-05-18T00:00:00CEST"",
            ""PONumber"" : 1108,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-06-16T00:00:00CEST"",
            ""PONumber"" : 1114,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-07-19T00:00:00CEST"",
            ""PONumber"" : 1119,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-08-25T00:00:00CEST"",
            ""PONumber"" : 1125,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-09-15T00:00:00CEST"",
            ""PONumber"" : 1128,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-10-19T00:00:00CEST"",
            ""PONumber"" : 1137,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-11-24T00:00:00CET"",
            ""PONumber"" : 1141,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-12-07T00:00:00CET"",
            ""PONumber"" : 1146,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-12-28T00:00:00CET"",
            ""PONumber"" : 1152,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-01-18T00:00:00CET"",
            ""PONumber"" : 1156,
            ""POStatus"" : ""Slutlevererad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-02-07T00:00:00CET"",
            ""PONumber"" : 1157,
            ""POStatus"" : ""Godkänd"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 2000.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-02-14T00:00:00CET"",
            ""PONumber"" : 1158,
            ""POStatus"" : ""Godkänd"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 2000.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-01-26T00:00:00CET"",
            ""PONumber"" : 1159,
            ""POStatus"" : ""Ordererkänd"",
            ""POConfirmedDeliveryDate"" : ""2010-01-25T00:00:00CET"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 1000.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-02-10T00:00:00CET"",
            ""PONumber"" : 1160,
            ""POStatus"" : ""Ordererkänd"",
            ""POConfirmedDeliveryDate"" : ""2010-01-25T00:00:00CET"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 1000.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-01-25T00:00:00CET"",
            ""PONumber"" : 1162,
            ""POStatus"" : ""Dellevererad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 29250.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-02-01T00:00:00CET"",
            ""PONumber"" : 1163,
            ""POStatus"" : ""Dellevererad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 19500.0000
         },
         {
            ""PONumber"" : 1171,
            ""POStatus"" : ""Godkänd"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-06-21T00:00:00CEST"",
            ""PONumber"" : 2000,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-03-25T00:00:00CET"",
            ""PONumber"" : 3000,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-01-19T00:00:00CET"",
            ""PONumber"" : 4000,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-01-15T00:00:00CET"",
            ""PONumber"" : 4001,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-02-18T00:00:00CET"",
            ""PONumber"" : 4002,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-02-17T00:00:00CET"",
            ""PONumber"" : 4003,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-02-16T00:00:00CET"",
            ""PONumber"" : 4004,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-03-18T00:00:00CET"",
            ""PONumber"" : 4005,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-05-27T00:00:00CEST"",
            ""PONumber"" : 4006,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-06-21T00:00:00CEST"",
            ""PONumber"" : 4007,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-07-22T00:00:00CEST"",
            ""PONumber"" : 4008,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-08-25T00:00:00CEST"",
            ""PONumber"" : 4009,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-09-26T00:00:00CEST"",
            ""PONumber"" : 4010,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-10-27T00:00:00CET"",
            ""PONumber"" : 4011,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-11-25T00:00:00CET"",
            ""PONumber"" : 4012,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2008-12-27T00:00:00CET"",
            ""PONumber"" : 4013,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-01-25T00:00:00CET"",
            ""PONumber"" : 4014,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-02-21T00:00:00CET"",
            ""PONumber"" : 4015,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-03-25T00:00:00CET"",
            ""PONumber"" : 4016,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-04-27T00:00:00CEST"",
            ""PONumber"" : 4017,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-05-25T00:00:00CEST"",
            ""PONumber"" : 4018,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-06-24T00:00:00CEST"",
            ""PONumber"" : 4019,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-07-25T00:00:00CEST"",
            ""PONumber"" : 4020,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-08-25T00:00:00CEST"",
            ""PONumber"" : 4021,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-09-24T00:00:00CEST"",
            ""PONumber"" : 4022,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-10-25T00:00:00CEST"",
            ""PONumber"" : 4023,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-11-24T00:00:00CET"",
            ""PONumber"" : 4024,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2009-12-25T00:00:00CET"",
            ""PONumber"" : 4025,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-01-25T00:00:00CET"",
            ""PONumber"" : 4026,
            ""POStatus"" : ""Slutlev, fakt.avpr, konterad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-02-22T00:00:00CET"",
            ""PONumber"" : 4027,
            ""POStatus"" : ""Slutlevererad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-01-25T00:00:00CET"",
            ""PONumber"" : 4028,
            ""POStatus"" : ""Slutlevererad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         },
         {
            ""POEstDeliveryDate"" : ""2010-01-25T00:00:00CET"",
            ""PONumber"" : 4029,
            ""POStatus"" : ""Slutlevererad"",
            ""SupplierId"" : ""10000"",
            ""POValue"" : 0.0000
         }
      ]
}
";
            // A fresh serializer is created per call with default settings, including its limits
            // on input length and nesting depth. Nothing it holds survives the request.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The target type makes the serializer read the top-level object as a string-keyed
            // dictionary and every member value as a sequence of POHeader, binding each element's
            // keys to properties by name. Numbers are converted to the property types: 1000
            // becomes the int PONumber, and 29250.0000 becomes the double 29250 for POValue.
            // "10000" stays a string for SupplierId, so any ordering on it is textual. Malformed
            // JSON, or a value that can't be converted, makes this call throw. Any other top-level
            // member would also have to be an array of POHeader-shaped objects, because every
            // value is read with the same type.
            var list = serializer.Deserialize<IDictionary<string, IEnumerable<POHeader>>>(result);
            // The dictionary indexer matches the key exactly and throws KeyNotFoundException if
            // the literal's top-level name is renamed or its case changes. GridModel wraps the
            // sequence for the GridAction filter. If the result were ever rendered as a page
            // instead, MVC would look for a view named _Select.
            return View(new GridModel(list["POHeader"]));
        }
    }
}
