/*
 * Holds the ad network and the promo items for one app. The XElement constructor reads the network
 * from an attribute and builds a PromoItem from each child element; DownloadImages then fetches
 * pictures for the enabled items.
 */
using System;
using System.Security.Policy;
using System.Xml.Linq;
using System.Collections.Generic;

namespace UnityGameApp
{
    public class ApplicationSettings
    {
        public List<PromoItem> PromoItems;
        public AdNetworks AdNetwork;

        public ApplicationSettings()
        {
            PromoItems = new List<PromoItem>();
        }

        public ApplicationSettings(XElement element)
        {
            // Enum.Parse is case-sensitive and sits outside the try, so a missing attribute or an
            // unknown network name throws out of the constructor.
            AdNetwork = (AdNetworks)Enum.Parse(typeof(AdNetworks), element.Attribute("network").Value);
            PromoItems = new List<PromoItem>();
            // A child that fails to parse ends the loop: items added before it are kept, and the
            // ones after it are dropped.
            try
            {
                var elems = element.Elements();
                foreach (var elem in elems)
                {
                    PromoItems.Add(new PromoItem(elem));
                }
            }
            catch (Exception)
            {
                
            }
        }

        public void DownloadImages()
        {
            foreach (var item in PromoItems)
            {
                if (item.Enabled == true)
                {
                    item.DownloadImage();
                }
            }
        }
    }
}
