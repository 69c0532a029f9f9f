// Stand-in for the Chartboost SDK's CBImpressionError: why an ad did not load.
namespace ChartboostSDK
{
    public enum CBImpressionError
    {
        NoAdFound
    }
}
