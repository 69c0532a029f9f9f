// Stand-in for the Google Analytics plugin's AppViewHitBuilder.
public class AppViewHitBuilder
{
    internal string ScreenName;

    public AppViewHitBuilder SetScreenName(string screenName)
    {
        ScreenName = screenName;
        return this;
    }
}
