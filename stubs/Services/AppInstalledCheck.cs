// Stand-in for the phone's check of installed apps (not its code): the apps named, comma-separated,
// in the environment variable INSTALLED_PACKAGES count as installed.
using System;
using System.Linq;

public static class AppInstalledCheck
{
	public static bool CheckInstalledPackage(string packageName) =>
		(Environment.GetEnvironmentVariable("INSTALLED_PACKAGES") ?? "").Split(',').Select(p => p.Trim()).Contains(packageName);
}
