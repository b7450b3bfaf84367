/*
 * Serializable settings record for one app, filled from JSON through its public fields;
 * GameDownloader.URLPrefix reads it from Resources/AppResInfo.json with LitJson and keeps only
 * ab_urlprefix as the content server prefix.
 */
using System;
using System.Collections.Generic;

namespace MainApp
{
    /// <summary>
    /// 一个应用的资源信息：版本、资源校验码、图标、广告图、下载地址、显示名和购买方式。
    /// </summary>
    [Serializable]
    public class AppResInfo
    {
        public long version;
        public string minMainVersion;
        public string md5_AssetBundle;
        public string md5_ResourcesManifest_cfg;
        public IconInfo icon;
        public List<AdPicInfo> adPic;
        public string url_prefix;
        public string ab_urlprefix;
        public string showName;
        public int purchase_type;
    }

    [Serializable]
    public class IconInfo
    {
    }

    [Serializable]
    public class AdPicInfo
    {
    }
}
