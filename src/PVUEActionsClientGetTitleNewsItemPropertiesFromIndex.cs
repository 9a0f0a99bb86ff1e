/*
 * Reads the title news item at a chosen index of a PlayMaker array of wrappers and copies its
 * timestamp, id, title and body into string variables. OnEnter selects the wrapper, unwraps its
 * PlayFab model and writes each field. It stores the wrapper in storeTitleNews so later actions
 * can reuse that item, and then finishes at once.
 */
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Title News Item properties using given index.")]

    public class PVUEActionsClientGetTitleNewsItemPropertiesFromIndex : FsmStateAction
    {
        #region Variables

        [ActionSection("Request Properties")]
        [Tooltip("Which title news item is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(TitleNewsItem), "", 0, 0, 65536)]
        public FsmArray titleNews;

        /// <summary>
        /// Zero-based and must be below the array length. For three news items, 0 to 2 are valid,
        /// and 3 makes the array access in OnEnter throw.
        /// </summary>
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

        /// <summary>
        /// Receives the wrapper, not the inner PlayFab item, matching the wrapper type given in
        /// ObjectType.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Title News Item Info.")]
        [ObjectType(typeof(TitleNewsItem))]
        public FsmObject storeTitleNews;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        #endregion

        public override void OnEnter()
        {
            // A non-wrapper element leaves the as cast null, and the unwrapping on the next line
            // then throws a NullReferenceException.
            TitleNewsItem titleNewsItemTemp = titleNews.Values[index.Value] as TitleNewsItem;
            PlayFab.ClientModels.TitleNewsItem titleNewsItem = titleNewsItemTemp.titleNewsItem;

            // The timestamp is formatted by its own ToString, so the text layout depends on that
            // default rather than a fixed pattern.
            timeStamp.Value = titleNewsItem.Timestamp.ToString();
            newsID.Value = titleNewsItem.NewsId;
            title.Value = titleNewsItem.Title;
            body.Value = titleNewsItem.Body;
            // The selected wrapper is stored so that other actions can reach the same news item
            // without indexing the array again.
            storeTitleNews.Value = titleNewsItemTemp;
            Finish();
        }
    }
}
