// Stand-in for the sign-in service (Google Play Games), which can't be had here: never signed in unless
// a test sets SignedIn.
public class PlayGameServicesHandler
{
    public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler();

    public bool SignedIn;

    public bool IsSignedIn()
    {
        return SignedIn;
    }
}
