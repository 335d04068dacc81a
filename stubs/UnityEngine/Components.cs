// Stand-in for the Unity engine's built-in components: renderers, audio, particles and 2D physics,
// and the UI and event types. They keep state only (nothing is drawn or heard); only the members
// the game's scripts call, written from how they use them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.Host;

namespace UnityEngine
{
    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text;
    }

    public sealed class Animator : Behaviour
    {
        public float speed = 1;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        bool m_bPlaying;

        public bool isPlaying { get { return m_bPlaying; } }
        public void Play() { m_bPlaying = true; }
        public void Stop() { m_bPlaying = false; }
        public void PlayOneShot(AudioClip pClip, float volumeScale) { }
    }

    /// <summary>
    /// Plays from when it is enabled, or from Play, for its duration.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        public float duration = 1;
        public bool enableEmission = true;
        double m_dStartTime;

        internal override void OnEngineEnable() { m_dStartTime = Engine.ScaledTime; }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) ps.m_dStartTime = Engine.ScaledTime;
        }

        // False once the duration has passed since Play, for it and, with pWithChildren, its children.
        public bool IsAlive(bool withChildren)
        {
            if (withChildren) return GetComponentsInChildren<ParticleSystem>().Any(ps => ps.IsAlive(false));
            return Engine.ScaledTime - m_dStartTime < duration;
        }
    }

    public sealed class Rigidbody2D : Component { }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal Vector2 Center { get { return transform.position; } }

        // Half the box's size, or the circle's radius on both axes, scaled by the transform.
        internal abstract Vector2 Extents { get; }

        internal bool Contains(Vector2 p)
        {
            Vector2 _vExt = Extents, _vD = p - Center;
            if (this is CircleCollider2D) return _vD.magnitude <= _vExt.x;
            return Math.Abs(_vD.x) <= _vExt.x && Math.Abs(_vD.y) <= _vExt.y;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Extents, b = other.Extents, d = other.Center - Center;
            if (this is CircleCollider2D && other is CircleCollider2D) return d.magnitude < a.x + b.x;
            if (this is CircleCollider2D) return other.Overlaps(this);
            if (other is CircleCollider2D) {
                Vector2 _vNearest = new Vector2(Mathf.Clamp(d.x, -a.x, a.x), Mathf.Clamp(d.y, -a.y, a.y));
                return (d - _vNearest).magnitude < b.x;
            }
            return Math.Abs(d.x) < a.x + b.x && Math.Abs(d.y) < a.y + b.y;
        }

        // Distance along the ray to the shape, 0 inside it, or -1 for a miss.
        internal float Cast(Vector2 origin, Vector2 direction)
        {
            if (Contains(origin)) return 0;
            if (direction.magnitude == 0) return -1;
            Vector2 _vDir = direction / direction.magnitude, _vExt = Extents, _vO = origin - Center;
            if (this is CircleCollider2D) {
                float _fB = _vO.x * _vDir.x + _vO.y * _vDir.y, _fC = _vO.x * _vO.x + _vO.y * _vO.y - _vExt.x * _vExt.x;
                float _fDisc = _fB * _fB - _fC;
                float _fHit = _fDisc < 0 ? -1 : -_fB - (float)Math.Sqrt(_fDisc);
                return _fHit < 0 ? -1 : _fHit;
            }
            float _fNear = float.NegativeInfinity, _fFar = float.PositiveInfinity;
            float[] _arrO = { _vO.x, _vO.y }, _arrD = { _vDir.x, _vDir.y }, _arrE = { _vExt.x, _vExt.y };
            for (int i = 0; i < 2; i++) {
                if (_arrD[i] == 0) {
                    if (Math.Abs(_arrO[i]) > _arrE[i]) return -1;
                    continue;
                }
                float _fT1 = (-_arrE[i] - _arrO[i]) / _arrD[i], _fT2 = (_arrE[i] - _arrO[i]) / _arrD[i];
                _fNear = Math.Max(_fNear, Math.Min(_fT1, _fT2));
                _fFar = Math.Min(_fFar, Math.Max(_fT1, _fT2));
            }
            return _fNear <= _fFar && _fNear >= 0 ? _fNear : -1;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 Extents
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Extents
        {
            get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); return new Vector2(r, r); }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest collider along the ray that is not a trigger; one that holds the origin is at
        /// distance 0, and at equal distance the one nearer the camera (smaller z) wins.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D _hit = new RaycastHit2D();
            float _fBest = float.PositiveInfinity;
            foreach (Collider2D c in Engine.ActiveColliders()) {
                float _fDistance = c.isTrigger ? -1 : c.Cast(origin, direction);
                if (_fDistance < 0 || _fDistance > _fBest) continue;
                if (_fDistance == _fBest && c.transform.position.z >= _hit.collider.transform.position.z) continue;
                _fBest = _fDistance;
                _hit.collider = c;
            }
            return _hit;
        }

        // The collider under the pointer nearest the camera, for OnMouseDown.
        internal static Collider2D PointerTarget(Vector2 point)
        {
            return Engine.ActiveColliders().Where(c => c.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
        }

        internal static void Simulate() { Engine.UpdateTriggers(Engine.ActiveColliders().ToList()); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> m_listCall = new List<UnityAction>();
        public void AddListener(UnityAction call) { m_listCall.Add(call); }
        public void Invoke() { foreach (UnityAction call in m_listCall.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float m_fFillAmount = 1;

        // Kept within 0 to 1.
        public float fillAmount { get { return m_fFillAmount; } set { m_fFillAmount = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        // Listeners added from code are not copied with the object.
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
