// Stand-in for the GameSparks SDK's requests (GameSparks.Api.Requests): device sign-in and script
// events with their attributes. The backend answers each on a later frame.
using System;
using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
    public class DeviceAuthenticationRequest
    {
        /// <summary>
        /// Unlike the SDK's request, this one sends no device details; only GSBackend's
        /// AccountExists flag decides whether the player is new.
        /// </summary>
        public void Send(Action<AuthenticationResponse> callback) =>
            GSBackend.Answer(() => GSBackend.Authenticate(), r => callback(r));
    }

    public class LogEventRequest
    {
        string key;
        readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public LogEventRequest SetEventKey(string eventKey)
        {
            key = eventKey;
            return this;
        }

        public LogEventRequest SetEventAttribute(string name, long value)
        {
            attributes[name] = value;
            return this;
        }

        public LogEventRequest SetEventAttribute(string name, string value)
        {
            attributes[name] = value;
            return this;
        }

        public void Send(Action<LogEventResponse> callback) =>
            GSBackend.Answer(() => GSBackend.Event(key, attributes), r => callback?.Invoke(r));
    }
}
