// Stand-in for the GameSparks SDK's responses (GameSparks.Api.Responses): errors, the new-player
// flag of a sign-in and the data a script event answers with.
using System.Collections.Generic;
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
    public class GSResponse
    {
        public GSData Errors { get; internal set; }
        public bool HasErrors => Errors != null;
        public GSData ScriptData { get; internal set; } = new GSData(new Dictionary<string, object>());
    }

    public class AuthenticationResponse : GSResponse
    {
        public bool? NewPlayer { get; internal set; }
    }

    public class LogEventResponse : GSResponse { }
}
