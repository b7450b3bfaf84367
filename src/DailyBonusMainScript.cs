/*
 * Builds the daily bonus strip under its own RectTransform and tracks claims in PlayerPrefs. Init
 * lays out one cell per item ID, centred on the origin, marks the days already claimed in the
 * current cycle, hooks each cell's click to OnClickDay, then plays a pop-in scale tween.
 * OnClickDay accepts only the next unclaimed day, and only once per local calendar day; it then
 * raises the running total, stores today's date, shows the mark and reports the day with its item
 * ID.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TORVILOR.MODULE.DailyBonus
{
    /// <summary>
    /// 每日奖励界面：每天一格（先用 texturesDay，再用 texturesLong 的长格），格里有奖励物品（Item，靠左或靠右）
    /// 和已领取标记（Received）。点今天的格子领今天的物品，一天一次；已领的天数和最后领取的日期存在 PlayerPrefs。
    /// </summary>
    public class DailyBonusMainScript : MonoBehaviour
    {
        public const string RECEIVED_DAYS_KEY = "DailyBonus_ReceivedDays";
        public const string LAST_RECEIVE_DATE_KEY = "DailyBonus_LastReceiveDate";
        const float CELL_SIZE = 200f;
        const float CELL_SPACING = 20f;
        const float SHOW_ANIM_TIME = 0.3f;

        private int[] mItemIDList;
        private Action<int, int> mOnReceive;
        private GameObject[] mReceivedMarks;

        // maidNode：界面挂在这个层级路径的节点下；为空或找不到时自带一个 Canvas（有 cameraObj 时用它渲染）
        internal void Init(Texture2D[] texturesLong, Texture2D[] texturesDay, int[] itemIDList, string maidNode,
            Action<RectTransform> onCreate, Action<int, int> onReceive, bool isItemLeft, Action onShowAnimCompletedCallback, Camera cameraObj)
        {
            // This must be set before GetReceivedDaysInCycle runs below, because the cycle length
            // is the item count.
            mItemIDList = itemIDList;
            mOnReceive = onReceive;
            RectTransform rectTransform = (RectTransform)transform;
            GameObject parent = string.IsNullOrEmpty(maidNode) ? null : GameObject.Find(maidNode);
            if (parent != null)
            {
                rectTransform.SetParent(parent.transform, false);
            }
            else
            {
                // Without a parent the object becomes its own root canvas; the GraphicRaycaster is
                // what lets clicks reach the cells.
                Canvas canvas = gameObject.AddComponent<Canvas>();
                if (cameraObj != null)
                {
                    canvas.renderMode = RenderMode.ScreenSpaceCamera;
                    canvas.worldCamera = cameraObj;
                }
                gameObject.AddComponent<GraphicRaycaster>();
            }

            int dayCount = itemIDList.Length;
            mReceivedMarks = new GameObject[dayCount];
            float[] widths = new float[dayCount];
            // The total starts at minus one spacing so the sum holds n widths and n - 1 gaps; e.g.
            // three days with two day textures give widths 200, 200 and 420 and a total of 860.
            float totalWidth = -CELL_SPACING;
            for (int i = 0; i < dayCount; i++)
            {
                // A long cell spans two normal cells plus the gap between them.
                widths[i] = i < texturesDay.Length ? CELL_SIZE : CELL_SIZE * 2 + CELL_SPACING;
                totalWidth += widths[i] + CELL_SPACING;
            }
            // Continuing the example, x starts at -430 and the cell centres fall at -330, -110 and
            // 220.
            float x = -totalWidth * 0.5f;
            int receivedInCycle = GetReceivedDaysInCycle();
            for (int i = 0; i < dayCount; i++)
            {
                int day = i + 1;
                // Days past the day textures take long textures in order; once those run out, the
                // cell gets no texture.
                RectTransform cell = CreateChild("Day" + day, rectTransform, i < texturesDay.Length ? texturesDay[i] : GetTexture(texturesLong, i - texturesDay.Length));
                cell.sizeDelta = new Vector2(widths[i], CELL_SIZE);
                cell.anchoredPosition = new Vector2(x + widths[i] * 0.5f, 0f);
                x += widths[i] + CELL_SPACING;

                RectTransform item = CreateChild("Item", cell, null);
                item.sizeDelta = new Vector2(widths[i] * 0.5f, CELL_SIZE * 0.5f);
                // The item is half the cell's size and sits centred in the cell's left or right
                // half.
                item.anchoredPosition = new Vector2((isItemLeft ? -0.25f : 0.25f) * widths[i], 0f);
                // Item and mark ignore raycasts, so a tap anywhere on the cell reaches the cell's
                // listener.
                item.GetComponent<RawImage>().raycastTarget = false;

                RectTransform mark = CreateChild("Received", cell, null);
                mark.GetComponent<RawImage>().raycastTarget = false;
                mReceivedMarks[i] = mark.gameObject;
                mark.gameObject.SetActive(day <= receivedInCycle);

                DeerUIEventListener listener = cell.gameObject.AddComponent<DeerUIEventListener>();
                // day is declared inside the loop, so each handler keeps its own day number.
                listener.OnSingleClick += (go, data) => OnClickDay(day);
            }

            if (onCreate != null)
            {
                onCreate(rectTransform);
            }
            // 弹出动画
            transform.localScale = Vector3.zero;
            transform.DOScale(Vector3.one, SHOW_ANIM_TIME).OnComplete(() =>
            {
                if (onShowAnimCompletedCallback != null)
                {
                    onShowAnimCompletedCallback();
                }
            });
        }

        private static Texture2D GetTexture(Texture2D[] textures, int index)
        {
            return index < textures.Length ? textures[index] : null;
        }

        private static RectTransform CreateChild(string name, Transform parent, Texture texture)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.AddComponent<RawImage>().texture = texture;
            return (RectTransform)go.transform;
        }

        private static int Today()
        {
            return int.Parse(DateTime.Now.ToString("yyyyMMdd"));
        }

        private bool IsReceivedToday()
        {
            return PlayerPrefs.GetInt(LAST_RECEIVE_DATE_KEY, 0) == Today();
        }

        // 本轮已领的天数（领满一轮后从第一天重新开始）
        private int GetReceivedDaysInCycle()
        {
            int received = PlayerPrefs.GetInt(RECEIVED_DAYS_KEY, 0);
            if (IsReceivedToday())
            {
                // Example with seven items: a total of 7 with today's claim made gives 6 % 7 + 1 =
                // 7, so all marks show; on the next day 7 % 7 = 0 starts a new cycle.
                return (received - 1) % mItemIDList.Length + 1;
            }
            return received % mItemIDList.Length;
        }

        private void OnClickDay(int day)
        {
            if (IsReceivedToday() || day != GetReceivedDaysInCycle() + 1)
            {
                return;
            }
            // The stored count is the running total across cycles, not the day within the cycle.
            PlayerPrefs.SetInt(RECEIVED_DAYS_KEY, PlayerPrefs.GetInt(RECEIVED_DAYS_KEY, 0) + 1);
            PlayerPrefs.SetInt(LAST_RECEIVE_DATE_KEY, Today());
            PlayerPrefs.Save();
            mReceivedMarks[day - 1].SetActive(true);
            if (mOnReceive != null)
            {
                mOnReceive(day, mItemIDList[day - 1]);
            }
        }
    }
}
