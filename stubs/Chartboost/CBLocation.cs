// Stand-in for the Chartboost SDK's CBLocation: a named place in the game where an ad shows.
namespace ChartboostSDK
{
    public class CBLocation
    {
        private readonly string _name;

        private CBLocation(string name)
        {
            _name = name;
        }

        public static readonly CBLocation Default = new CBLocation("Default");

        public override string ToString()
        {
            return _name;
        }
    }
}
