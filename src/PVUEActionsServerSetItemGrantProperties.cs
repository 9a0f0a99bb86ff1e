/*
 * Assembles item grant entries from inspector data into WeltaLin ItemGrant wrappers and stores
 * them in itemGrantResults. For each ItemGrants element, OnEnter builds a dictionary from the
 * paired key and value arrays and a list of keys to remove. It then copies these, with the IDs,
 * annotation and character ID, into the wrapped grant. The result array matches itemGrants in
 * length and order, and the action finishes without sending anything.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Item Consumable Info properties and stores it.")]
    public class PVUEActionsServerSetItemGrantProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Array of items granted to users.")]
        public ItemGrants[] itemGrants;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(ItemGrant))]
        [Tooltip("Result of items granted to users.")]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            ItemGrant[] result = new ItemGrant[itemGrants.Length];

            for (int i = 0; i < itemGrants.Length; i++)
            {
                // A new dictionary and list are made for each element, so grants never share
                // custom data.
                Dictionary<string, string> data = new Dictionary<string, string>();
                List<string> keysToRemove = new List<string>();

                // Data_Keys sets the pair count, so Data_Values needs at least as many entries.
                // Dictionary.Add throws on a repeated or null key, so keys must be unique within
                // one grant. For keys [a, b] and values [1, 2], data holds a to 1 and b to 2.
                for(int j = 0; j < itemGrants[i].Data_Keys.Length; j++)
                {
                    data.Add(itemGrants[i].Data_Keys[j].Value, itemGrants[i].Data_Values[j].Value);
                }
                // An empty keysToRemove array gives an empty list, not null.
                for(int k = 0; k < itemGrants[i].keysToRemove.Length; k++)
                {
                    keysToRemove.Add(itemGrants[i].keysToRemove[k].Value);
                }
                // Fields are set through itemGrant on the new wrapper, so the wrapper must create
                // that inner object.
                result[i] = UnityEngine.ScriptableObject.CreateInstance<ItemGrant>();
                result[i].itemGrant.PlayFabId = itemGrants[i].playfabID.Value;
                result[i].itemGrant.ItemId = itemGrants[i].itemID.Value;
                result[i].itemGrant.Annotation = itemGrants[i].annotation.Value;
                result[i].itemGrant.CharacterId = itemGrants[i].characterID.Value;
                result[i].itemGrant.Data = data;
                result[i].itemGrant.KeysToRemove = keysToRemove;
            }
            // Assigned after the loop, so an exception inside it leaves itemGrantResults as it
            // was.
            itemGrantResults.Values = result;
            Finish();
        }

        /// <summary>
        /// Inspector holder for one grant. Data_Keys and Data_Values are parallel arrays read
        /// pairwise by index.
        /// </summary>
        public class ItemGrants
        {
            [RequiredField]
            [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
            public FsmString playfabID;

            [RequiredField]
            [Tooltip("Unique identifier of the catalog item to be granted to the user.")]
            public FsmString itemID;

            [Tooltip("String detailing any additional information concerning this operation.")]
            public FsmString annotation;

            [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
            public FsmString characterID;

            [Tooltip("Array of itemIds to grant to the user. Key of Key-Value pair. (String)")]        
            public FsmString[] Data_Keys;

            [Tooltip("Key-value pairs to be written to the custom data. Value of Key-Value pair. (String)")]
            public FsmString[] Data_Values;

            [Tooltip("Array of itemIds to grant to the user.")]
            public FsmString[] keysToRemove;
        }
    }
}
