using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Shows a long list through a few reused copies of one item prefab. Items stand in lines along
    /// motionType, fixedCount to a line; only lines that overlap the viewport have item objects.
    /// Content and items are placed from their parent's top-left corner. The scroll offset is
    /// content.anchoredPosition.y for Vertical and -content.anchoredPosition.x for Horizontal.
    /// </summary>
    public class MyScrollView : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MotionType
        {
            Horizontal,
            Vertical
        }

        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        public enum AttachSnap
        {
            Begin,
            Center
        }

        public enum ScrollbarVisibility
        {
            Permanent,
            AutoHide,
            AutoHideAndExpandViewport
        }

        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public class ScrollRenderEvent : UnityEvent<int, Transform>
        {
        }

        /// <summary>
        /// How long autoAttach takes to move to the snap position.
        /// </summary>
        private const float AttachTime = 0.2f;

        public RectTransform viewport;
        public RectTransform content;
        public RectTransform prefab;
        public uint numItems;
        public MotionType motionType = MotionType.Vertical;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1;
        public RectOffset margin = new RectOffset();

        /// <summary>
        /// Items to a line; 0 counts as 1.
        /// </summary>
        public uint fixedCount = 1;
        public Vector2 itemSize = new Vector2(100, 100);
        public Vector2 space;
        public bool loop;
        public bool autoAttach;
        public AttachSnap attachSnap;
        public bool scaleCurve;
        public AnimationCurve scaleAnimation = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        public ScrollbarVisibility horizontalScrollbarVisibility;
        public ScrollbarVisibility verticalScrollbarVisibility;
        public float horizontalScrollbarSpacing;
        public float verticalScrollbarSpacing;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public ScrollRenderEvent onItemRender = new ScrollRenderEvent();

        /// <summary>
        /// Set and read by scripts; the view itself does not use it.
        /// </summary>
        public Transform ParenForm;

        private readonly Dictionary<(int line, int slot), RectTransform> shown = new Dictionary<(int line, int slot), RectTransform>();
        private readonly List<RectTransform> spare = new List<RectTransform>();
        private readonly bool[] shrunk = new bool[2];
        private Scrollbar horizontalBar;
        private Scrollbar verticalBar;
        private bool settingBar;

        /// <summary>
        /// Offset units per second.
        /// </summary>
        private float speed;
        private bool dragging;

        /// <summary>
        /// The content moved since it last came to rest.
        /// </summary>
        private bool moving;
        private bool scrolling;
        private float scrollFrom;
        private float scrollTarget;
        private float scrollTime;
        private float scrollDuration;

        public Scrollbar horizontalScrollbar
        {
            get { return horizontalBar; }
            set
            {
                horizontalBar = value;
                value?.onValueChanged.AddListener(v => OnScrollbarMoved(value, v));
            }
        }

        public Scrollbar verticalScrollbar
        {
            get { return verticalBar; }
            set
            {
                verticalBar = value;
                value?.onValueChanged.AddListener(v => OnScrollbarMoved(value, v));
            }
        }

        /// <summary>
        /// The first item of the line at the snap point: Begin, the line whose start is nearest the
        /// viewport's start; Center, the line whose middle is nearest the viewport's middle.
        /// </summary>
        public int PresentIndex
        {
            get
            {
                if (numItems == 0)
                {
                    return 0;
                }
                float at = attachSnap == AttachSnap.Begin ? Offset - LineStart(0) : Offset + ViewLength / 2 - LineStart(0) - itemSize[Axis] / 2;
                int line = Mathf.RoundToInt(at / Pitch);
                return (loop ? Wrap(line) : Mathf.Clamp(line, 0, Lines - 1)) * Count;
            }
        }

        /// <summary>
        /// Of the content, in anchoredPosition units per second.
        /// </summary>
        public Vector2 velocity
        {
            get { return Axis == 1 ? new Vector2(0, speed) : new Vector2(-speed, 0); }
            set
            {
                speed = Along(value);
                moving = true;
            }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                horizontalNormalizedPosition = value.x;
                verticalNormalizedPosition = value.y;
            }
        }

        /// <summary>
        /// 0 at the left end.
        /// </summary>
        public float horizontalNormalizedPosition
        {
            get { return Axis == 0 ? Normalized : 0; }
            set
            {
                if (Axis == 0)
                {
                    SetOffset(value * MaxOffset, false);
                }
            }
        }

        /// <summary>
        /// 1 at the top.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return Axis == 1 ? 1 - Normalized : 1; }
            set
            {
                if (Axis == 1)
                {
                    SetOffset((1 - value) * MaxOffset, false);
                }
            }
        }

        private int Axis
        {
            get { return motionType == MotionType.Vertical ? 1 : 0; }
        }

        private int Count
        {
            get { return fixedCount == 0 ? 1 : (int)fixedCount; }
        }

        private int Lines
        {
            get { return ((int)numItems + Count - 1) / Count; }
        }

        private float Pitch
        {
            get { return itemSize[Axis] + space[Axis]; }
        }

        private float ViewLength
        {
            get { return viewport.sizeDelta[Axis]; }
        }

        private float Offset
        {
            get { return Along(content.anchoredPosition); }
        }

        private float MaxOffset
        {
            get { return Mathf.Max(0, Length(Axis) - ViewLength); }
        }

        private float Normalized
        {
            get { return MaxOffset > 0 ? Offset / MaxOffset : 0; }
        }

        public override bool IsActive()
        {
            return base.IsActive() && content != null;
        }

        /// <summary>
        /// Raises onItemRender; a script may call it to render one item again.
        /// </summary>
        public void OnItemRander(int index, Transform item)
        {
            onItemRender.Invoke(index, item);
        }

        public void StopMovement()
        {
            speed = 0;
            scrolling = false;
        }

        public void SetLayoutHorizontal()
        {
            Layout(0);
        }

        public void SetLayoutVertical()
        {
            Layout(1);
        }

        public void BackTop()
        {
            StopMovement();
            SetOffset(0, false);
        }

        /// <summary>
        /// Moves index's line to the snap point over duration seconds, at once when duration is 0
        /// or less; kept within the ends unless loop or Unrestricted.
        /// </summary>
        public void ScrollTo(int index, float duration)
        {
            StopMovement();
            int line = index / Count;
            float target = Keep(attachSnap == AttachSnap.Begin ? line * Pitch : LineStart(line) + itemSize[Axis] / 2 - ViewLength / 2);
            if (duration <= 0)
            {
                SetOffset(target, false);
                return;
            }
            scrolling = true;
            scrollFrom = Offset;
            scrollTarget = target;
            scrollTime = 0;
            scrollDuration = duration;
        }

        /// <summary>
        /// Removes every item object, goes back to offset 0 and builds the items for numItems.
        /// </summary>
        public void ResetList()
        {
            foreach (RectTransform item in shown.Values)
            {
                Destroy(item.gameObject);
            }
            foreach (RectTransform item in spare)
            {
                Destroy(item.gameObject);
            }
            shown.Clear();
            spare.Clear();
            StopMovement();
            SetLayoutHorizontal();
            SetLayoutVertical();
            SetOffset(0, false);
        }

        /// <summary>
        /// Lays out for the current numItems, keeps the offset within the ends and renders every
        /// shown item again.
        /// </summary>
        public void RefreshList()
        {
            SetLayoutHorizontal();
            SetLayoutVertical();
            SetOffset(Keep(Offset), true);
        }

        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
        {
            StopMovement();
            dragging = true;
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            float delta = Along(eventData.delta);
            MoveBy(delta);
            if (Time.deltaTime > 0)
            {
                speed = delta / Time.deltaTime;
            }
        }

        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            dragging = false;
            moving = true;
        }

        void IScrollHandler.OnScroll(PointerEventData eventData)
        {
            MoveBy(Along(eventData.scrollDelta) * scrollSensitivity);
            moving = true;
        }

        /// <summary>
        /// Movement when not dragged: a running ScrollTo, else the elastic return past an end,
        /// inertia and the clamp; at rest, autoAttach.
        /// </summary>
        private void LateUpdate()
        {
            if (dragging || content == null || viewport == null)
            {
                return;
            }
            float deltaTime = Time.deltaTime;
            if (scrolling)
            {
                scrollTime += deltaTime;
                scrolling = scrollTime < scrollDuration;
                SetOffset(Mathf.Lerp(scrollFrom, scrollTarget, scrollTime / scrollDuration), false);
                return;
            }
            float offset = Offset;
            float past = Overshoot(offset);
            if (movementType == MovementType.Elastic && past != 0)
            {
                // A critically damped spring that takes about elasticity seconds to return.
                float omega = 2 / Mathf.Max(elasticity, 0.0001f);
                float decay = Mathf.Exp(-omega * deltaTime);
                float pull = (speed + omega * past) * deltaTime;
                float next = (past + pull) * decay;
                speed = (speed - omega * pull) * decay;
                offset += Mathf.Abs(next) < 0.01f ? -past : next - past;
            }
            else if (inertia)
            {
                speed *= Mathf.Pow(decelerationRate, deltaTime);
                if (Mathf.Abs(speed) < 1)
                {
                    speed = 0;
                }
                offset += speed * deltaTime;
            }
            else
            {
                speed = 0;
            }
            if (movementType == MovementType.Clamped)
            {
                offset = Keep(offset);
            }
            if (offset != Offset)
            {
                moving = true;
                SetOffset(offset, false);
            }
            else if (moving)
            {
                speed = 0;
                moving = false;
                if (autoAttach)
                {
                    ScrollTo(PresentIndex, AttachTime);
                }
            }
        }

        /// <summary>
        /// The component of a content-space vector along the motion, as an offset.
        /// </summary>
        private float Along(Vector2 vector)
        {
            return Axis == 1 ? vector.y : -vector.x;
        }

        private int Wrap(int line)
        {
            return (line % Lines + Lines) % Lines;
        }

        /// <summary>
        /// Where a line starts along the motion, from the content's start.
        /// </summary>
        private float LineStart(int line)
        {
            return (Axis == 1 ? margin.top : margin.left) + line * Pitch;
        }

        /// <summary>
        /// The content's size on an axis: margins, and the lines along the motion or the
        /// fixedCount slots across it.
        /// </summary>
        private float Length(int axis)
        {
            int count = axis == Axis ? Lines : Count;
            float margins = axis == 0 ? margin.left + margin.right : margin.top + margin.bottom;
            return margins + (count > 0 ? count * itemSize[axis] + (count - 1) * space[axis] : 0);
        }

        /// <summary>
        /// How far an offset lies past an end; 0 within them, with loop or Unrestricted.
        /// </summary>
        private float Overshoot(float offset)
        {
            if (loop || movementType == MovementType.Unrestricted)
            {
                return 0;
            }
            return offset < 0 ? offset : Mathf.Max(0, offset - MaxOffset);
        }

        private float Keep(float offset)
        {
            return offset - Overshoot(offset);
        }

        private void MoveBy(float delta)
        {
            float offset = Offset + delta;
            SetOffset(movementType == MovementType.Clamped ? Keep(offset) : offset, false);
        }

        /// <summary>
        /// Moves the content (wrapped over one cycle with loop) and updates the items and the
        /// scrollbar; onValueChanged is raised when it moved.
        /// </summary>
        private void SetOffset(float offset, bool renderAll)
        {
            if (loop && Lines > 0)
            {
                float cycle = Lines * Pitch;
                offset = (offset % cycle + cycle) % cycle;
            }
            bool moved = offset != Offset;
            Vector2 position = content.anchoredPosition;
            if (Axis == 1)
            {
                position.y = offset;
            }
            else
            {
                position.x = -offset;
            }
            content.anchoredPosition = position;
            UpdateItems(renderAll);
            Scrollbar bar = Axis == 1 ? verticalBar : horizontalBar;
            if (bar != null)
            {
                settingBar = true;
                bar.size = Mathf.Clamp01(ViewLength / Length(Axis));
                bar.value = Axis == 1 ? verticalNormalizedPosition : horizontalNormalizedPosition;
                settingBar = false;
            }
            if (moved)
            {
                onValueChanged.Invoke(normalizedPosition);
            }
        }

        /// <summary>
        /// Gives item objects to the lines that overlap the viewport, reusing those of lines that
        /// left it, and scales them along the curve.
        /// </summary>
        private void UpdateItems(bool renderAll)
        {
            List<(int line, int slot)> wanted = new List<(int line, int slot)>();
            if (numItems > 0 && prefab != null)
            {
                float offset = Offset;
                int first = Mathf.FloorToInt((offset - LineStart(0) - itemSize[Axis]) / Pitch) + 1;
                int last = Mathf.CeilToInt((offset + ViewLength - LineStart(0)) / Pitch) - 1;
                if (!loop)
                {
                    first = Mathf.Clamp(first, 0, Lines);
                    last = Mathf.Clamp(last, -1, Lines - 1);
                }
                for (int line = first; line <= last; line++)
                {
                    for (int slot = 0; slot < Count; slot++)
                    {
                        if ((loop ? Wrap(line) : line) * Count + slot < numItems)
                        {
                            wanted.Add((line, slot));
                        }
                    }
                }
            }
            foreach ((int line, int slot) key in new List<(int line, int slot)>(shown.Keys))
            {
                if (!wanted.Contains(key))
                {
                    spare.Add(shown[key]);
                    shown.Remove(key);
                }
            }
            foreach ((int line, int slot) key in wanted)
            {
                if (shown.TryGetValue(key, out RectTransform item))
                {
                    if (renderAll)
                    {
                        Render(key, item);
                    }
                    continue;
                }
                if (spare.Count > 0)
                {
                    item = spare[spare.Count - 1];
                    spare.RemoveAt(spare.Count - 1);
                }
                else
                {
                    item = Instantiate(prefab, content);
                }
                shown[key] = item;
                item.gameObject.SetActive(true);
                Render(key, item);
            }
            foreach (RectTransform item in spare)
            {
                item.gameObject.SetActive(false);
            }
            if (scaleCurve)
            {
                foreach (KeyValuePair<(int line, int slot), RectTransform> pair in shown)
                {
                    float middle = LineStart(pair.Key.line) + itemSize[Axis] / 2 - Offset;
                    float scale = scaleAnimation.Evaluate(Mathf.Abs(middle - ViewLength / 2) / (ViewLength / 2));
                    pair.Value.localScale = new Vector3(scale, scale, pair.Value.localScale.z);
                }
            }
        }

        /// <summary>
        /// Places an item at its line and slot and renders it with its index.
        /// </summary>
        private void Render((int line, int slot) key, RectTransform item)
        {
            Vector2 position = new Vector2();
            int across = 1 - Axis;
            position[Axis] = LineStart(key.line);
            position[across] = (Axis == 1 ? margin.left : margin.top) + key.slot * (itemSize[across] + space[across]);
            position.y = -position.y;
            item.anchoredPosition = position;
            item.sizeDelta = itemSize;
            OnItemRander((loop ? Wrap(key.line) : key.line) * Count + key.slot, item);
        }

        /// <summary>
        /// Sets the content's size on an axis, and shows or hides that axis' scrollbar; with
        /// AutoHideAndExpandViewport a shown scrollbar takes its thickness and spacing from the
        /// viewport across the axis.
        /// </summary>
        private void Layout(int axis)
        {
            Vector2 size = content.sizeDelta;
            size[axis] = Length(axis);
            content.sizeDelta = size;
            Scrollbar bar = axis == 1 ? verticalBar : horizontalBar;
            if (bar == null)
            {
                return;
            }
            ScrollbarVisibility visibility = axis == 1 ? verticalScrollbarVisibility : horizontalScrollbarVisibility;
            bool show = visibility == ScrollbarVisibility.Permanent || Length(axis) > viewport.sizeDelta[axis];
            bar.gameObject.SetActive(show);
            bool shrink = show && visibility == ScrollbarVisibility.AutoHideAndExpandViewport;
            if (shrink != shrunk[axis])
            {
                shrunk[axis] = shrink;
                Vector2 view = viewport.sizeDelta;
                float room = ((RectTransform)bar.transform).sizeDelta[1 - axis] + (axis == 1 ? verticalScrollbarSpacing : horizontalScrollbarSpacing);
                view[1 - axis] += shrink ? -room : room;
                viewport.sizeDelta = view;
            }
        }

        private void OnScrollbarMoved(Scrollbar bar, float value)
        {
            if (!settingBar && bar == (Axis == 1 ? verticalBar : horizontalBar))
            {
                if (Axis == 1)
                {
                    verticalNormalizedPosition = value;
                }
                else
                {
                    horizontalNormalizedPosition = value;
                }
            }
        }
    }
}
