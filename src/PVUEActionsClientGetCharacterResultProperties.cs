/*
 * Reads a character wrapper from an FsmObject variable and takes the PlayFab character record it
 * holds. It copies that record's id, name and type into three FsmString variables, then finishes
 * in the same frame so the state can move on at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.SharedModels;
using WeltaLin;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the requested character properties.")]
    public class PVUEActionsClientGetCharacterResultProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [Tooltip("The requested character.")]
        [ObjectType(typeof(WeltaLin.ClientModels.CharacterResult))]
        public FsmObject character;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("The id for this character on this player. (Read Only)")]
        public FsmString characterID;

        [Tooltip("The name of this character. (Read Only)")]
        public FsmString characterName;

        [Tooltip("The type-string that was given to this character on creation. (Read Only)")]
        public FsmString characterType;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The as cast gives null for any object that is not this wrapper type. The variable
            // must therefore hold a CharacterResult wrapper with a non-null inner record, or the
            // following member reads throw.
            WeltaLin.ClientModels.CharacterResult proxy = character.Value as WeltaLin.ClientModels.CharacterResult;
            PlayFab.ClientModels.CharacterResult returnResponse = proxy.characterResult;

            // Each string is copied as is, so a null property on the record puts null into the
            // matching variable.
            characterID.Value = returnResponse.CharacterId;
            characterName.Value = returnResponse.CharacterName;
            characterType.Value = returnResponse.CharacterType;

            Finish();
        }
    }
}
