/*
 * Exercises the public shop submission form and the public index pages, checking the saved XML
 * file directly.
 */
using System.Xml.Linq;
using Xunit;

namespace Cyvotia.Tests;

[Collection("Site")]
public class PublicPagesTests(Site site)
{
    private string Shops => Path.Combine(site.Folder, "Data", "b2cWebUrl.xml");

    /// <summary>
    /// Submits the add form from a fresh, signed-out client with a fixed description, class, logo
    /// and tags; only the name, URL and QQ vary.
    /// </summary>
    private async Task<string> Submit(string name, string url, string qq)
    {
        var response = await Site.PostBack(site.Client(), "b2c/Add.aspx", ("txtWebName", name), ("txtWebUrl", url),
            ("txtContent", "时尚服装网上商城"), ("ddlClass", "7c3e9a10-2b4d-4f6a-8e1c-000000000015"),
            ("txtLogo", "http://www.vancl.com/logo.gif"), ("txtTags", "服装"), ("txtQQ", qq), ("btnEdit", "提交"));
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task AValidSubmissionIsSavedWaitingWithItsClassColours()
    {
        Assert.Contains("alert('提交成功，等待管理员审核');window.location.href='/';", await Submit("凡客诚品", "www.vancl.com/", "12345"));
        var shop = XDocument.Load(Shops).Root!.Elements("Node").Single(n => (string?)n.Attribute("Url") == "http://www.vancl.com");
        Assert.Equal(("凡客诚品", "0", "777", "red", "white"), ((string)shop.Attribute("WebName")!, (string)shop.Attribute("AuditState")!,
            (string)shop.Attribute("Sort")!, (string)shop.Attribute("Color")!, (string)shop.Attribute("FontColor")!));
    }

    [Fact]
    public async Task AnHttpsAddressWithPercentEscapesIsSavedAsGiven()
    {
        Assert.Contains("alert('提交成功，等待管理员审核');", await Submit("亚马逊", "https://www.amazon.cn/%E5%9B%BE%E4%B9%A6/", "12345"));
        // An https address keeps its scheme and escapes; only the trailing slash is removed.
        Assert.Contains("Url=\"https://www.amazon.cn/%E5%9B%BE%E4%B9%A6\"", File.ReadAllText(Shops));
    }

    /// <summary>
    /// Covers three refusals: an empty name, a URL already in the file, and a QQ number containing
    /// a letter. In each case the data file must not change.
    /// </summary>
    [Theory]
    [InlineData("", "www.example.cn", "12345", "请输入网站名称")]
    [InlineData("京东", "www.jd.com", "12345", "该网址已经提交过")]
    [InlineData("示例", "www.example.cn", "12a45", "QQ格式错误")]
    public async Task ABadSubmissionIsRefusedAndSavesNothing(string name, string url, string qq, string message)
    {
        string before = File.ReadAllText(Shops);
        Assert.Contains($"alert('{message}');", await Submit(name, url, qq));
        Assert.Equal(before, File.ReadAllText(Shops));
    }

    [Fact]
    public async Task IndexListsTheAddressesOfItsClassOnly()
    {
        // A class index lists its own addresses and none from other classes.
        string page = await site.Client().GetStringAsync("Index.aspx?PageId=7c3e9a10-2b4d-4f6a-8e1c-000000000022");
        Assert.Contains("<a href=\"http://www.ctrip.com\">携程旅行网</a>", page);
        Assert.DoesNotContain("当当网", page);
    }

    [Fact]
    public async Task ShopIndexListsTheApprovedShopsOfItsClassOnly()
    {
        // Only approved shops of the class appear; the seeded unapproved entry stays out.
        string page = await site.Client().GetStringAsync("b2c/Index.aspx?PageId=7c3e9a10-2b4d-4f6a-8e1c-000000000013");
        Assert.Contains("京东商城", page);
        Assert.DoesNotContain("新蛋网", page);
    }
}
