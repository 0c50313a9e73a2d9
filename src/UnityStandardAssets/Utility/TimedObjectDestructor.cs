/*
 * Destroys its GameObject m_TimeOut seconds after Awake, and can detach its children first so they
 * outlive it.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField] private bool m_DetachChildren;
        [SerializeField] private float m_TimeOut = 1.0f;


        // Use this for initialization
        private void Awake()
        {
            // Invoke uses scaled time, so a timeScale of 0 holds off the destruction.
            Invoke("DestroyNow", m_TimeOut);
        }


        private void DestroyNow()
        {
            if (m_DetachChildren)
            {
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
