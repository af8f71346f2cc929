// Stand-in for the PlayFab client SDK's PlayFabError, PlayFabErrorCode and PlayFabSettings
// (namespace PlayFab): the error the local server answers with, and the title id the game sets.
using System.Collections.Generic;
using System.Text;

namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        Unknown = 1,
        InvalidParams = 1000,
        AccountNotFound = 1001,
        NameNotAvailable = 1058,
        NotAuthenticated = 1074,
        InvalidTitleId = 1004
    }

    public class PlayFabError
    {
        public int HttpCode;
        public string HttpStatus;
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;
        public object CustomData;

        public string GenerateErrorReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ErrorMessage);
            if (ErrorDetails != null)
            {
                foreach (KeyValuePair<string, List<string>> pair in ErrorDetails)
                {
                    sb.Append('\n').Append(pair.Key).Append(": ").Append(string.Join(", ", pair.Value));
                }
            }
            return sb.ToString();
        }
    }

    public static class PlayFabSettings
    {
        public static string TitleId;
    }
}
