/*
 * When a web is provisioned, copies the site collection root web's master page, custom master
 * page, alternate CSS, logo and custom JavaScript URLs onto the new web so it matches the root.
 */
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;

namespace MasterPlus.ChildSiteInit
{
    public class ChildSiteInit : SPWebEventReceiver
    {
        public override void WebProvisioned(SPWebEventProperties properties)
        {
            SPWeb newWeb = properties.Web;
            SPWeb rootWeb = newWeb.Site.RootWeb;
            newWeb.MasterUrl = rootWeb.MasterUrl;
            newWeb.CustomMasterUrl = rootWeb.CustomMasterUrl;
            newWeb.AlternateCssUrl = rootWeb.AlternateCssUrl;
            newWeb.SiteLogoUrl = rootWeb.SiteLogoUrl;
            newWeb.CustomJavaScriptFileUrl = rootWeb.CustomJavaScriptFileUrl;
            // Without Update these property changes stay in memory and are not saved.
            newWeb.Update();
        }
    }
}
