/*
 * Wraps PlayFab's client call that lists a user's characters as a PlayMaker state action. OnEnter
 * builds the request from playfabID and starts the asynchronous call. The success callback wraps
 * each returned character in a new WeltaLin CharacterResult ScriptableObject, stores them in the
 * characters array and finishes the action. The error callback stores the error text and sends
 * errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    ///  This action is used to get all user characters.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Lists all of the characters that belong to a specific user. CharacterIds are not globally unique; characterId must be evaluated with the parent PlayFabId to guarantee uniqueness.")]
    public class PVUEActionsClientGetAllUserCharacters : FsmStateAction
    {
        /// Request Properties
        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;


        /// Response Properties
        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CharacterResult))]
        [Tooltip("The requested list of characters. (Read Only)")]
        public FsmArray characters;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {

            var request = new ListUsersCharactersRequest
            {
                PlayFabId = playfabID.Value
            };

            // Both lambdas run later, when the SDK's call completes, so the action stays active
            // until one of them runs. Only the success path calls Finish; the error path leaves
            // the state through errorEvent.
            PlayFabClientAPI.GetAllUsersCharacters(request, (result) =>
            {

                // Parse Characters
                WeltaLin.ClientModels.CharacterResult[] resultValue = new WeltaLin.ClientModels.CharacterResult[result.Characters.Count];
                for (int i = 0; i < result.Characters.Count; i++)
                {
                    // A new wrapper instance is created for each character on every success,
                    // because the array's element type is the ScriptableObject wrapper rather than
                    // the PlayFab model. For example, two returned characters give a two-element
                    // array holding two new wrappers.
                    WeltaLin.ClientModels.CharacterResult characterResult = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterResult>();
                    characterResult.characterResult = result.Characters[i];

                    resultValue[i] = characterResult;
                }

                // Replaces the whole array, so no characters from an earlier run remain.
                characters.Values = resultValue;




                if (log)
                {
                    Debug.Log("PVUELog - Getting All User Characters was successful (Client)!");
                }

                Finish();

            },
            (errorCall) =>
            {
                // Logged whether or not the log flag is set, so failures always reach the console.
                Debug.Log("PVUELog - There was an error Getting All User Characters (Client)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();


                Fsm.Event(errorEvent);

            }
            );
        }
    }
}
