// Stand-in for the ads plugin's namespaces, which INAPPTest only imports (GoogleMobileAds.Api is
// also declared by src/GoogleMobileAds/Api/Mediation/MediationExtras.cs).
namespace GoogleMobileAds.Api
{
}

namespace GoogleMobileAds.Common
{
}
