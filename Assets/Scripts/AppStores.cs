/*
 * Enumerates seven app store names as values of one type.
 */
using UnityEngine;

public enum AppStores
{
	google,
	amazon,
	ios,
	slideme,
	opera,
	samsung,
	mobango
}
