/*
 * Renders the district picker view. On each call it loads the fixed district query from
 * BuildQuery.BuildDistrictQueryModel through the repository, maps the entities to response models,
 * and passes them with the caller's search state to District.cshtml.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Dictionary.Business.Province;
using GALREVAN.Framework.Common;
using GALREVAN.PortalModules.Products.Models;
using GALREVAN.PortalModules.Products.Models.Category;

namespace GALREVAN.PortalModules.Products.Components.Category
{
    public class DistrictComponent : ViewComponent
    {
        private readonly Microsoft.Extensions.Configuration.IConfiguration _configuration;
        private readonly IDistrictRepository _districtRepository;

        public DistrictComponent(Microsoft.Extensions.Configuration.IConfiguration configuration,
            IDistrictRepository districtRepository)
        {
            _configuration = configuration;
            _districtRepository = districtRepository;
        }

        /// <summary>
        /// queryModel and name play no part in the lookup; they only go into DistrictViewModel
        /// together with the list.
        /// </summary>
        public async Task<IViewComponentResult> InvokeAsync(SearchQueryModel queryModel, string name)
        {
            // The awaited repository result is mapped from District entities to
            // DistrictResponseModel, and its Content is what the view model receives.
            var listItem = AutoMapperUtils.AutoMap<GALREVAN.Dictionary.Entities.District, GALREVAN.Dictionary.Models.DistrictResponseModel>(
                await _districtRepository.GetAllAsync(BuildQuery.BuildDistrictQueryModel())).Content;
            DistrictViewModel model = new DistrictViewModel(listItem, queryModel, name);

            return View("~/Views/PortalModules/Category/District.cshtml", model);
        }
    }
}
