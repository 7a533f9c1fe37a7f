/*
 * Receiver tests capture console output, so the stub's Update and Dispose lines become the
 * observable result. Each test builds sites and webs, runs a receiver and compares the exact text,
 * including line order.
 */
using System;
using System.IO;
using MasterPlus.Features.Branding;
using Microsoft.SharePoint;
using Xunit;

namespace MasterPlus.Tests
{
    public class ReceiverTests
    {
        /// <summary>
        /// Collects every line the stub's Update and Dispose write during one test.
        /// </summary>
        private readonly StringWriter saved = new StringWriter();

        public ReceiverTests()
        {
            // xUnit builds a new instance for each test method, so each test starts with an empty
            // writer.
            Console.SetOut(saved);
        }

        /// <summary>
        /// The parent may be a site or a web; the receivers react differently to each.
        /// </summary>
        private static SPFeatureReceiverProperties Feature(object parent)
        {
            return new SPFeatureReceiverProperties { Feature = new SPFeature { Parent = parent } };
        }

        [Fact]
        public void ActivationBrandsEveryWebUnderOneSlash()
        {
            SPSite site = new SPSite("/");
            new SPWeb(site, "/team");
            new BrandingEventReceiver().FeatureActivated(Feature(site));
            new BrandingEventReceiver().FeatureActivated(Feature(new SPSite("/sites/x")));

            // {0} is the web URL and {1} the site URL with one trailing slash. Site "/" stays "/",
            // while "/sites/x" becomes "/sites/x/". The empty field is the script URL, followed by
            // UIVersion 4.
            string branded = "{0}|{1}_catalogs/masterpage/galdaDex.master|{1}_catalogs/masterpage/galdaDex.master|{1}SiteAssets/css/galdaDex.css|{1}SiteAssets/Images/galdadexBannerLogo.png||4\n{0}|disposed\n";
            // The order follows the webs' construction: "/" and "/team" of the first site, then
            // the root of the second, each updated and then disposed.
            Assert.Equal(string.Format(branded, "/", "/") + string.Format(branded, "/team", "/") + string.Format(branded, "/sites/x", "/sites/x/"), saved.ToString());
        }

        [Fact]
        public void DeactivationRestoresV4Master()
        {
            SPSite site = new SPSite("/sites/x");
            new SPWeb(site, "/sites/x/team") { AlternateCssUrl = "s", SiteLogoUrl = "l" };
            new BrandingEventReceiver().FeatureDeactivating(Feature(site));

            // The values set to s and l must come out empty, with both master URLs pointing at
            // v4.master under the site URL.
            string restored = "{0}|/sites/x/_catalogs/masterpage/v4.master|/sites/x/_catalogs/masterpage/v4.master||||0\n{0}|disposed\n";
            Assert.Equal(string.Format(restored, "/sites/x") + string.Format(restored, "/sites/x/team"), saved.ToString());
        }

        [Fact]
        public void FeatureOnAWebChangesNothing()
        {
            // The parent is a web, not a site, so empty output means neither receiver updates or
            // disposes anything.
            SPFeatureReceiverProperties properties = Feature(new SPSite("/").RootWeb);
            new BrandingEventReceiver().FeatureActivated(properties);
            new BrandingEventReceiver().FeatureDeactivating(properties);

            Assert.Empty(saved.ToString());
        }

        [Fact]
        public void ProvisionedWebTakesRootBranding()
        {
            SPSite site = new SPSite("/sites/x");
            site.RootWeb.MasterUrl = "m";
            site.RootWeb.CustomMasterUrl = "c";
            site.RootWeb.AlternateCssUrl = "s";
            site.RootWeb.SiteLogoUrl = "l";
            site.RootWeb.CustomJavaScriptFileUrl = "j";
            SPWebEventProperties properties = new SPWebEventProperties { Web = new SPWeb(site, "/sites/x/new") };
            new MasterPlus.ChildSiteInit.ChildSiteInit().WebProvisioned(properties);

            // One line for the new web with the root's values copied, and no disposed line, so the
            // provisioned web is updated but not disposed.
            Assert.Equal("/sites/x/new|m|c|s|l|j|0\n", saved.ToString());
        }
    }
}
