/*
 * Describes a district as read from the JSON data file, the query that filters districts by
 * country code and province id with paging and sort, and the Id-and-Name shape handed to views.
 */
using System;
using GALREVAN.Framework.Common;

namespace GALREVAN.Dictionary.Entities
{
    public class District
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public int ProvinceId { get; set; }
        public DateTime CreatedOnDate { get; set; }
    }
}

namespace GALREVAN.Dictionary.Models
{
    public class DistrictQueryModel : PaginationRequest
    {
        public string CountryCode { get; set; }
        public int ProvinceId { get; set; }
    }

    public class DistrictResponseModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
