/*
 * Reply signature delivering error and a list of BannerInfo entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool RequestBannerInfoDelegate(HostID remote, RmiContext rmiContext, short error, List<BannerInfo> bannerList);
