/*
 * Checks that the about-us page shows the chosen entry, titled with the site name and entry name,
 * and links the other entry by its Id.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Cyvotia.Tests;

[Collection("Site")]
public class AboutUsTests(Site site)
{
    [Fact]
    public async Task ShowsTheEntryUnderTheSiteNameAndLinksTheOthers()
    {
        string page = await site.Client().GetStringAsync("AboutUs.aspx?Id=5b0f3c2e-4d1a-4e8b-9a61-1c2d3e4f5a01");
        Assert.Matches(new Regex(@"<title>\s*Cyvotia\|关于我们\s*</title>"), page);
        Assert.Contains("<h1>关于我们</h1>", page);
        Assert.Contains("<p>Cyvotia是一个网址导航和网上商城目录。</p>", page);
        Assert.Contains("href=\"AboutUs.aspx?Id=5b0f3c2e-4d1a-4e8b-9a61-1c2d3e4f5a02\">联系我们</a>", page);
    }
}
