/*
 * Runs the branding receiver against a site given on the command line: the first argument is the
 * site URL, later arguments are web paths, and the last path is provisioned only after activation,
 * then branding is deactivated.
 */
using MasterPlus.ChildSiteInit;
using MasterPlus.Features.Branding;
using Microsoft.SharePoint;

SPSite site = new SPSite(args[0]);
string urlPath = args[0].TrimEnd('/') + "/";
// Stops before the last argument, which is kept for the web provisioned after activation.
for (int i = 1; i < args.Length - 1; i++)
{
    new SPWeb(site, urlPath + args[i]);
}

SPFeatureReceiverProperties properties = new SPFeatureReceiverProperties { Feature = new SPFeature { Parent = site } };
BrandingEventReceiver branding = new BrandingEventReceiver();
branding.FeatureActivated(properties);
if (args.Length > 1)
{
    new ChildSiteInit().WebProvisioned(new SPWebEventProperties { Web = new SPWeb(site, urlPath + args[args.Length - 1]) });
}
branding.FeatureDeactivating(properties);
