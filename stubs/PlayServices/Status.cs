// Stand-in for the Play services' Status: the outcome that a Result carries.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
