/*
 * Drives the admin pages on the shared running Site: signing in and out, editing the static page
 * text, adding, approving, refusing and deleting shops, and generating, deleting and backing up
 * files. Each test checks both the alert script in the reply, since the pages report results that
 * way, and the files on disk under site.Folder. All tests share one copy of the site and its data
 * files.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Cyvotia.Tests;

[Collection("Site")]
public class AdminPagesTests(Site site)
{
    /// <summary>
    /// Posts the page's own form with the given fields overriding it and returns the reply body,
    /// where MessageBox alerts appear.
    /// </summary>
    private static async Task<string> Click(HttpClient admin, string page, params (string, string)[] fields) =>
        await (await Site.PostBack(admin, page, fields)).Content.ReadAsStringAsync();

    private string DataFile(string name) => Path.Combine(site.Folder, "Data", name);

    [Fact]
    public async Task OnlyTheRightPasswordSignsIn()
    {
        var client = site.Client();
        var response = await client.GetAsync("Manager/b2cWebUrlList.aspx");
        // Without the cookie, MemberPageBase answers with a redirect. Redirects are not followed
        // here, so the 302 itself and its Location are visible.
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.EndsWith("/Manager/Login.aspx", response.Headers.Location!.OriginalString);
        // A cookie with the wrong value is treated like no cookie.
        client.DefaultRequestHeaders.Add("Cookie", "Admin=admin");
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("Manager/Static.aspx")).StatusCode);

        client = site.Client();
        Assert.Contains("alert('用户名或密码错误');", await Click(client, "Manager/Login.aspx", ("txtName", "admin"), ("txtPassword", "wrong"), ("btnLogin", "登录")));
        // The right credentials put the cookie into this client's container and redirect to the
        // list; the next admin request then gets 200.
        response = await Site.PostBack(client, "Manager/Login.aspx", ("txtName", "admin"), ("txtPassword", "cyvotia"), ("btnLogin", "登录"));
        Assert.EndsWith("b2cWebUrlList.aspx", response.Headers.Location!.OriginalString);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("Manager/Static.aspx")).StatusCode);
    }

    [Fact]
    public async Task LogoutDropsTheCookieAndGoesHome()
    {
        var admin = await site.Admin();
        // The logout button sits in the Menu1 control, so its posted name carries the "Menu1$"
        // prefix.
        var response = await Site.PostBack(admin, "Manager/Static.aspx", ("Menu1$btnLoginOut", "退出"));
        Assert.Equal("/", response.Headers.Location!.OriginalString);
        // The same client is sent to login again, which shows the cookie was cleared.
        Assert.Equal(HttpStatusCode.Redirect, (await admin.GetAsync("Manager/Static.aspx")).StatusCode);
    }

    [Fact]
    public async Task StaticShowsBothPageFilesAndSavesTheEditedText()
    {
        var admin = await site.Admin();
        string index = Path.Combine(site.Folder, "Index.aspx"), text = File.ReadAllText(index).Trim();
        // The editor shows the file text HTML-encoded, so the page is decoded before comparing.
        string page = WebUtility.HtmlDecode(await admin.GetStringAsync("Manager/Static.aspx"));
        Assert.Contains(text, page);
        Assert.Contains(File.ReadAllText(Path.Combine(site.Folder, "AboutUs.aspx")).Trim(), page);
        // A marker comment is appended, and the file must then hold exactly the posted text.
        Assert.Contains("alert('编辑成功');", await Click(admin, "Manager/Static.aspx", ("txtGezi", text + "<!-- 已编辑 -->"), ("btnEdit", "编辑")));
        Assert.Equal(text + "<!-- 已编辑 -->", File.ReadAllText(index));
    }

    [Fact]
    public async Task EditAddsAShopAndApprovesItForTheShopIndex()
    {
        var admin = await site.Admin();
        // This is the shop index of the class the new shop is added to.
        const string shops = "b2c/Index.aspx?PageId=7c3e9a10-2b4d-4f6a-8e1c-000000000013";
        Assert.Contains("alert('添加成功');window.location.href='b2cWebUrlList.aspx';", await Click(admin, "Manager/b2cWebUrlEdit.aspx",
            ("txtWebName", "苏宁易购"), ("txtWebUrl", "https://www.suning.com/%E5%AE%B6%E7%94%B5/"), ("txtContent", "家电网上商城"), ("ddlClass", "7c3e9a10-2b4d-4f6a-8e1c-000000000013"),
            ("txtLogo", "http://www.suning.com/logo.gif"), ("txtTags", "家电"), ("txtQQ", "10004"), ("txtSort", "5"), ("btnEdit", "保存")));
        var shop = XDocument.Load(DataFile("b2cWebUrl.xml")).Root!.Elements().Single(n => (string?)n.Attribute("WebName") == "苏宁易购");
        // The stored Url drops the trailing slash but keeps the percent escapes.
        Assert.Equal("https://www.suning.com/%E5%AE%B6%E7%94%B5", (string)shop.Attribute("Url")!);
        string id = (string)shop.Attribute("Id")!;
        // A shop added here starts unapproved, so the class index leaves it out.
        Assert.DoesNotContain("苏宁易购", await admin.GetStringAsync(shops));

        // Setting the audit radio to 1 approves the shop. PostBack keeps every other field as the
        // edit form shows it.
        Assert.Contains("alert('编辑成功');", await Click(admin, "Manager/b2cWebUrlEdit.aspx?Id=" + id, ("rdolstAuditState", "1"), ("btnEdit", "保存")));
        Assert.Contains("苏宁易购", await admin.GetStringAsync(shops));
    }

    [Fact]
    public async Task EditRefusesASortThatIsNoNumber()
    {
        var admin = await site.Admin();
        string before = File.ReadAllText(DataFile("b2cWebUrl.xml"));
        // "7a" fails the digit-only check, so the page alerts and the data file stays byte for
        // byte the same.
        Assert.Contains("alert('排序格式错误，只能为数字');", await Click(admin, "Manager/b2cWebUrlEdit.aspx?Id=4f8c2d6a-3e1b-4c7d-8a5f-000000000002", ("txtSort", "7a"), ("btnEdit", "保存")));
        Assert.Equal(before, File.ReadAllText(DataFile("b2cWebUrl.xml")));
    }

    [Fact]
    public async Task ListShowsTheShopsAndDeletesOne()
    {
        var admin = await site.Admin();
        string page = await admin.GetStringAsync("Manager/b2cWebUrlList.aspx");
        // Each row shows name, URL, the class name looked up from WebClass.xml and the audit state
        // text.
        Assert.Matches(new Regex(@"京东商城</td>\s*<td>http://www.jd.com</td>\s*<td>3c数码</td>\s*<td>已审核</td>"), page);
        Assert.Matches(new Regex(@"新蛋网</td>\s*<td>http://www.newegg.cn</td>\s*<td>3c数码</td>\s*<td>待审核</td>"), page);
        Assert.Contains("b2cWebUrlEdit.aspx?Id=4f8c2d6a-3e1b-4c7d-8a5f-000000000003", page);
        // Takes the first submit button after the row's name, which is that row's delete button,
        // and posts with only that button clicked.
        string delete = Regex.Match(page, "淘宝网.*?<input type=\"submit\" name=\"([^\"]+)\"", RegexOptions.Singleline).Groups[1].Value;
        Assert.DoesNotContain("淘宝网", await Click(admin, "Manager/b2cWebUrlList.aspx", (delete, "删除")));
        Assert.DoesNotContain("淘宝网", File.ReadAllText(DataFile("b2cWebUrl.xml")));
    }

    [Fact]
    public async Task CreateHtmlWritesWhatEachPageRenders()
    {
        var admin = await site.Admin();
        // Generation writes one .html per class for both the index and the shop index, plus one
        // per about-us entry, each named by its HtmlName attribute.
        Assert.Contains("alert('生成成功');", await Click(admin, "Manager/Static.aspx", ("Menu1$btnCreateHtml", "生成首页")));
        foreach (var node in XDocument.Load(DataFile("WebClass.xml")).Root!.Elements())
        {
            // Each static file must equal what the live page renders for the same Id.
            Assert.Equal(await admin.GetStringAsync("Index.aspx?PageId=" + node.Attribute("Id")!.Value), File.ReadAllText(Path.Combine(site.Folder, node.Attribute("HtmlName")!.Value + ".html")));
            Assert.Equal(await admin.GetStringAsync("b2c/Index.aspx?PageId=" + node.Attribute("Id")!.Value), File.ReadAllText(Path.Combine(site.Folder, "b2c", node.Attribute("HtmlName")!.Value + ".html")));
        }
        foreach (var node in XDocument.Load(DataFile("AboutUs.xml")).Root!.Elements())
            Assert.Equal(await admin.GetStringAsync("AboutUs.aspx?Id=" + node.Attribute("Id")!.Value), File.ReadAllText(Path.Combine(site.Folder, node.Attribute("HtmlName")!.Value + ".html")));
    }

    [Fact]
    public async Task DeleteHtmlRemovesTheStaticPages()
    {
        // Placeholder files in both folders give the delete something to remove.
        File.WriteAllText(Path.Combine(site.Folder, "zonghe.html"), "");
        File.WriteAllText(Path.Combine(site.Folder, "b2c", "zonghe.html"), "");
        Assert.Contains("alert('删除成功');", await Click(await site.Admin(), "Manager/Static.aspx", ("Menu1$btnDelete", "删除首页")));
        // Every .html file in the root and in b2c is gone, not only the placeholders.
        Assert.Empty(Directory.GetFiles(site.Folder, "*.html"));
        Assert.Empty(Directory.GetFiles(Path.Combine(site.Folder, "b2c"), "*.html"));
    }

    [Fact]
    public async Task BackupCopiesTheFourDataFiles()
    {
        // The backup folder must hold exactly four copies, one per listed data file; b2cWebUrl.xml
        // is not among them.
        Assert.Contains("alert('备份成功');", await Click(await site.Admin(), "Manager/Static.aspx", ("Menu1$btnbackup", "备份数据")));
        var copies = Directory.GetFiles(DataFile("BackUp"));
        Assert.Equal(4, copies.Length);
        foreach (string name in new[] { "AboutUs.xml", "FriendLink.xml", "WebClass.xml", "WebUrl.xml" })
            Assert.Equal(File.ReadAllText(DataFile(name)), File.ReadAllText(copies.Single(c => c.EndsWith(name))));
    }
}
