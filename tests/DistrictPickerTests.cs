/*
 * Checks the district picker end to end through an in-memory host serving the app, and also checks
 * the repository on its own. Both run against the districts of country VN and province 60 in
 * Data/districts.json.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GALREVAN.Dictionary.Business.Province;
using GALREVAN.Dictionary.Models;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GALREVAN.PortalModules.Products.Tests
{
    public class DistrictPickerTests
    {
        [Fact]
        public async Task PickerListsProvince60NewestFirstAndKeepsTheChosenDistricts()
        {
            using var factory = new WebApplicationFactory<Program>();
            string html = WebUtility.HtmlDecode(await factory.CreateClient().GetStringAsync("/?DiaPhuong=594&DiaPhuong=598"));

            var boxes = Regex.Matches(html, "<input type=\"checkbox\" name=\"DiaPhuong\" value=\"(\\d+)\"( checked=\"checked\")? /> ([^<]+)</label>");
            Assert.Equal(new[] { "596", "598", "594", "595", "593", "597" }, boxes.Select(m => m.Groups[1].Value));
            // Checked boxes come out in list order, 598 before 594, not in the order of the
            // repeated DiaPhuong query values.
            Assert.Equal(new[] { "598", "594" }, boxes.Where(m => m.Groups[2].Success).Select(m => m.Groups[1].Value));
            Assert.Equal("Thành phố Phan Thiết", boxes[4].Groups[3].Value);
        }

        [Fact]
        public async Task RepositoryReturnsTheRequestedPage()
        {
            var page = await new DistrictRepository().GetAllAsync(new DistrictQueryModel
            {
                Sort = "createdOnDate",
                PageSize = 2,
                CurrentPage = 2,
                CountryCode = "VN",
                ProvinceId = 60
            });

            // Sorted ascending by CreatedOnDate, the order is the picker's reversed: 597, 593,
            // 595, 594, 598, 596. Page 2 of size 2 skips (2 - 1) * 2 = 2 items and takes the next
            // two.
            Assert.Equal(new[] { 595, 594 }, page.Content.Select(d => d.Id));
        }
    }
}
