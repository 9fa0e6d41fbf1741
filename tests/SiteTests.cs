/*
 * Drives the running site over HTTP and checks both the HTML it returns and the SpaceLaunches
 * collections it writes and reads. The Site fixture starts the site once for the whole class. Most
 * tests share one client that does not follow redirects. Two tests change MongoDB directly, and
 * the timer test puts LaunchSchedules back in a finally block so that later tests still find the
 * launches loaded from the JSON file. Submit and HiddenFields replay a Web Forms postback by
 * copying the hidden fields of a page they have just fetched.
 */
using System.Net;
using System.Text.RegularExpressions;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using Xunit;

namespace SpaceLaunch.Tests
{
    public class SiteTests : IClassFixture<Site>
    {
        /// <summary>
        /// Matches a countdown as the page renders it, for example "3 Days 4 Hours 5 Minutes 6
        /// Seconds". The tests use it to count countdowns and to remove them where timing makes two
        /// fetches differ.
        /// </summary>
        private const string Countdown = @"\d+ Days \d+ Hours \d+ Minutes \d+ Seconds";
        /// <summary>
        /// Redirects are not followed, so a test can check a response's Location header instead of
        /// the page it points to.
        /// </summary>
        private static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

        [Theory]
        [InlineData("/About.aspx", "<h2>About</h2>")]
        [InlineData("/Contact.aspx", "<h2>Contact</h2>")]
        public async Task MarkupPagesRenderInsideTheSiteMaster(string path, string content)
        {
            string html = await client.GetStringAsync(Site.Url + path);
            Assert.Contains(content, html);
            Assert.Contains("<nav>", html);
        }

        [Fact]
        public async Task SubmittingALocationKeepsOnlyTheLatestAndOpensTheSchedule()
        {
            var users = new MongoClient().GetDatabase("SpaceLaunches").GetCollection<BsonDocument>("Users");
            var response = await Submit("51.5", "-0.12");
            Assert.Equal("/MainDisplay.aspx", response.Headers.Location.OriginalString);
            // Assert.Single after each of two submits shows that a submit replaces the stored
            // visitor and does not add a second one. The empty submit shows that blank fields are
            // stored as empty strings.
            Assert.Equal(new BsonDocument { { "Latitude", "51.5" }, { "Longitude", "-0.12" } }, Assert.Single(users.Find(new BsonDocument()).ToList())["Location"]);
            await Submit("", "");
            Assert.Equal(new BsonDocument { { "Latitude", "" }, { "Longitude", "" } }, Assert.Single(users.Find(new BsonDocument()).ToList())["Location"]);
        }

        [Fact]
        public async Task TheSchedulePageShowsTheFiveLaunches()
        {
            string html = await client.GetStringAsync(Site.Url + "/MainDisplay.aspx");
            foreach (var launch in BsonSerializer.Deserialize<BsonArray>(File.ReadAllText(Site.Root + "src/App_Data/LaunchSchedules.json")))
            {
                Assert.Contains($"<img src=\"{launch["Rocket"]["ImageURL"]}\"", html);
                Assert.Contains($">{launch["Name"]}</h3>", html);
                Assert.Contains($">T-0: {launch["WindowStart"]}</p>", html);
                Assert.Contains($">{launch["Location"]["Pads"][0]["Name"]}</p>", html);
                Assert.Contains($">{launch["Missions"][0]["Description"]}</p>", html);
            }
            Assert.Equal(5, Regex.Matches(html, $">{Countdown}</p>").Count);
        }

        [Fact]
        public async Task TheTimerRefreshesTheCountdownsByPartialPostback()
        {
            string html = await client.GetStringAsync(Site.Url + "/MainDisplay.aspx");
            var form = HiddenFields(html);
            // The form key is read from the page's _initialize call. Its value gives the update
            // panel and the control that triggers it, separated by a bar.
            form[Regex.Match(html, @"_initialize\('([^']+)'").Groups[1].Value] = "ctl00$MainContent$UpdatePanel1|ctl00$MainContent$Timer1";
            form["__EVENTTARGET"] = "ctl00$MainContent$Timer1";
            form["__ASYNCPOST"] = "true";
            Func<Task<string>> tick = async () =>
            {
                var request = new HttpRequestMessage(HttpMethod.Post, Site.Url + "/MainDisplay.aspx") { Content = new FormUrlEncodedContent(form) };
                request.Headers.Add("X-MicrosoftAjax", "Delta=true");
                return await (await client.SendAsync(request)).Content.ReadAsStringAsync();
            };
            // Waits just over one second so every countdown has moved on, which the NotEqual check
            // below needs.
            await Task.Delay(1100);
            string delta = await tick();
            Assert.Contains("|updatePanel|ctl00_MainContent_UpdatePanel1|", delta);
            Assert.Equal(5, Regex.Matches(delta, Countdown).Count);
            Assert.NotEqual(Regex.Match(html, Countdown).Value, Regex.Match(delta, Countdown).Value);

            // Swaps in one bare launch to show that a tick reads the collection again. The finally
            // block restores the saved documents even if the assert fails.
            var launches = new MongoClient().GetDatabase("SpaceLaunches").GetCollection<BsonDocument>("LaunchSchedules");
            var all = launches.Find(new BsonDocument()).ToList();
            launches.Database.DropCollection("LaunchSchedules");
            launches.InsertOne(new BsonDocument { { "Name", "Soyuz" }, { "WindowStart", "May 1, 2028 00:00:00 UTC" }, { "Rocket", new BsonDocument() }, { "Location", new BsonDocument() } });
            try
            {
                Assert.Contains(">Soyuz</h3>", await tick());
            }
            finally
            {
                launches.Database.DropCollection("LaunchSchedules");
                launches.InsertMany(all);
            }
        }

        [Fact]
        public async Task APageAnswersAtItsPathWithoutTheExtension()
        {
            // The countdowns, input values, form action and ReturnUrl can differ between two
            // fetches, so they are blanked before the pages are compared.
            const string varying = Countdown + "|value=\"[^\"]*\"|action=\"[^\"]*\"|ReturnUrl=[^\"]*";
            string friendly = await client.GetStringAsync(Site.Url + "/MainDisplay");
            Assert.Contains(">SLS Block 1 | Artemis III<", friendly);
            Assert.Equal(Regex.Replace(await client.GetStringAsync(Site.Url + "/MainDisplay.aspx"), varying, ""), Regex.Replace(friendly, varying, ""));
        }

        [Fact]
        public async Task AMobileBrowserGetsTheMobileMasterAndCanSwitchToDesktop()
        {
            // A separate client that follows redirects and keeps cookies by default. The switch
            // link sets the view cookie and then redirects, so the final URI must be the original
            // path with its query.
            using var browser = new HttpClient();
            browser.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148");
            string mobile = await browser.GetStringAsync(Site.Url + "/About?x=1");
            Assert.Contains("name=\"viewport\"", mobile);
            string link = Regex.Match(mobile, "Mobile view \\| <a href=\"([^\"]+)\">Switch to Desktop</a>").Groups[1].Value;
            var desktop = await browser.GetAsync(Site.Url + WebUtility.HtmlDecode(link));
            Assert.Equal("/About?x=1", desktop.RequestMessage.RequestUri.PathAndQuery);
            Assert.Contains("<nav>", await desktop.Content.ReadAsStringAsync());
        }

        private static async Task<HttpResponseMessage> Submit(string latitude, string longitude)
        {
            // Posts the home page's hidden fields along with the button's name, which Web Forms
            // needs to raise the click.
            var form = HiddenFields(await client.GetStringAsync(Site.Url + "/"));
            form["ctl00$MainContent$userLat"] = latitude;
            form["ctl00$MainContent$userLon"] = longitude;
            form["ctl00$MainContent$SubmitBtn0"] = "Show launches";
            return await client.PostAsync(Site.Url + "/Default.aspx", new FormUrlEncodedContent(form));
        }

        private static Dictionary<string, string> HiddenFields(string html)
        {
            // The pattern expects the attributes in the order type, name, id, value. Values are
            // HTML-decoded because FormUrlEncodedContent encodes them again.
            return Regex.Matches(html, "type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        }
    }
}
