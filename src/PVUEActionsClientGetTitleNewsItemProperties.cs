/*
 * Copies the timestamp, id, title and body of one wrapped title news item, taken from an FSM
 * object variable, into string variables. It then finishes at once. It reads a single object
 * rather than an array and does not store the wrapper anywhere.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Title News Item properties.")]

    public class PVUEActionsClientGetTitleNewsItemProperties : FsmStateAction
    {
        #region Variables

        /// <summary>
        /// Must hold the WeltaLin wrapper; any other object makes the as cast in OnEnter null, and
        /// the unwrapping line then throws.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(TitleNewsItem))]
        [Tooltip("Which title news item is being requested?")]
        public FsmObject titleNews;

        [Tooltip("The index of the item requested from the Title News.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Date and time when the news items was posted. (Read Only)")]
        public FsmString timeStamp;

        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key in Key-Value pair. (Read Only)")]
        public FsmString newsID;

        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value in Key-Value pair. (Read Only)")]
        public FsmString title;

        [Tooltip("Override prices for this item for specific currencies. Key in Key-Value pair. (Read Only)")]
        public FsmString body;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        #endregion

        public override void OnEnter()
        {
            // The item comes only from titleNews.Value, so whichever wrapper the variable holds at
            // state entry is the one read.
            TitleNewsItem titleNewsItemTemp = titleNews.Value as TitleNewsItem;
            PlayFab.ClientModels.TitleNewsItem titleNewsItem = titleNewsItemTemp.titleNewsItem;

            // The timestamp becomes text through its own ToString, so its layout follows that
            // default formatting rather than a fixed pattern.
            timeStamp.Value = titleNewsItem.Timestamp.ToString();
            newsID.Value = titleNewsItem.NewsId;
            title.Value = titleNewsItem.Title;
            body.Value = titleNewsItem.Body;
            Finish();
        }
    }
}
