/*
 * Query models: the category query adds an application id and type to paging, while the partner
 * and product queries use the shared metadata search fields as they are.
 */
using System;
using GALREVAN.Framework.Common;
using GALREVAN.Metadata.Models.Query;

namespace GALREVAN.BaseCategories.Models
{
    public class BaseCategoryQueryModel : PaginationRequest
    {
        public Guid ApplicationId { get; set; }
        public string Type { get; set; }
    }
}

namespace GALREVAN.ResContacts.Models
{
    public class ResPartnerQueryModel : MetadataQueryModel
    {
    }
}

namespace GALREVAN.PIM.Models
{
    public class ProductTemplateV2QueryModel : MetadataQueryModel
    {
    }
}
