/*
 * Applies or removes branding across a site collection when this feature is activated or
 * deactivated. Both handlers build a base path from the root web's server-relative URL, then set
 * master page, CSS and logo URLs on every web and save each one. Activation points them at the
 * custom master page, stylesheet and logo; deactivation restores v4.master and clears the CSS and
 * logo.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;

namespace MasterPlus.Features.Branding
{
    [Guid("57ee25ee-93d9-42d9-84bc-b6b1ca17a6ac")]
    public class BrandingEventReceiver : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            SPSite site = properties.Feature.Parent as SPSite;

            if (site != null)
            {
                SPWeb rootWeb = site.RootWeb;
                string urlPath = rootWeb.ServerRelativeUrl;
                // Ensures a trailing slash before appending catalog paths, so "/sites/a" becomes
                // "/sites/a/" while "/" stays "/".
                if (!urlPath.EndsWith("/"))
                {
                    urlPath += "/";
                }
                foreach (SPWeb web in site.AllWebs)
                {
                    web.MasterUrl = urlPath + "_catalogs/masterpage/galdaDex.master";
                    web.CustomMasterUrl = urlPath + "_catalogs/masterpage/galdaDex.master";
                    web.AlternateCssUrl = urlPath + "SiteAssets/css/galdaDex.css";
                    web.SiteLogoUrl = urlPath + "SiteAssets/Images/galdadexBannerLogo.png";
                    web.UIVersion = 4; //Needs to be added for 2010 Style / OOTB Look
                    web.Update();
                    // AllWebs hands out a new SPWeb per iteration, so each one is disposed after
                    // it has been saved.
                    web.Dispose();
                }
            }

        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            SPSite site = properties.Feature.Parent as SPSite;

            if (site != null)
            {
                SPWeb rootWeb = site.RootWeb;
                string urlPath = rootWeb.ServerRelativeUrl;
                if (!urlPath.EndsWith("/"))
                {
                    urlPath += "/";
                }
                foreach (SPWeb web in site.AllWebs)
                {
                    web.MasterUrl = urlPath + "_catalogs/masterpage/v4.master";
                    web.CustomMasterUrl = urlPath + "_catalogs/masterpage/v4.master";
                    web.AlternateCssUrl = ""; 
                    web.SiteLogoUrl = "";
                    web.Update();
                    web.Dispose();
                }
            }
        }
    }
}
