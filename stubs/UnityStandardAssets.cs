// Stand-in for the engine maker's Standard Assets that src/ uses but does not hold: the on-screen
// joystick's input manager, the 2D platformer character and the 2D follow camera.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>Axes and buttons as the on-screen joystick sets them; the host sets them here.</summary>
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> down = new HashSet<string>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
        public static bool GetButtonDown(string name) => down.Contains(name);

        public static void SetAxis(string name, float value) => axes[name] = value;
        /// <summary>The button goes down in the next frame.</summary>
        public static void SetButtonDown(string name) => down.Add(name);

        internal static void EndFrame() => down.Clear();
        internal static void Clear() { axes.Clear(); down.Clear(); }
    }
}

namespace UnityStandardAssets._2D
{
    public class PlatformerCharacter2D : MonoBehaviour
    {
        public float maxSpeed = 10f;
        public float jumpForce = 400f;
        public float crouchSpeed = 0.36f;
        public Transform groundCheck;
        public LayerMask whatIsGround;

        public void Move(float move, bool crouch, bool jump)
        {
            var body = GetComponent<Rigidbody2D>();
            body.velocity = new Vector2(move * maxSpeed * (crouch ? crouchSpeed : 1f), body.velocity.y);
            if (move != 0f)
            {
                var s = transform.localScale;
                transform.localScale = new Vector3(move > 0f ? Mathf.Abs(s.x) : -Mathf.Abs(s.x), s.y, s.z);
            }
            if (jump && groundCheck != null && Physics2D.OverlapCircle(groundCheck.position, 0.2f, whatIsGround))
                body.AddForce(new Vector2(0f, jumpForce));
        }
    }

    /// <summary>Moves its object to the target's x and y each frame while enabled.</summary>
    public class Camera2DFollow : MonoBehaviour
    {
        public Transform target;

        void Update()
        {
            if (target != null) transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
