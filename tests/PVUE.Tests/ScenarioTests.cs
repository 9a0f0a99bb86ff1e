using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Newtonsoft.Json.Linq;
using PVUE.Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PVUE.Tests
{
    /// <summary>
    /// Runs each scenario file through the example's runner and checks every step against its
    /// "expect": the calls (path and a subset of the request), finished, the event, a subset of
    /// the fields, and an exception text where one is expected (none otherwise).
    /// </summary>
    public class ScenarioTests
    {
        public ScenarioTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public static IEnumerable<object[]> Files() =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Scenarios"), "*.json").Select(f => new object[] { Path.GetFileName(f) });

        [Theory]
        [MemberData(nameof(Files))]
        public void Scenario_steps_do_what_they_expect(string file)
        {
            var scenario = ScenarioRunner.Load(Path.Combine(AppContext.BaseDirectory, "Scenarios", file));
            var reports = ScenarioRunner.Run(scenario);
            var steps = (JArray)scenario["steps"];
            for (int i = 0; i < steps.Count; i++)
            {
                var expect = steps[i]["expect"] as JObject;
                if (expect == null) continue;
                var report = reports[i];
                var where = file + " step " + i + " (" + steps[i]["action"] + ")";
                if (expect["exception"] == null) Assert.True(report["exception"] == null, where + " threw " + report["exception"]);
                else Assert.Contains((string)expect["exception"], (string)report["exception"] ?? "");
                foreach (var part in expect.Properties().Where(p => p.Name != "exception"))
                    Match(part.Value, report[part.Name], where + " " + part.Name);
            }
        }

        /// <summary>Every service action fires errorEvent with the error code on an error reply.</summary>
        public static IEnumerable<object[]> ServiceActions() =>
            typeof(SetUIText).Assembly.GetTypes()
                .Where(t => typeof(FsmStateAction).IsAssignableFrom(t) && t.GetField("errorEvent")?.FieldType == typeof(FsmEvent) && t.GetField("error")?.FieldType == typeof(FsmString))
                .Select(t => new object[] { t.Name });

        [Theory]
        [MemberData(nameof(ServiceActions))]
        public void Error_reply_sets_error_and_fires_errorEvent(string action)
        {
            var step = new JObject
            {
                ["action"] = action,
                ["fields"] = ErrorPathInputs[action]?.DeepClone() ?? new JObject(),
                ["replies"] = new JArray(new JObject { ["error"] = "InvalidParams", ["errorMessage"] = "bad input" })
            };
            ((JObject)step["fields"])["errorEvent"] = "failed";
            var report = ScenarioRunner.Run(new JObject { ["steps"] = new JArray(step) })[0];
            Assert.True(report["exception"] == null, action + " threw " + report["exception"]);
            if (!((JArray)report["calls"]).Any()) return; // a helper action: it calls no service
            Assert.Equal("failed", (string)report["event"]);
            Assert.Equal("InvalidParams", (string)report["fields"]["error"]);
        }

        /// <summary>
        /// The inputs an action needs to reach its call (the defaults serve the others), from the
        /// "errorPathInputs" of the scenario files.
        /// </summary>
        private static readonly JObject ErrorPathInputs = new JObject(
            Files().SelectMany(f => (ScenarioRunner.Load(Path.Combine(AppContext.BaseDirectory, "Scenarios", (string)f[0]))["errorPathInputs"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>()));

        internal static void Match(JToken expected, JToken actual, string where)
        {
            if (expected is JObject eo)
            {
                Assert.True(actual is JObject, where + ": expected an object, got " + actual);
                foreach (var p in eo) Match(p.Value, actual[p.Key], where + "." + p.Key);
            }
            else if (expected is JArray ea)
            {
                var aa = actual as JArray;
                Assert.True(aa != null && aa.Count == ea.Count, where + ": expected " + ea + ", got " + actual);
                for (int i = 0; i < ea.Count; i++) Match(ea[i], aa[i], where + "[" + i + "]");
            }
            else
            {
                Assert.True(Text(expected) == Text(actual), where + ": expected " + expected + ", got " + actual);
            }
        }

        /// <summary>A value as the start prints it: a date as its JSON text.</summary>
        private static string Text(JToken token) =>
            token == null || token.Type == JTokenType.Null ? null
            : token.Type == JTokenType.Date ? token.ToString(Newtonsoft.Json.Formatting.None).Trim('"')
            : Convert.ToString(((JValue)token).Value, CultureInfo.InvariantCulture);
    }
}
