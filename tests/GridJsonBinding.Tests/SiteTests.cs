/*
 * Tests the running site over HTTP through the SiteFixture's client. Select posts a form to
 * Home/_Select, whose JSON holds the requested page of rows in data and the count of all rows in
 * total, and Numbers reduces those rows to their PONumber values.
 */
using System.Net;
using System.Text.Json;

namespace GridJsonBinding.Tests;

public class SiteTests : IClassFixture<SiteFixture> {
    private readonly HttpClient client;

    public SiteTests(SiteFixture site) {
        client = site.Client;
    }

    private async Task<JsonElement> Select(Dictionary<string, string> form) {
        HttpResponseMessage response = await client.PostAsync("Home/_Select", new FormUrlEncodedContent(form));
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        JsonElement result = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        // Total is counted before sorting and paging, so it stays 68 whatever the form asks for.
        Assert.Equal(68, result.GetProperty("total").GetInt32());
        return result.GetProperty("data");
    }

    private static int[] Numbers(JsonElement rows) {
        return rows.EnumerateArray().Select(row => row.GetProperty("PONumber").GetInt32()).ToArray();
    }

    [Fact]
    public async Task SelectAnswersTheRequestedPageSorted() {
        // Page 2 with size 10 skips (2 - 1) * 10 = 10 rows of the descending order and takes the
        // next 10.
        int[] numbers = Numbers(await Select(new() { ["page"] = "2", ["size"] = "10", ["orderBy"] = "PONumber-desc" }));
        Assert.Equal(10, numbers.Length);
        Assert.Equal(4019, numbers[0]);
        Assert.Equal(4010, numbers[^1]);
    }

    [Fact]
    public async Task SelectSortsByEachTermInTurnAndPagesOnlyWhenAsked() {
        // With no page or size the values parse to 0, and a size of 0 returns all 68 rows, sorted
        // by POValue and then by PONumber, both descending.
        int[] numbers = Numbers(await Select(new() { ["orderBy"] = "POValue-desc~PONumber-desc" }));
        Assert.Equal(68, numbers.Length);
        Assert.Equal(new[] { 1162, 1163, 1158, 1157, 1160, 1159 }, numbers[..6]);
        // Page 99 skips 980 rows, more than the 68 there are, so data is empty while total is
        // still 68.
        Assert.Empty(Numbers(await Select(new() { ["page"] = "99", ["size"] = "10" })));
    }

    [Fact]
    public async Task StartPageShowsTheMessageAndTheGrid() {
        HttpResponseMessage response = await client.GetAsync("");
        string page = await response.Content.ReadAsStringAsync();
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("Welcome to ASP.NET MVC!", page);
        foreach (string column in new[] { "POEstDeliveryDate", "PONumber", "POStatus", "SupplierId", "POValue" }) {
            Assert.Contains(">" + column + "<", page);
        }
        // The select URL appears HTML-attribute-encoded in the table's data-url attribute.
        Assert.Contains("\"/Home/_Select\"", page);
    }

    [Fact]
    public async Task UnhandledErrorShowsTheErrorView() {
        // A GET to the select action is expected to fail on the server, so the answer is status
        // 500 with the error view's text.
        HttpResponseMessage response = await client.GetAsync("Home/_Select");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("Sorry, an error occurred while processing your request.", await response.Content.ReadAsStringAsync());
    }
}
