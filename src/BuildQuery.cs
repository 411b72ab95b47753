/*
 * Builds the query objects that category and search components pass to repositories: fixed
 * single-page lookups for base categories and districts, and filter trees for partner and product
 * searches built from a SearchQueryModel. Both search builders work the same way. A non-empty
 * keyword goes into ListTextSearch, each selected value becomes its own MetadataFilterObject with
 * one EQ comparison on a named field, and these objects are gathered into MetadataFilterQuery
 * groups stored in MetaDataQueries. The product builder adds a second group for expiry windows,
 * driven by DateTime fields that count as unset while they equal DateTime.MinValue. All methods
 * are static, create fresh models on each call and share no state.
 */
using System;
using System.Collections.Generic;
using GALREVAN.BaseCategories.Models;
using GALREVAN.Dictionary.Models;
using GALREVAN.Metadata.Models.Constant;
using GALREVAN.Metadata.Models.Query;
using GALREVAN.PIM.Models;
using GALREVAN.PortalModules.Products.Models;
using GALREVAN.ResContacts.Models;

namespace GALREVAN.PortalModules.Products.Components.Category
{
    public static class BuildQuery
    {
        /// <summary>
        /// Returns a category query for one application and type on page 1 with a page size of
        /// 10000, so the caller can take the result as a single list; the sort string "-isActive"
        /// is passed through unchanged for the repository to interpret.
        /// </summary>
        public static BaseCategoryQueryModel BuildBaseCategoryQueryModel(Guid appId, string type)
        {
            return new BaseCategoryQueryModel
            {
                Sort = "-isActive",
                PageSize = 10000,
                CurrentPage = 1,
                ApplicationId = appId,
                Type = type
            };
        }

        /// <summary>
        /// Takes no input: the country code "VN" and ProvinceId 60 are fixed here, so every caller
        /// gets the same district query, asking for page 1 of up to 10000 rows sorted by
        /// "-createdOnDate".
        /// </summary>
        public static DistrictQueryModel BuildDistrictQueryModel()
        {
            return new DistrictQueryModel
            {
                Sort = "-createdOnDate",
                PageSize = 10000,
                CurrentPage = 1,
                CountryCode = "VN",
                ProvinceId = 60
            };
        }

        /// <summary>
        /// Precondition: searchCooperativeQueryModel must not be null, since its TuKhoa is read
        /// first; LinhVuc, TinhTrang and LoaiHinhToChuc may each be null, and a null list is simply
        /// skipped.
        /// </summary>
        public static ResPartnerQueryModel BuildResPartnerQueryModel(SearchQueryModel searchCooperativeQueryModel)
        {
            ResPartnerQueryModel model = new ResPartnerQueryModel();

            // An empty or null keyword leaves ListTextSearch at its default instead of sending a
            // one-element array holding an empty string.
            if (!string.IsNullOrEmpty(searchCooperativeQueryModel.TuKhoa))
            {
                model.ListTextSearch = new[] { searchCooperativeQueryModel.TuKhoa };
            }

            // One group holds every partner filter; its CombineOperators and LinkCombineOperators
            // are both "OR", while each filter inside carries LogicalOperatorsConstant.AND as its
            // own link operator.
            MetadataFilterQuery filterQuery = new MetadataFilterQuery();
            filterQuery.CombineOperators = "OR";
            filterQuery.LinkCombineOperators = "OR";
            // All three blocks below share this one list, so filters build up in block order
            // (FieldOfActivity, then Status, then EnterpriseType); for example, LinhVuc with two
            // values and TinhTrang with one give three filter objects.
            List<MetadataFilterObject> filters = new List<MetadataFilterObject>();
            // Each element of LinhVuc becomes a separate FieldOfActivity filter with a single TEXT
            // comparison, rather than one filter listing all values.
            if (searchCooperativeQueryModel.LinhVuc != null)
            {
                foreach (var i in searchCooperativeQueryModel.LinhVuc)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "FieldOfActivity",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                // Each block assigns the same list again, so the repeated assignments do no harm.
                // Filters is set only when at least one of the three source lists is non-null, and
                // a non-null but empty list still sets it to an empty list.
                filterQuery.Filters = filters;
            }
            if (searchCooperativeQueryModel.TinhTrang != null)
            {
                foreach (var i in searchCooperativeQueryModel.TinhTrang)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "Status",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                filterQuery.Filters = filters;
            }
            if(searchCooperativeQueryModel.LoaiHinhToChuc != null){
                foreach (var i in searchCooperativeQueryModel.LoaiHinhToChuc)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "EnterpriseType",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                filterQuery.Filters = filters;
            }

            // MetaDataQueries always holds exactly this one group, even when no filter was added
            // and Filters was never assigned.
            model.MetaDataQueries = new List<MetadataFilterQuery>
            {
                filterQuery
            };
            // This fixed type value is sent with every partner query; BuildProductQueryModel sets
            // "product" in the same place.
            model.Type = "enterprise-info";
            return model;
        }

        /// <summary>
        /// Builds two metadata groups: filterQuery ORs the category filters, and expiryFilterQuery
        /// ANDs the expiry windows.
        /// </summary>
        public static ProductTemplateV2QueryModel BuildProductQueryModel(SearchQueryModel searchQuery)
        {
            // Same precondition as BuildResPartnerQueryModel: searchQuery must not be null.
            // DiaPhuong, NhomSanPham, LoaiSanPham, isOCOP, IsAgricultureProduct and DanhMucKhac
            // feed the first group, while ConHan, SapHetHan and HetHan drive the second.
            ProductTemplateV2QueryModel model = new ProductTemplateV2QueryModel();
            if (!string.IsNullOrEmpty(searchQuery.TuKhoa))
            {
                model.ListTextSearch = new[] { searchQuery.TuKhoa };
            }

            MetadataFilterQuery filterQuery = new MetadataFilterQuery();
            filterQuery.CombineOperators = "OR";
            filterQuery.LinkCombineOperators = "OR";
            // This list is shared by the first group's blocks. Entries build up in the order
            // EnterpriseDistrict, ProductGroup, ProductType, IsOcop, IsAgricultureProduct,
            // OcopLevel, with one entry per list element.
            List<MetadataFilterObject> filters = new List<MetadataFilterObject>();
            if (searchQuery.DiaPhuong != null)
            {
                foreach (var i in searchQuery.DiaPhuong)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "EnterpriseDistrict",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                // Filters is assigned only inside these blocks, so when every source below is
                // null, the first group's Filters stays at whatever MetadataFilterQuery defaults
                // to.
                filterQuery.Filters = filters;
            }
            if (searchQuery.NhomSanPham != null)
            {
                foreach (var i in searchQuery.NhomSanPham)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "ProductGroup",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                filterQuery.Filters = filters;
            }
            if (searchQuery.LoaiSanPham != null)
            {
                foreach (var i in searchQuery.LoaiSanPham)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "ProductType",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                filterQuery.Filters = filters;
            }
            // Unlike the list fields, isOCOP and IsAgricultureProduct each add at most one filter,
            // and their value goes into FieldValues whole rather than element by element.
            if (searchQuery.isOCOP != null)
            {
                filters.Add(new MetadataFilterObject
                {
                    FieldName = "IsOcop",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            FieldValues = searchQuery.isOCOP,
                            FieldOperator = ComparisonOperatorsConstant.EQ,
                            DataType = "TEXT"
                        }
                    }
                });
                filterQuery.Filters = filters;
            }

            if (searchQuery.IsAgricultureProduct != null)
            {
                filters.Add(new MetadataFilterObject
                {
                    FieldName = "IsAgricultureProduct",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            FieldValues = searchQuery.IsAgricultureProduct,
                            FieldOperator = ComparisonOperatorsConstant.EQ,
                            DataType = "TEXT"
                        }
                    }
                });
                filterQuery.Filters = filters;
            }

            // DanhMucKhac values are matched against the OcopLevel field, with one EQ filter per
            // element.
            if (searchQuery.DanhMucKhac != null)
            {
                foreach (var i in searchQuery.DanhMucKhac)
                {
                    // Sử dụng operator EQ
                    filters.Add(new MetadataFilterObject
                    {
                        FieldName = "OcopLevel",
                        LinkCombineOperators = LogicalOperatorsConstant.AND,
                        Compare = new List<CompareModel>
                        {
                            new CompareModel
                            {
                                FieldValues = i,
                                FieldOperator = ComparisonOperatorsConstant.EQ,
                                DataType = "TEXT"
                            }
                        }
                    });
                }
                filterQuery.Filters = filters;
            }
            // The second group combines with "AND" at both levels. It is built separately from
            // filterQuery, so expiry conditions never enter the category filter list.
            MetadataFilterQuery expiryFilterQuery = new MetadataFilterQuery();
            expiryFilterQuery.CombineOperators = "AND";
            expiryFilterQuery.LinkCombineOperators = "AND";
            List<MetadataFilterObject> expiryFilters = new List<MetadataFilterObject>();
            // ConHan, SapHetHan and HetHan are non-nullable DateTime values, so their default,
            // DateTime.MinValue, means "not selected". Each selected one adds two entries, an
            // ExpiryDate comparison and an IsOcop equals "true" filter, so selecting all three
            // gives six entries with IsOcop repeated three times.
            if (searchQuery.ConHan != DateTime.MinValue)
            {
                expiryFilters.Add(new MetadataFilterObject
                {
                    FieldName = "ExpiryDate",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            // The custom format writes a 19-character timestamp, and the T, not
                            // being a format specifier, is copied literally between date and time.
                            // ConHan is compared with GE.
                            FieldValues = searchQuery.ConHan.ToString("yyyy-MM-ddTHH:mm:ss"),
                            FieldOperator = ComparisonOperatorsConstant.GE,
                            DataType = "TEXT"
                        },
                    }
                });
                // IsOcop is compared with the string "true" as TEXT, in the same way the other
                // flags are sent as text values.
                expiryFilters.Add(new MetadataFilterObject
                {
                    FieldName = "IsOcop",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            FieldValues = "true",
                            FieldOperator = ComparisonOperatorsConstant.EQ,
                            DataType = "TEXT"
                        },
                    }
                });
                expiryFilterQuery.Filters = expiryFilters;
            }
            if (searchQuery.SapHetHan != DateTime.MinValue)
            {
                expiryFilters.Add(new MetadataFilterObject
                {
                    FieldName = "ExpiryDate",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            // SapHetHan defines a window inside one filter object: ExpiryDate is
                            // compared with LE against SapHetHan plus three months and with GE
                            // against SapHetHan. AddMonths clamps the day when the target month is
                            // shorter, so a start on the 31st ends on that month's last day. It
                            // throws ArgumentOutOfRangeException if the result would pass
                            // DateTime.MaxValue.
                            FieldValues = searchQuery.SapHetHan.AddMonths(3).ToString("yyyy-MM-ddTHH:mm:ss"),
                            FieldOperator = ComparisonOperatorsConstant.LE,
                            DataType = "TEXT"
                        },
                        new CompareModel
                        {
                            FieldValues = searchQuery.SapHetHan.ToString("yyyy-MM-ddTHH:mm:ss"),
                            FieldOperator = ComparisonOperatorsConstant.GE,
                            DataType = "TEXT"
                        }
                    }
                });
                expiryFilters.Add(new MetadataFilterObject
                {
                    FieldName = "IsOcop",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            FieldValues = "true",
                            FieldOperator = ComparisonOperatorsConstant.EQ,
                            DataType = "TEXT"
                        },
                    }
                });
                expiryFilterQuery.Filters = expiryFilters;
            }
            // HetHan uses only an LE comparison, the mirror of ConHan's GE, and like the others it
            // adds its own IsOcop "true" entry.
            if (searchQuery.HetHan != DateTime.MinValue)
            {
                expiryFilters.Add(new MetadataFilterObject
                {
                    FieldName = "ExpiryDate",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            FieldValues = searchQuery.HetHan.ToString("yyyy-MM-ddTHH:mm:ss"),
                            FieldOperator = ComparisonOperatorsConstant.LE,
                            DataType = "TEXT"
                        },
                    }
                });
                expiryFilters.Add(new MetadataFilterObject
                {
                    FieldName = "IsOcop",
                    LinkCombineOperators = LogicalOperatorsConstant.AND,
                    Compare = new List<CompareModel>
                    {
                        new CompareModel
                        {
                            FieldValues = "true",
                            FieldOperator = ComparisonOperatorsConstant.EQ,
                            DataType = "TEXT"
                        },
                    }
                });
                expiryFilterQuery.Filters = expiryFilters;
            }




            // The product query always carries both groups in this order, even when either group
            // has no filters assigned.
            model.MetaDataQueries = new List<MetadataFilterQuery>
            {
                filterQuery,
                expiryFilterQuery
            };
            // This fixed type value is sent with every product query, in the place where the
            // partner builder sets "enterprise-info".
            model.Type = "product";
            return model;
        }
    }
}
