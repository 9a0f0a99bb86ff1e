/*
 * Looks up one entry in an FsmArray of character wrappers using the index variable. It copies the
 * wrapped PlayFab record's id, name and type into string variables, then overwrites storeCharacter
 * with that single wrapper so later actions can work on the chosen character alone. All the work
 * happens in OnEnter, which finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.SharedModels;
using WeltaLin;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Like the single-entry action, but reads the entry at a position in a list and also stores
    /// the wrapper it read.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the requested list of character properties using the given index.")]
    public class PVUEActionsClientGetCharacterResultPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [Tooltip("The requested list of characters.")]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CharacterResult))]
        public FsmArray characters;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("The id for this character on this player. (Read Only)")]
        public FsmString characterID;

        [Tooltip("The name of this character. (Read Only)")]
        public FsmString characterName;

        [Tooltip("The type-string that was given to this character on creation. (Read Only)")]
        public FsmString characterType;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Item Instance Info.")]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CharacterResult))]
        public FsmArray storeCharacter;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The index must lie between 0 and one less than the array length: with three entries,
            // index 2 reads the last one and index 3 throws. The element must also be this wrapper
            // type, because as yields null otherwise and the next line would throw.
            WeltaLin.ClientModels.CharacterResult proxy = characters.Values[index.Value] as WeltaLin.ClientModels.CharacterResult;
            PlayFab.ClientModels.CharacterResult returnResponse = proxy.characterResult;

            // A null name or type on the record is passed on as null.
            characterID.Value = returnResponse.CharacterId;
            characterName.Value = returnResponse.CharacterName;
            characterType.Value = returnResponse.CharacterType;

            // Replaces any earlier contents with a one-element array holding the wrapper, so
            // readers of storeCharacter receive a CharacterResult wrapper.
            storeCharacter.Values = new object[] { proxy };

            Finish();
        }
    }
}
