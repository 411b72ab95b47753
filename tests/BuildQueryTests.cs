/*
 * Pins down the queries BuildQuery makes from a visitor's SearchQueryModel. Paging fields are
 * compared as tuples, and each filter group is flattened to text through Describe, so order,
 * operators, values and data types are checked together. Partner queries hold one OR group, while
 * product queries hold an OR group of category filters and then an AND group of expiry windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALREVAN.Metadata.Models.Query;
using GALREVAN.PortalModules.Products.Components.Category;
using GALREVAN.PortalModules.Products.Models;
using Xunit;

namespace GALREVAN.PortalModules.Products.Tests
{
    public class BuildQueryTests
    {
        /// <summary>
        /// One line a filter: field, link operator, then each comparison's operator, value and type.
        /// </summary>
        private static IEnumerable<string> Describe(MetadataFilterQuery group)
        {
            return group.Filters.Select(f => f.FieldName + " " + f.LinkCombineOperators + ": " +
                string.Join(", ", f.Compare.Select(c => c.FieldOperator + " " + c.FieldValues + " " + c.DataType)));
        }

        [Fact]
        public void CategoryQueryAsksForEveryCategoryOfTheAppAndTypeInOnePage()
        {
            Guid appId = Guid.NewGuid();
            var query = BuildQuery.BuildBaseCategoryQueryModel(appId, "product-group");

            // The '-' prefix asks for descending order, and page 1 of size 10000 is expected to
            // return every category at once.
            Assert.Equal(("-isActive", 10000, 1, appId, "product-group"),
                (query.Sort, query.PageSize, query.CurrentPage, query.ApplicationId, query.Type));
        }

        [Fact]
        public void DistrictQueryAsksForProvince60OfVietnamNewestFirst()
        {
            var query = BuildQuery.BuildDistrictQueryModel();

            // In DistrictRepository, '-createdOnDate' is trimmed to CreatedOnDate, matched
            // ignoring case, and sorted newest first.
            Assert.Equal(("-createdOnDate", 10000, 1, "VN", 60),
                (query.Sort, query.PageSize, query.CurrentPage, query.CountryCode, query.ProvinceId));
        }

        [Fact]
        public void PartnerQueryPutsEachChosenValueInOneOrGroup()
        {
            var query = BuildQuery.BuildResPartnerQueryModel(new SearchQueryModel
            {
                TuKhoa = "lúa gạo",
                LinhVuc = new List<string> { "trong-trot", "chan-nuoi" },
                TinhTrang = new List<string> { "hoat-dong" },
                LoaiHinhToChuc = new List<string> { "htx", "doanh-nghiep" }
            });

            // The keyword becomes a one-element array and is not split on its space.
            Assert.Equal(new[] { "lúa gạo" }, query.ListTextSearch);
            Assert.Equal("enterprise-info", query.Type);
            var group = Assert.Single(query.MetaDataQueries);
            Assert.Equal(("OR", "OR"), (group.CombineOperators, group.LinkCombineOperators));
            // Filters follow the order LinhVuc, TinhTrang, LoaiHinhToChuc and, within each list,
            // the order of the chosen values. Each value gets its own filter with one EQ
            // comparison typed TEXT.
            Assert.Equal(new[]
            {
                "FieldOfActivity AND: EQ trong-trot TEXT",
                "FieldOfActivity AND: EQ chan-nuoi TEXT",
                "Status AND: EQ hoat-dong TEXT",
                "EnterpriseType AND: EQ htx TEXT",
                "EnterpriseType AND: EQ doanh-nghiep TEXT"
            }, Describe(group));
        }

        [Fact]
        public void ProductQueryPutsCategoriesInTheOrGroupAndExpiryWindowsInTheAndGroup()
        {
            var query = BuildQuery.BuildProductQueryModel(new SearchQueryModel
            {
                TuKhoa = "mật ong",
                DiaPhuong = new List<string> { "593", "594" },
                NhomSanPham = new List<string> { "thuc-pham" },
                LoaiSanPham = new List<string> { "dac-san" },
                isOCOP = "true",
                IsAgricultureProduct = "false",
                DanhMucKhac = new List<string> { "3-sao", "4-sao" },
                ConHan = new DateTime(2024, 1, 5),
                SapHetHan = new DateTime(2023, 11, 30),
                HetHan = new DateTime(2024, 2, 1, 13, 30, 0)
            });

            Assert.Equal(new[] { "mật ong" }, query.ListTextSearch);
            Assert.Equal("product", query.Type);
            // The OR group of category filters comes first and the AND group of expiry windows
            // second.
            Assert.Equal(new[] { ("OR", "OR"), ("AND", "AND") },
                query.MetaDataQueries.Select(g => (g.CombineOperators, g.LinkCombineOperators)));
            Assert.Equal(new[]
            {
                "EnterpriseDistrict AND: EQ 593 TEXT",
                "EnterpriseDistrict AND: EQ 594 TEXT",
                "ProductGroup AND: EQ thuc-pham TEXT",
                "ProductType AND: EQ dac-san TEXT",
                "IsOcop AND: EQ true TEXT",
                "IsAgricultureProduct AND: EQ false TEXT",
                "OcopLevel AND: EQ 3-sao TEXT",
                "OcopLevel AND: EQ 4-sao TEXT"
            }, Describe(query.MetaDataQueries[0]));
            // ConHan gives a lower bound and HetHan an upper bound that keeps its 13:30 time.
            // SapHetHan gives a window reaching three months later: 2023-11-30 plus three months
            // lands on 2024-02-29, as February has no 30th. An IsOcop EQ true filter follows each
            // window.
            Assert.Equal(new[]
            {
                "ExpiryDate AND: GE 2024-01-05T00:00:00 TEXT",
                "IsOcop AND: EQ true TEXT",
                "ExpiryDate AND: LE 2024-02-29T00:00:00 TEXT, GE 2023-11-30T00:00:00 TEXT",
                "IsOcop AND: EQ true TEXT",
                "ExpiryDate AND: LE 2024-02-01T13:30:00 TEXT",
                "IsOcop AND: EQ true TEXT"
            }, Describe(query.MetaDataQueries[1]));
        }

        [Fact]
        public void NoFiltersLeaveKeywordAndFiltersUnsetButStillSendTheGroups()
        {
            var partner = BuildQuery.BuildResPartnerQueryModel(new SearchQueryModel { TuKhoa = "" });
            var product = BuildQuery.BuildProductQueryModel(new SearchQueryModel { TuKhoa = "" });

            // With TuKhoa empty, ListTextSearch stays null rather than becoming an array.
            Assert.Null(partner.ListTextSearch);
            Assert.Null(product.ListTextSearch);
            // The groups are still sent with their operators, but Filters stays null rather than
            // an empty list, so code reading them meets null.
            Assert.Null(Assert.Single(partner.MetaDataQueries).Filters);
            Assert.Equal(2, product.MetaDataQueries.Count);
            Assert.All(product.MetaDataQueries, group => Assert.Null(group.Filters));
        }
    }
}
