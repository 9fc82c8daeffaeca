/*
 * Gives a MonoBehaviour a size stored unscaled in localSize and centred on the object's pivot.
 * rect and size scale it by the transform's lossyScale and place it at the world position, and the
 * layouts and scroll views read these boxes. The editor draws the world box as a wire gizmo.
 */
using System;
using UnityEngine;

namespace XLayouts
{
    public class XItem : MonoBehaviour
    {
        public Action delegateOnSizeChange;
        public Vector2 localSize;

        /// <summary>
        /// Only changes made through this method fire delegateOnSizeChange; writing localSize
        /// directly does not.
        /// </summary>
        public void SetSize(Vector2 v)
        {
            localSize = v;
            if (delegateOnSizeChange != null)
            {
                delegateOnSizeChange();
            }
        }

        public Rect localRect
        {
            get{
                return new Rect(
                  -localSize.x / 2,
                  -localSize.y / 2,
                  localSize.x,
                  localSize.y
                );
            }
        }

        public Rect rect
        {
            get{
                return new Rect(
                    transform.position.x - size.x/2,
                    transform.position.y - size.y / 2,
                    size.x,
                    size.y
                );
            }
        }

        public Vector2 size
        {
            get{
                Vector3 lossyScale = this.transform.lossyScale;
                return new Vector2(
                    this.localSize.x * lossyScale.x,
                    this.localSize.y * lossyScale.y
                );
            }
        }

        void OnDrawGizmos()
        {
            Gizmos.DrawWireCube(transform.position, new Vector3(size.x,size.y,0));
        }
    }
}
