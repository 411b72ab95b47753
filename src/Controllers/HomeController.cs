using Microsoft.AspNetCore.Mvc;
using GALREVAN.PortalModules.Products.Components.Category;
using GALREVAN.PortalModules.Products.Models;

namespace GALREVAN.PortalModules.Products.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Renders the district picker for the visitor's filters from the query string.
        /// </summary>
        public IActionResult Index(SearchQueryModel queryModel)
        {
            return ViewComponent(typeof(DistrictComponent), new { queryModel, name = "DiaPhuong" });
        }
    }
}
