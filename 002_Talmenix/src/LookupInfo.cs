/*
 * Serializable data holder for an app lookup result: a count plus an array of Result records. Each
 * record is a flat set of public fields for one app listing, such as store links, artwork and
 * screenshot URLs, version, price, seller, genres and minimum OS version.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

// AppStore API信息 https://developer.apple.com/library/archive/documentation/AudioVideo/Conceptual/iTuneSearchAPI/Searching.html#//apple_ref/doc/uid/TP40008658-CH5-SW4

[Serializable]
public class LookupInfo
{	
	/// <summary>
	/// Stored separately from the array, so it is not guaranteed to match results.Length.
	/// </summary>
	public int resultCount;
	public Result[] results;
	
	/// <summary>
	/// Nested so that each entry of results serializes as one flat object of public fields.
	/// </summary>
	[Serializable]
	public class Result
	{
		public string artistViewUrl;
		public string artworkUrl60;
		public string[] screenshotUrls;
		public string[] ipadScreenshotUrls;
		public string artworkUrl512;
		public string kind;
		public string[] features;
		public string[] supportedDevices;
		public string[] advisories;
		public bool isGameCenterEnabled;
		public string trackCensoredName;
		public string trackViewUrl;
		public string contentAdvisoryRating;
		public string artworkUrl100;
		public string[] languageCodesISO2A;
		/// <summary>
		/// Kept as text, unlike the int ids, so any size value is held as it was given.
		/// </summary>
		public string fileSizeBytes;
		public string trackContentRating;
		public string currency;
		public string wrapperType;
		public string version;
		public int artistId;
		public string artistName;
		public string[] genres;
		/// <summary>
		/// Numeric price, while formattedPrice keeps the display text with its currency.
		/// </summary>
		public float price;
		public string description;
		public int trackId;
		public string trackName;
		public string[] genreIds;
		public string releaseDate;
		public string sellerName;
		public string bundleId;
		public string primaryGenreName;
		public int primaryGenreId;
		public bool isVppDeviceBasedLicensingEnabled;
		public string formattedPrice;
		public string minimumOsVersion;
	}
}
