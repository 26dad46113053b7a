using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The session context of the Enterprise web app: the signed-in user and the work in hand, plus
    /// the messages carried over to the next page.
    /// </summary>
    public class WebSessionContext : SessionContext
    {
        public SessionAppErrors AppErrors { get; } = new SessionAppErrors();

        public List<string> DocumentNameArray { get; set; } = new List<string>();

        /// <summary>The context handed to the services: this object, so their changes are kept.</summary>
        public SessionContext ToSessionContext()
        {
            return this;
        }

        /// <summary>Takes over the values of a context that a service returned.</summary>
        public void FromSessionContextVO(SessionContext context)
        {
            if (context == null || ReferenceEquals(context, this))
                return;
            foreach (PropertyInfo property in typeof(SessionContext).GetProperties())
                property.SetValue(this, property.GetValue(context));
        }
    }

    /// <summary>The messages a page leaves for the next one (never null: Set(null) empties it).</summary>
    public class SessionAppErrors
    {
        private AppErrors errors = new AppErrors();

        public AppErrors Get() { return errors; }

        public void Set(AppErrors value) { errors = value ?? new AppErrors(); }

        public void Clear() { errors = new AppErrors(); }

        public void AddAppError(AppError error) { errors.addAppError(error); }

        public void AddAppError(string message) { errors.addAppError(message); }

        public void AddAppErrors(AppErrors more) { errors.addAppErrors(more); }
    }

    public static class SessionContextExtensions
    {
        private const string Marker = "WebSessionContext";

        /// <summary>As long as the session's idle time-out (20 minutes, ASP.NET Core's default).</summary>
        private static readonly TimeSpan IdleTimeout = TimeSpan.FromMinutes(20);

        // The contexts stay in this process's memory, keyed by session id, so what a request changes
        // in its context is there for the next request of the session without saving it back.
        private static readonly MemoryCache Contexts = new MemoryCache(new MemoryCacheOptions());

        /// <summary>The session's context; a new session gets an empty one (no user signed in).</summary>
        public static WebSessionContext GetSessionContext(this ISession session)
        {
            Establish(session);
            return Contexts.GetOrCreate(session.Id, entry =>
            {
                entry.SlidingExpiration = IdleTimeout;
                return new WebSessionContext();
            });
        }

        /// <summary>Replaces the session's context (at sign-in).</summary>
        public static void SetSessionContext(this ISession session, WebSessionContext context)
        {
            Establish(session);
            Contexts.Set(session.Id, context, new MemoryCacheEntryOptions { SlidingExpiration = IdleTimeout });
        }

        /// <summary>A value in the session makes the session cookie go out, so the id stays the same.</summary>
        private static void Establish(ISession session)
        {
            if (session.GetString(Marker) == null)
                session.SetString(Marker, "1");
        }
    }
}
