/*
 * Device kinds that DevicePlatform reports to pick a screen layout.
 */
namespace Pelmevia.Mobile.Utility
{
    public enum WtMobileDevices
    {
        Pocket_PC,
        Symbol_MC9090
    }
}
