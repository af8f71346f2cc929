// Stand-in for the PlayFab client SDK's PlayFabError and PlayFabSettings (namespace PlayFab): the
// error the local server answers with, and the title id the game sets.
namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;

        public string GenerateErrorReport()
        {
            return ErrorMessage;
        }
    }

    public static class PlayFabSettings
    {
        public static string TitleId;
    }
}
