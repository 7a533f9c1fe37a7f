/*
 * When a web is provisioned in a site collection, copies the root web's master page, custom master
 * page, alternate CSS and logo URLs onto it, so the new site starts with the same branding.
 */
namespace MasterPlus.ChildSiteInit
{
    using System.Security.Permissions;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Security;
    using Microsoft.SharePoint.Utilities;
    using Microsoft.SharePoint.Workflow;
#pragma warning disable 1591

    /// <summary>
    /// SPWeb web events.
    /// </summary>
    public class ChildSiteInit : SPWebEventReceiver
    {
        public override void WebProvisioned(SPWebEventProperties properties)
        {
            var childSite = properties.Web;
            var rootSite = childSite.Site.RootWeb;

            childSite.MasterUrl = rootSite.MasterUrl;
            childSite.CustomMasterUrl = rootSite.CustomMasterUrl;
            childSite.AlternateCssUrl = rootSite.AlternateCssUrl;
            childSite.SiteLogoUrl = rootSite.SiteLogoUrl;

            // Saves the four copied settings; without this call the assignments stay on the
            // in-memory SPWeb only.
            childSite.Update();
        }
    }
#pragma warning restore 1591
}
