using System.Collections.Generic;
using System.Linq;
using Mapster;

namespace GALREVAN.Framework.Common
{
    /// <summary>
    /// Paging and order of a repository query; a leading '-' on Sort means descending.
    /// </summary>
    public class PaginationRequest
    {
        public string Sort { get; set; }
        public int PageSize { get; set; }
        public int CurrentPage { get; set; }
    }

    /// <summary>
    /// One page of a repository's results.
    /// </summary>
    public class Pagination<T>
    {
        public List<T> Content { get; set; }
    }

    public static class AutoMapperUtils
    {
        /// <summary>
        /// Maps each item of the page by property name, through Mapster.
        /// </summary>
        public static Pagination<TDestination> AutoMap<TSource, TDestination>(Pagination<TSource> page)
        {
            return new Pagination<TDestination>
            {
                Content = page.Content.Select(item => item.Adapt<TDestination>()).ToList()
            };
        }
    }
}
