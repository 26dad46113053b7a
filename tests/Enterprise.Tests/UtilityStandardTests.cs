/*
 * Tests the shared utility library directly, without the web host: the error collection and its
 * filters, the logger, and the version label. Two tests replace global state, Serilog's static
 * logger and Constants.Configuration, and leave it replaced. That is why the assembly runs its
 * tests one at a time.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Configuration;
using Serilog;
using ILogEventSink = Serilog.Core.ILogEventSink;
using Serilog.Events;
using Utility.Standard.Util;
using Xunit;

// Serilog's static logger and the settings are global: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    public class UtilityStandardTests
    {
        [Fact]
        public void AppErrorsSkipsBlankAndDuplicateTextAndMergesWithoutRepeats()
        {
            AppErrors errors = new AppErrors();
            errors.addAppError("");
            Assert.Equal(0, errors.size());
            Assert.False(errors.isErrorFound());

            errors.addAppError("Account not found");
            // Text that differs only in case counts as the same error, so the second add is
            // ignored.
            errors.addAppError("ACCOUNT NOT FOUND");
            Assert.Equal(1, errors.size());
            Assert.True(errors.isErrorFound());

            AppErrors more = new AppErrors();
            more.addAppError(new AppError("Check the date", false));
            more.addAppError("account not found");
            // Merging keeps the existing entries first and skips any incoming text already present
            // in any case. Of the two entries in more, only Check the date is added.
            errors.addAppErrors(more);
            Assert.Equal(new[] { "Account not found", "Check the date" }, MessagesOf(errors));

            // With true as the second argument, the merge adds every entry without the duplicate
            // check: 2 existing + 2 from more = 4.
            errors.addAppErrors(more, true);
            Assert.Equal(4, errors.size());
        }

        [Fact]
        public void ExtractSplitsErrorsOverridableErrorsAndMessages()
        {
            AppErrors errors = new AppErrors();
            errors.addAppError(new AppError("Hard error"));
            errors.addAppError(new AppError("May be overridden", true, true));
            errors.addAppError(new AppError("Just a warning", false));

            // AppError with text alone is a hard error. Passing false makes it a plain message,
            // and true, true makes it an overridable error. Each extract returns only its own
            // kind.
            Assert.Equal(new[] { "Hard error" }, MessagesOf(Constants.AppUtil.extractErrors(errors)));
            Assert.Equal(new[] { "May be overridden" }, MessagesOf(Constants.AppUtil.extractOverridableErrors(errors)));
            Assert.Equal(new[] { "Just a warning" }, MessagesOf(Constants.AppUtil.extractMessages(errors)));
            Assert.Contains("May be overridden", Constants.AppUtil.extractString(errors));

            AppErrors warningsOnly = new AppErrors();
            warningsOnly.addAppError(new AppError("Just a warning", false));
            // extractErrors returns null, not an empty collection, when there is no hard error,
            // even if messages exist.
            Assert.Null(Constants.AppUtil.extractErrors(warningsOnly));
            Assert.Null(Constants.AppUtil.extractErrors(new AppErrors()));
        }

        [Fact]
        public void AppLoggerWritesThroughSerilog()
        {
            List<LogEvent> events = new List<LogEvent>();
            // The minimum level is Debug, so the info call is not filtered. AppLogger is built
            // after the swap, so its output reaches this list.
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug().WriteTo.Sink(new ListSink(events)).CreateLogger();

            AppLogger logger = new AppLogger(typeof(UtilityStandardTests));
            logger.info("saved");
            logger.fatal("failed", new System.InvalidOperationException("boom"));

            Assert.Equal(2, events.Count);
            Assert.Equal(LogEventLevel.Information, events[0].Level);
            Assert.Equal("saved", events[0].RenderMessage());
            Assert.Equal(LogEventLevel.Fatal, events[1].Level);
            // fatal attaches the exception to the event's Exception property instead of folding it
            // into the message text.
            Assert.Equal("boom", events[1].Exception.Message);
        }

        [Fact]
        public void ApplicationVersionLabelCarriesBaseBuildDateEnvironmentAndFix()
        {
            Constants.Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["UtilSettings:Version"] = "2.3|7",
                ["UtilSettings:DeploymentEnvironmentVariable"] = "QA",
            }).Build();

            string label = ApplicationVersion.getApplicationVersion();

            // The setting splits at the bar into base 2.3 and fix 7. The label is the base, a
            // fixed suffix, the date in parentheses, the environment, and the fix after a dash.
            // The date is matched only by its shape because it varies.
            Assert.Matches(new Regex(@"^2\.3\.5209eacf1 \(\d\d/\d\d/\d{4}\) \| QA - 7$"), label);
        }

        private static string[] MessagesOf(AppErrors errors)
        {
            return System.Array.ConvertAll(errors.getIrpError(), e => e.getMessage());
        }

        private class ListSink : ILogEventSink
        {
            private readonly List<LogEvent> events;
            public ListSink(List<LogEvent> events) { this.events = events; }
            /// <summary>
            /// Adds each event to the caller's list at once, so the assertions can read it right
            /// after logging.
            /// </summary>
            public void Emit(LogEvent logEvent) { events.Add(logEvent); }
        }
    }
}
