using System.Collections.Generic;
using GALREVAN.Dictionary.Models;

namespace GALREVAN.PortalModules.Products.Models.Category
{
    /// <summary>
    /// What the district picker shows: the districts, the visitor's filters and the field name.
    /// </summary>
    public class DistrictViewModel
    {
        public DistrictViewModel(List<DistrictResponseModel> listItem, SearchQueryModel queryModel, string name)
        {
            ListItem = listItem;
            QueryModel = queryModel;
            Name = name;
        }

        public List<DistrictResponseModel> ListItem { get; }
        public SearchQueryModel QueryModel { get; }
        public string Name { get; }
    }
}
