using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using GALREVAN.Dictionary.Entities;
using GALREVAN.Dictionary.Models;
using GALREVAN.Framework.Common;

namespace GALREVAN.Dictionary.Business.Province
{
    public interface IDistrictRepository
    {
        Task<Pagination<District>> GetAllAsync(DistrictQueryModel query);
    }

    /// <summary>
    /// Reads the districts from Data/districts.json beside the program on every call.
    /// </summary>
    public class DistrictRepository : IDistrictRepository
    {
        private static readonly string DataFile = Path.Combine(AppContext.BaseDirectory, "Data", "districts.json");

        /// <summary>
        /// Keeps the districts of the query's country and province, ordered by its Sort, and returns
        /// page CurrentPage of PageSize.
        /// </summary>
        public async Task<Pagination<District>> GetAllAsync(DistrictQueryModel query)
        {
            List<District> districts = JsonSerializer.Deserialize<List<District>>(
                await File.ReadAllTextAsync(DataFile), new JsonSerializerOptions(JsonSerializerDefaults.Web));
            PropertyInfo sortBy = typeof(District).GetProperty(query.Sort.TrimStart('-'),
                BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
            IEnumerable<District> found = districts.Where(d => d.CountryCode == query.CountryCode && d.ProvinceId == query.ProvinceId);
            found = query.Sort.StartsWith("-") ? found.OrderByDescending(sortBy.GetValue) : found.OrderBy(sortBy.GetValue);
            return new Pagination<District>
            {
                Content = found.Skip((query.CurrentPage - 1) * query.PageSize).Take(query.PageSize).ToList()
            };
        }
    }
}
