// Stand-in for Touch Controls Kit (TouchControlsKit): joystick, touchpad and button controls that a
// finger presses and lifts (the host's press and release). A control reacts only while isEnable. A
// finger on the joystick pushes it forward; a finger on the touchpad drags to the right.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace TouchControlsKit
{
    [System.Serializable]
    public class AxisEvent : UnityEvent<float, float> { }

    public abstract class ControllerBase : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool isEnable = true;
        /// <summary>Whether a finger is on the control.</summary>
        public bool isPressed { get; private set; }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!isEnable || isPressed)
                return;
            isPressed = true;
            Down();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!isPressed)
                return;
            isPressed = false;
            Up();
        }

        protected abstract void Down();
        protected abstract void Up();
    }

    public class TCKJoystick : ControllerBase
    {
        public Vector2 axes => isPressed && isEnable ? new Vector2(0, 1) : Vector2.zero;

        public AxisEvent downEvent = new AxisEvent();
        public AxisEvent upEvent = new AxisEvent();

        protected override void Down() => downEvent.Invoke(0, 0);
        protected override void Up() => upEvent.Invoke(0, 0);
    }

    public class TCKTouchpad : ControllerBase
    {
        public float sensitivity = 1;
        public Vector2 axes => isPressed && isEnable ? new Vector2(sensitivity, 0) : Vector2.zero;
        public AxisEvent downEvent = new AxisEvent();
        public AxisEvent upEvent = new AxisEvent();

        protected override void Down() => downEvent.Invoke(0, 0);
        protected override void Up() => upEvent.Invoke(0, 0);
    }

    public class TCKButton : ControllerBase
    {
        public UnityEvent downEvent = new UnityEvent();
        public UnityEvent upEvent = new UnityEvent();
        public UnityEvent clickEvent = new UnityEvent();

        protected override void Down() => downEvent.Invoke();

        protected override void Up()
        {
            upEvent.Invoke();
            clickEvent.Invoke();
        }
    }
}
