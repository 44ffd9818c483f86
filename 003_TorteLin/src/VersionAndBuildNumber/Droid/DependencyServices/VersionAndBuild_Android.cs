/*
 * Reads the package info once at construction and exposes its version name and version code, as a
 * string, to the shared code through the dependency service.
 */
using Android.Content.PM;

using TorteLin.CustomControls;

[assembly: Xamarin.Forms.Dependency(typeof(VersionAndBuildNumber.Droid.DependencyServices.VersionAndBuild_Android))]

namespace VersionAndBuildNumber.Droid.DependencyServices
{
    public class VersionAndBuild_Android : IAppVersionAndBuild
    {
        PackageInfo _appInfo;

        public VersionAndBuild_Android()
        {
            var context = Android.App.Application.Context;
            // Flags 0 asks for no optional package details.
            _appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
        }

        public string GetVersionNumber()
        {
            return _appInfo.VersionName;
        }

        public string GetBuildNumber()
        {
            return _appInfo.VersionCode.ToString();
        }
    }
}
