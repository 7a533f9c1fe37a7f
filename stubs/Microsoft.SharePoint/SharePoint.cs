// Stand-in for the SharePoint object model: only what MasterPlus and its example call.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public class SPSite
    {
        public SPSite(string url)
        {
            RootWeb = new SPWeb(this, url);
        }

        public SPWeb RootWeb { get; }
        public List<SPWeb> AllWebs { get; } = new List<SPWeb>();
    }

    public class SPWeb : IDisposable
    {
        public SPWeb(SPSite site, string url)
        {
            Site = site;
            ServerRelativeUrl = url;
            site.AllWebs.Add(this);
        }

        public SPSite Site { get; }
        public string ServerRelativeUrl { get; }
        public string MasterUrl { get; set; }
        public string CustomMasterUrl { get; set; }
        public string AlternateCssUrl { get; set; }
        public string SiteLogoUrl { get; set; }
        public string CustomJavaScriptFileUrl { get; set; }
        public int UIVersion { get; set; }

        /// <summary>
        /// Only writes the web's URL and branding fields as one pipe-separated console line, where
        /// SharePoint saves the changes to the content database.
        /// </summary>
        public void Update()
        {
            Console.WriteLine(string.Join("|", ServerRelativeUrl, MasterUrl, CustomMasterUrl, AlternateCssUrl, SiteLogoUrl, CustomJavaScriptFileUrl, UIVersion));
        }

        /// <summary>
        /// Only writes a console line here; SharePoint's Dispose releases the web's resources.
        /// </summary>
        public void Dispose()
        {
            Console.WriteLine(ServerRelativeUrl + "|disposed");
        }
    }

    public class SPFeature
    {
        public object Parent { get; set; }
    }

    public class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; set; }
    }

    public class SPWebEventProperties
    {
        public SPWeb Web { get; set; }
    }

    public abstract class SPFeatureReceiver
    {
        public abstract void FeatureActivated(SPFeatureReceiverProperties properties);
        public abstract void FeatureDeactivating(SPFeatureReceiverProperties properties);
    }

    public abstract class SPWebEventReceiver
    {
        public abstract void WebProvisioned(SPWebEventProperties properties);
    }
}

namespace Microsoft.SharePoint.Security
{
    internal class Placeholder
    {
    }
}

namespace Microsoft.SharePoint.Utilities
{
    internal class Placeholder
    {
    }
}

namespace Microsoft.SharePoint.Workflow
{
    internal class Placeholder
    {
    }
}
