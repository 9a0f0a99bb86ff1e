/*
 * Each case builds the named action by reflection, puts an object array of two strings into one of
 * its array fields, queues a canned reply and runs OnEnter, then checks that the action finished
 * and that the one recorded call's JSON request holds both strings under the given member.
 * GameServer's Calls and Replies are static, so the test clears them before queuing the reply.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Newtonsoft.Json.Linq;
using PlayFab.Internal;
using Xunit;

namespace PVUE.Tests
{
    /// <summary>
    /// PlayMaker stores an array variable filled in the editor as a plain object array, not as an
    /// array of its element type; the actions copy such an array into their request all the same.
    /// </summary>
    public class ArrayStorageTests
    {
        [Theory]
        [InlineData("PVUEActionsAdminDeleteUsers", "playfabIDs", "PlayFabIds", "{}")]
        [InlineData("PVUEActionsAdminGetTitleData", "Keys", "Keys", "{\"Data\": {}}")]
        [InlineData("PVUEActionsAdminUpdateUserData", "KeysToRemove", "KeysToRemove", "{}")]
        [InlineData("PVUEActionsClientAcceptTrade", "acceptedInstanceIds", "AcceptedInventoryInstanceIds", "{\"Trade\": {}}")]
        [InlineData("PVUEActionsServerGrantItemsToCharacter", "itemIDs", "ItemIds", "{\"ItemGrantResults\": []}")]
        [InlineData("PVUEActionsServerUpdateUserData", "KeysToRemove", "KeysToRemove", "{}")]
        public void Object_array_values_reach_the_request(string action, string field, string member, string reply)
        {
            var type = typeof(SetUIText).Assembly.GetType("HutongGames.PlayMaker.Actions." + action);
            var step = (FsmStateAction)Activator.CreateInstance(type);
            step.Fsm = new Fsm();
            // Only variable fields still null are filled, so any that the constructor set keep
            // their own values.
            foreach (var f in type.GetFields().Where(f => f.GetValue(step) == null && typeof(NamedVariable).IsAssignableFrom(f.FieldType)))
                f.SetValue(step, Activator.CreateInstance(f.FieldType));
            step.Reset();
            ((FsmArray)type.GetField(field).GetValue(step)).Values = new object[] { "a", "b" };
            GameServer.Calls.Clear();
            GameServer.Replies.Clear();
            // The reply argument becomes the data of the response, so "{}" is given as {"data":
            // {}}.
            GameServer.Give("{\"data\": " + reply + "}");

            step.OnEnter();

            Assert.True(step.Finished, action + " did not finish");
            Assert.Equal(new[] { "a", "b" }, JObject.Parse(GameServer.Calls.Single().Request)[member].ToObject<string[]>());
        }
    }
}
