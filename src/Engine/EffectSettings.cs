/*
 * Moves a projectile effect toward a target each frame and raises CollisionEnter on hits and
 * arrival. It then ends the effect by calling DestroyHandler and either recycling or deactivating
 * the object.
 */
using System;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 子弹命中时的信息
    /// </summary>
    public class CollisionInfo : EventArgs
    {
        /// <summary>
        /// Hit is filled for a raycast hit, and Target for a hit object or an arrival; when the
        /// target is lost, both stay empty.
        /// </summary>
        public RaycastHit Hit;
        public GameObject Target;
    }

    /// <summary>
    /// 子弹类特效：从当前位置飞向 Target，途中射线检测命中（可穿透），命中或到达时通知 CollisionEnter，然后结束
    /// </summary>
    public class EffectSettings : MonoBehaviour
    {
        public GameObject Target;
        /// <summary>飞行速度（米/秒）</summary>
        public float MoveSpeed = 20f;
        /// <summary>穿透：命中后继续飞到目标点</summary>
        public bool bHitThrough;
        /// <summary>检测命中的层</summary>
        public int LayerMask = -1;
        /// <summary>命中需要额外判断（CheckHitCondition）</summary>
        public bool IsNeedCheckHitCondition;
        public Func<RaycastHit, bool> CheckHitCondition;

        public event EventHandler<CollisionInfo> CollisionEnter;
        /// <summary>特效结束时调用</summary>
        public Action DestroyHandler;

        private bool finished;

        void OnEnable()
        {
            // Reset on enable so a pooled effect can fly again.
            finished = false;
        }

        void Update()
        {
            if (finished)
            {
                return;
            }
            if (Target == null)
            {
                // A lost target ends the flight with an empty CollisionInfo, which still raises
                // CollisionEnter.
                Finish(new CollisionInfo());
                return;
            }
            Vector3 pos = transform.position;
            Vector3 to = Target.transform.position;
            Vector3 diff = to - pos;
            float dis = diff.magnitude;
            float step = MoveSpeed * Time.deltaTime;
            // A near-zero distance skips the raycast, which divides by dis.
            if (dis > 0.0001f)
            {
                RaycastHit hit;
                // Only the segment covered this frame, min(step, dis), is tested; a missing
                // CheckHitCondition counts as a hit. Without bHitThrough, a hit ends the flight
                // with no arrival event.
                if (Physics.Raycast(pos, diff / dis, out hit, Mathf.Min(step, dis), LayerMask) && (!IsNeedCheckHitCondition || CheckHitCondition == null || CheckHitCondition(hit)))
                {
                    OnCollision(hit);
                    if (!bHitThrough)
                    {
                        Finish(null);
                        return;
                    }
                }
            }
            // MoveSpeed 20 and deltaTime 0.05 give step 1: at 0.8 m it lands on the target this
            // frame, and at 5 m it moves 1 m closer. The target's position is read each frame, so
            // a moving target is followed.
            if (dis <= step)
            {
                transform.position = to;
                Finish(new CollisionInfo { Target = Target });
                return;
            }
            transform.position = pos + diff / dis * step;
            transform.LookAt(to);
        }

        private void OnCollision(RaycastHit hit)
        {
            EventHandler<CollisionInfo> h = CollisionEnter;
            if (h != null)
            {
                h(this, new CollisionInfo { Hit = hit, Target = hit.transform != null ? hit.transform.gameObject : null });
            }
        }

        private void Finish(CollisionInfo arrive)
        {
            finished = true;
            if (arrive != null)
            {
                EventHandler<CollisionInfo> h = CollisionEnter;
                if (h != null)
                {
                    h(this, arrive);
                }
            }
            if (DestroyHandler != null)
            {
                Action act = DestroyHandler;
                // Cleared before the call so it runs only once, even if Finish is reached again.
                DestroyHandler = null;
                act();
            }
            EffectControl ec = GetComponent<EffectControl>();
            if (ec != null)
            {
                ec.Recycle();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
