/*
 * Runs the in-level UI of the children's levels: a row of star toggles that shows progress, a set
 * of positions for the failure effect, timed success and failure effects, and a game-over panel
 * that slides in. The stars and the failure positions are built lazily on first use, so the
 * getters and SetCurrentLevelStar can be called before any explicit setup. Each effect turns on
 * ScreenMask, and after the given duration hides the effect and the mask before it runs the
 * callback. Sound requests leave through onPlaySound as integer ids. The inspector buttons at the
 * end call the same methods with fixed arguments.
 */
using DG.Tweening;
using SELRIVEL;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CustomGrid
{
    public class UIControllerPanel : MonoBehaviour
    {
        public Button Button_Back;//回到大厅
        //儿童关卡
        public Transform StartPanel;//开始星星排列父物体

        public GameObject StartItem;//开始星星预设
        public GameObject ScreenMask;//屏蔽遮罩

        public GameObject CompleteEffect;//完成特效物体
        public GameObject FailedEffect;//失败特效物体

        public GameObject FailedStarPanel;//失败星星位置父物体
        public GameObject GameEndPanel;//游戏结束面板
        /// <summary>
        /// Filled only by StartLevelCount; index i is the star of level i for SetCurrentLevelStar
        /// and GetStarTransform.
        /// </summary>
        List<Toggle> levelStars = new List<Toggle>();

        /// <summary>
        /// Filled only by StartFailedStarPos; index i is the i-th active child of FailedStarPanel
        /// in hierarchy order.
        /// </summary>
        List<Transform> failedStarPos = new List<Transform>();

        /// <summary>
        /// Raised with 1 when the back button is clicked, 2 when the complete effect starts, and 3
        /// when either failure effect starts.
        /// </summary>
        public PlaySoundEvent onPlaySound = new PlaySoundEvent();

        private void Start()
        {
            // In this class the back button only raises a sound request; nothing here leaves the
            // level.
            Button_Back.onClick.AddListener(() =>
            {
                onPlaySound?.Invoke(1);
            });
        }

        #region 儿童关卡
        /// <summary>
        /// 开始时创建对应的星星数
        /// </summary>
        /// <param name="count"></param>
        public void StartLevelCount(int count = 5)
        {
            // Hides the blocking mask so that input reaches the level when the stars are first
            // laid out.
            ScreenMask.SetActive(false);
            // Each call appends count new stars and removes none, so a second call makes the row
            // twice as long, and a count of zero or less adds nothing.
            for (int i = 0; i < count; i++)
            {
                var starObj = Instantiate(StartItem, StartPanel);
                // Each clone is activated on its own, so the StartItem template can stay inactive
                // in the scene.
                starObj.SetActive(true);
                levelStars.Add(starObj.GetComponent<Toggle>());
            }
        }

        /// <summary>
        /// 保存失败星星位置
        /// </summary>
        public void StartFailedStarPos()
        {
            // Unity includes FailedStarPanel's own Transform and leaves out inactive children. The
            // panel's own is removed, so index 0 is the first child position.
            FailedStarPanel.GetComponentsInChildren(failedStarPos);
            failedStarPos.Remove(FailedStarPanel.transform);
        }

        /// <summary>
        /// 设置当前关卡的状态
        /// </summary>
        /// <param name="curlevel"></param>
        public void SetCurrentLevelStar(int curlevel)
        {
            // Builds the default five stars if none exist yet.
            if (levelStars.Count == 0)
                StartLevelCount(5);
            for (int i = 0; i < levelStars.Count; i++)
            {
                Toggle toggle = levelStars[i];
                // The "Center" child marks the current level. With 5 stars and curlevel 2, stars 0
                // and 1 are on with Center hidden, star 2 is off with Center shown, and stars 3
                // and 4 are off and hidden. A curlevel of 5 or more turns all stars on and shows
                // no marker.
                var center = toggle.transform.GetTransform("Center");
                if (i < curlevel)
                {
                    if (toggle.isOn == false)
                        toggle.isOn = true;
                    center.gameObject.SetActive(false);
                }
                else if (i == curlevel)
                {
                    if (toggle.isOn == true)
                        toggle.isOn = false;
                    center.gameObject.SetActive(true);
                }
                else
                {
                    if (toggle.isOn == true)
                        toggle.isOn = false;
                    center.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 获取星星位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Transform GetStarTransform(int index)
        {
            if (levelStars.Count == 0)
                StartLevelCount();
            // Any index at or past the star count gives null.
            if (index >= levelStars.Count)
                return null;
            return levelStars[index].transform;
        }

        /// <summary>
        /// 获取失败状态的星星位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Transform GetFailedStarTransform(int index)
        {
            // If the panel has no active children the list stays empty, so every call searches
            // again and returns null.
            if (failedStarPos.Count == 0)
                StartFailedStarPos();
            if (index >= failedStarPos.Count)
                return null;
            return failedStarPos[index];
        }

        /// <summary>
        /// 播放成功
        /// </summary>
        /// <param name="endPos">播放完成UI的Transform</param>
        /// <param name="duration">播放时间</param>
        /// <param name="callBack">播放完成后的回调</param> 
        public void PlayCompleteEffect(Transform endPos, float duration, System.Action callBack)
        {
            onPlaySound?.Invoke(2);
            // The effect moves to the world position of endPos, and the mask blocks input while it
            // plays.
            CompleteEffect.transform.position = endPos.position;
            ScreenMask.SetActive(true);
            CompleteEffect.SetActive(true);
            // After the given duration the effect and the mask are hidden before the callback
            // runs.
            ScheduleOnce.CreateActive(this, duration, () =>
            {
                ScreenMask.SetActive(false);
                CompleteEffect.SetActive(false);
                callBack?.Invoke();
            });
        }

        /// <summary>
        /// 播放失败
        /// </summary>
        /// <param name="endPos">播放完成UI的Transform</param>
        /// <param name="duration">播放时间</param>
        /// <param name="callBack">播放完成后的回调</param>
        public void PlayFailedEffect(Transform endPos, float duration, System.Action callBack)
        {
            onPlaySound?.Invoke(3);
            FailedEffect.transform.position = endPos.position;
            ScreenMask.SetActive(true);
            FailedEffect.SetActive(true);
            ScheduleOnce.CreateActive(this, duration, () =>
            {
                ScreenMask.SetActive(false);
                FailedEffect.SetActive(false);
                callBack?.Invoke();
            });
        }

        /// <summary>
        /// 播放失败特效（指定失败状态的位置）
        /// </summary>
        /// <param name="index"></param>
        /// <param name="duration"></param>
        /// <param name="callBack"></param>
        public void PlayFailedEffect(int index, float duration, System.Action callBack)
        {
            // The sound is raised before the position is checked. For an index with no position,
            // the method returns with no effect, and the callback does not run.
            onPlaySound?.Invoke(3);
            var target = GetFailedStarTransform(index);
            if (target == null)
                return;
            FailedEffect.transform.position = target.position;
            ScreenMask.SetActive(true);
            FailedEffect.SetActive(true);
            ScheduleOnce.CreateActive(this, duration, () =>
            {
                ScreenMask.SetActive(false);
                FailedEffect.SetActive(false);
                callBack?.Invoke();
            });
        }

        /// <summary>
        /// 游戏结束面板
        /// </summary>
        /// <param name="reStart"></param>
        /// <param name="backHome"></param>
        public void PlayGameEnd(UnityAction reStart, UnityAction backHome)
        {
            // The star image and both buttons are found by name under GameEndPanel.
            var starOne = GameEndPanel.transform.GetTransform("star_one");
            var btnReStart = GameEndPanel.GetButton("btnReStart");
            var btnBackHome = GameEndPanel.GetButton("btnBackHome");
            (GameEndPanel.transform as RectTransform).DOAnchorPosY(0, 0, false).OnComplete(() =>
            {
                // Runs when the zero-length tween has snapped the panel to anchored Y 0, so the
                // panel is reset to its start height before it and the mask are shown.
                GameEndPanel.SetActive(true);
                ScreenMask.SetActive(true);
            });

            (GameEndPanel.transform as RectTransform).DOAnchorPosY(-400, 1).SetEase(Ease.OutBounce).OnComplete(() =>
            {
                 // The star appears only when the one-second bounce down to Y -400 has finished.
                 starOne.gameObject.SetActive(true);
            });

            // Either button clears every listener on both buttons after it runs, so one click ends
            // the panel. If PlayGameEnd is called twice before a click, each button holds two
            // handlers.
            btnReStart.onClick.AddListener(() =>
            {
                reStart?.Invoke();
                GameEndPanel.SetActive(false);
                ScreenMask.SetActive(false);
                starOne.gameObject.SetActive(false);
                btnReStart.onClick.RemoveAllListeners();
                btnBackHome.onClick.RemoveAllListeners();
            });

            btnBackHome.onClick.AddListener(() =>
            {
                backHome?.Invoke();
                GameEndPanel.SetActive(false);
                ScreenMask.SetActive(false);
                starOne.gameObject.SetActive(false);
                btnReStart.onClick.RemoveAllListeners();
                btnBackHome.onClick.RemoveAllListeners();
            });

        }


        #endregion
        /// <summary>
        /// The Odin Button attribute puts this in the inspector; it plays the failure effect at
        /// this object's own position for 2 seconds.
        /// </summary>
        [Button("测试失败特效")]
        public void TestFaildEffect()
        {
            this.PlayFailedEffect(transform, 2, () =>
            {
                Debug.Log("失败特效播放完成");
            });
        }

        [Button("测试成功特效")]
        public void TestCompleteEffect()
        {
            this.PlayCompleteEffect(transform, 2, () =>
            {
                Debug.Log("完成特效播放完成");
            });
        }

        [Button("测试初始化第一个关星星")]
        public void TestInitLeveStar()
        {
            this.SetCurrentLevelStar(0);
        }



        [Button("测试游戏结束面板")]
        public void TestPlayGameEnd()
        {
            // Null callbacks are allowed, because both button handlers call them with ?.Invoke.
            this.PlayGameEnd(null, null);
        }
    }
}
