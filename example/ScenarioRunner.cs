// Does PlayMaker's part for a scenario: creates each step's action, gives its Fsm fields default or
// bound variables, runs Reset and OnEnter against the stand-in game server, and reports the calls
// the server received, whether the action finished, the event it fired, its fields' values, the
// owner's label and the PlayFab settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayFab;
using PlayFab.Internal;
using UnityEngine;
using UnityEngine.UI;

namespace PVUE.Example
{
    /// <summary>
    /// Run keeps its state in locals for one scenario, except for GameServer's static Calls and
    /// Replies and for PlayFabSettings. Both queues are cleared at the start of each step, so a
    /// report lists only that step's traffic. The settings are never reset, so whatever TitleId
    /// holds carries into later reports.
    /// </summary>
    public static class ScenarioRunner
    {
        /// <summary>
        /// Every literal read and every report written goes through this serializer. Null members
        /// are skipped both ways, and enums go by name: ResultTableNodeType.TableId reads and shows
        /// as "TableId", not 1. FsmValueConverter lets nested Fsm fields take plain literals.
        /// </summary>
        private static readonly JsonSerializer Json = JsonSerializer.Create(new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new Newtonsoft.Json.Converters.StringEnumConverter(), new FsmValueConverter() }
        });

        /// <summary>
        /// Reads a plain value into an FsmString, FsmInt, FsmFloat or FsmBool, so that arrays of them
        /// and the actions' nested serializable classes take literals as the fields do.
        /// </summary>
        private class FsmValueConverter : JsonConverter
        {
            /// <summary>
            /// With CanWrite false, Newtonsoft never calls WriteJson, so a nested Fsm variable
            /// inside a reported object is written by Newtonsoft's default handling.
            /// </summary>
            public override bool CanWrite => false;

            public override bool CanConvert(Type type) =>
                type == typeof(FsmString) || type == typeof(FsmInt) || type == typeof(FsmFloat) || type == typeof(FsmBool);

            public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer serializer)
            {
                // A new variable is built on every read and the existing one is ignored, so any
                // Name it had is lost.
                var variable = Activator.CreateInstance(type);
                var token = JToken.ReadFrom(reader);
                // Both 5 and {"Value": 5} are accepted; the object form must have a Value key, and
                // any other key in it is ignored.
                type.GetField("Value").SetValue(variable, (token is JObject o ? o["Value"] : token).ToObject(type.GetField("Value").FieldType));
                return variable;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }

        /// <summary>
        /// Reads a scenario file with its strings as written: a date-like string stays a string,
        /// not a date reformatted in the machine's culture.
        /// </summary>
        public static JObject Load(string path) =>
            JObject.Load(new JsonTextReader(new System.IO.StringReader(System.IO.File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None });

        /// <summary>
        /// Runs the steps of a scenario {"variables": {name: value}, "steps": [{"action": class,
        /// "fields": {field: literal or "$name"}, "replies": [reply]}]} and returns one report a step.
        /// </summary>
        public static JArray Run(JObject scenario)
        {
            var initial = scenario["variables"] as JObject ?? new JObject();
            var variables = new Dictionary<string, object>();
            // One owner and one Fsm serve all steps, so the Text label keeps what an earlier step
            // wrote, and each report shows that text.
            var owner = new GameObject();
            var label = owner.AddComponent<Text>();
            var fsm = new Fsm { Owner = owner };
            var reports = new JArray();
            foreach (JObject step in scenario["steps"])
            {
                GameServer.Calls.Clear();
                GameServer.Replies.Clear();
                // A step without "replies" starts with an empty queue, not with what an earlier
                // step left unused.
                foreach (JObject reply in step["replies"] ?? new JArray()) GameServer.Replies.Enqueue(reply);

                var name = (string)step["action"];
                // Short names resolve in SetUIText's assembly, so "SetUIText" gives
                // HutongGames.PlayMaker.Actions.SetUIText. An unknown name throws and ends the
                // whole run, so no report is printed.
                var type = typeof(SetUIText).Assembly.GetType("HutongGames.PlayMaker.Actions." + name)
                    ?? throw new ArgumentException("No action class " + name);
                var action = (FsmStateAction)Activator.CreateInstance(type);
                action.Fsm = fsm;
                // Cleared so the reported event is this step's own and not the previous step's
                // event shown again.
                fsm.LastEvent = null;
                // Fields of type Fsm are left out of the defaults and the report; this one list
                // drives both.
                var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType != typeof(Fsm)).ToArray();
                // Only fields that are still null get defaults, so values set by the action's own
                // initialisers stay, and Reset then runs over them.
                foreach (var field in fields.Where(f => f.GetValue(action) == null))
                {
                    var fresh = Fresh(field);
                    if (fresh != null) field.SetValue(action, fresh);
                }
                // Reset comes before the scenario's fields, so given values win over Reset's
                // defaults.
                action.Reset();
                foreach (var given in step["fields"] as JObject ?? new JObject())
                {
                    var field = type.GetField(given.Key) ?? throw new ArgumentException(name + " has no field " + given.Key);
                    var text = given.Value.Type == JTokenType.String ? (string)given.Value : null;
                    // "$score" binds the shared variable "score". Every other value, non-strings
                    // included, is read as a literal, so no literal string can start with $.
                    if (text != null && text.StartsWith("$")) field.SetValue(action, Bind(field, text.Substring(1), variables, initial));
                    else field.SetValue(action, Literal(field, given.Value));
                }

                var report = new JObject();
                try
                {
                    // An exception from OnEnter becomes the report's "exception" entry, such as
                    // "NullReferenceException: ...". The rest of the report is still built from
                    // the state at that point.
                    action.OnEnter();
                }
                catch (Exception e)
                {
                    report["exception"] = e.GetType().Name + ": " + e.Message;
                }
                report["action"] = name;
                // Each recorded Request is parsed as JSON text, so it shows as an object rather
                // than a quoted string.
                report["calls"] = new JArray(GameServer.Calls.Select(c => new JObject { ["path"] = c.Path, ["request"] = JToken.Parse(c.Request) }));
                // Only OnEnter runs, so an action that would finish in a later update reports
                // false.
                report["finished"] = action.Finished;
                report["event"] = fsm.LastEvent?.Name;
                var values = new JObject();
                foreach (var field in fields) values[field.Name] = Show(field.GetValue(action));
                report["fields"] = values;
                report["label"] = label.text;
                report["settings"] = new JObject { ["TitleId"] = PlayFabSettings.TitleId, ["DeveloperSecretKey"] = PlayFabSettings.DeveloperSecretKey };
                reports.Add(report);
            }
            return reports;
        }

        /// <summary>
        /// Variables are cached by name across steps and handed out as the same object, so a value
        /// one action writes is what the next action binding that name reads. A cached variable of
        /// another type is replaced: if "$x" first binds an FsmInt and later an FsmString field, a
        /// new FsmString takes over the name. The cast below needs a NamedVariable.
        /// </summary>
        private static object Bind(FieldInfo field, string name, Dictionary<string, object> variables, JObject initial)
        {
            if (variables.TryGetValue(name, out var bound) && field.FieldType.IsInstanceOfType(bound)) return bound;
            bound = initial[name] == null ? Fresh(field) : Literal(field, initial[name]);
            ((NamedVariable)bound).Name = name;
            variables[name] = bound;
            return bound;
        }

        /// <summary>A new default variable for an Fsm field, as PlayMaker gives an added action.</summary>
        private static object Fresh(FieldInfo field)
        {
            // An FsmEnum gets its enum's zero value, so ResolutionOutcome gives Revoke, or null
            // when there is no ObjectType. FsmArray and arrays of variables start empty. FsmEvent
            // and non-variable types get null, and the caller then leaves the field unset.
            var type = field.FieldType;
            if (type == typeof(FsmOwnerDefault)) return new FsmOwnerDefault();
            if (type == typeof(FsmEnum))
            {
                var enumType = field.GetCustomAttribute<ObjectTypeAttribute>()?.ObjectType;
                return new FsmEnum { Value = enumType == null ? null : (Enum)Activator.CreateInstance(enumType) };
            }
            if (type == typeof(FsmArray)) return new FsmArray { Values = (object[])Array.CreateInstance(ElementType(field), 0) };
            if (type.IsArray && typeof(NamedVariable).IsAssignableFrom(type.GetElementType())) return Array.CreateInstance(type.GetElementType(), 0);
            if (type == typeof(FsmEvent) || !typeof(NamedVariable).IsAssignableFrom(type)) return null;
            return Activator.CreateInstance(type);
        }

        private static Type ElementType(FieldInfo field)
        {
            // ArrayEditor's ObjectType wins. Otherwise a String variable type gives string
            // elements and anything else, including no attribute at all, gives plain object.
            var editor = field.GetCustomAttribute<ArrayEditorAttribute>();
            if (editor?.ObjectType != null) return editor.ObjectType;
            return editor?.VariableType == VariableType.String ? typeof(string) : typeof(object);
        }

        /// <summary>A field value from a scenario literal.</summary>
        private static object Literal(FieldInfo field, JToken value)
        {
            // Each cast throws on a mismatched literal, such as "abc" for an FsmInt. That error
            // ends the run, because it happens outside the try around OnEnter.
            var type = field.FieldType;
            if (type == typeof(FsmString)) return new FsmString { Value = (string)value };
            if (type == typeof(FsmInt)) return new FsmInt { Value = (int)value };
            if (type == typeof(FsmFloat)) return new FsmFloat { Value = (float)value };
            if (type == typeof(FsmBool)) return new FsmBool { Value = (bool)value };
            if (type == typeof(FsmEvent)) return new FsmEvent((string)value);
            if (type == typeof(FsmEnum))
                return new FsmEnum { Value = (Enum)Enum.Parse(field.GetCustomAttribute<ObjectTypeAttribute>().ObjectType, (string)value) };
            if (type == typeof(FsmObject))
                return new FsmObject { Value = (UnityEngine.Object)value.ToObject(field.GetCustomAttribute<ObjectTypeAttribute>().ObjectType, Json) };
            if (type == typeof(FsmArray))
            {
                var elementType = ElementType(field);
                var items = (JArray)value;
                // An array of plain objects takes wrappers that name their class: {"$type": "WeltaLin.JsonObject", ...}.
                if (elementType == typeof(object) && items.Count > 0 && items[0] is JObject first && first["$type"] != null)
                    elementType = typeof(SetUIText).Assembly.GetType((string)first["$type"]) ?? throw new ArgumentException("No class " + first["$type"]);
                // Only the first item's $type counts, and every item is read as that class.
                var array = (object[])Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                    array[i] = elementType == typeof(object) ? ((JValue)items[i]).Value is long n ? (int)n : ((JValue)items[i]).Value : items[i].ToObject(elementType, Json);
                return new FsmArray { Values = array };
            }
            return value.ToObject(type, Json);
        }

        /// <summary>A field's value as JSON: a variable's value, wrappers shown with their model.</summary>
        private static JToken Show(object value)
        {
            // Variables show as their values. An FsmObject shows its wrapper serialized, so a
            // model appears under the wrapper's field name, and FsmOwnerDefault always shows null.
            switch (value)
            {
                case null: return JValue.CreateNull();
                case FsmString v: return v.Value;
                case FsmInt v: return v.Value;
                case FsmFloat v: return v.Value;
                case FsmBool v: return v.Value;
                case FsmObject v: return Show(v.Value);
                case FsmEnum v: return v.Value?.ToString();
                case FsmArray v: return new JArray(v.Values.Select(Show));
                case FsmEvent v: return v.Name;
                case FsmOwnerDefault _: return JValue.CreateNull();
                default: return JToken.FromObject(value, Json);
            }
        }
    }
}
