/*
 * Places a UI effect under the object tagged Effect and destroys it when its sprite animation
 * ends. It then calls onEnd once.
 */
using UnityEngine;

public class UIEffectAnchor : MonoBehaviour
    {
        //callBack事件派发
        public delegate void OnEnd();

        public OnEnd onEnd;
        // Use this for initialization
        void Start()
        {
            // With no Effect-tagged object in the scene, the effect removes itself at once.
            if (GameObject.FindWithTag("Effect") == null)
            {
                Destroy(gameObject);
                return;
            }
            transform.parent = GameObject.FindWithTag("Effect").transform;
           
            //效果动画的回调函数，使用帧动画段做播放完毕后关闭
            GetComponentInChildren<NcSpriteAnimation>().SetCallBackEndAnimation(gameObject, "EffectEnd");
        }

    /// <summary>
    /// Set简称特效位置
    /// 特效挂接点
    /// </summary>
    /// <param name="mAnchor"> </param>
        public void SetPosition(GameObject mAnchor)
        {
            //获取特效挂接点得位置信息
            SetPosition(mAnchor.transform.position);
        }

        /// <summary>
        /// A Vector3 argument, including the anchor position from the overload above, is converted
        /// to Vector2 here. The stored position therefore has z set to 0.
        /// </summary>
        public void SetPosition(Vector2 vec)
        {
            transform.position  = vec;
        }
        

        /// <summary>
        /// Clearing onEnd after the call matters because Destroy disables the object, which runs
        /// OnDisable and enters this method again. The callback must not fire twice.
        /// </summary>
        void EffectEnd()
        {
            Destroy(gameObject);
            if (onEnd != null)
            {
                onEnd();
                onEnd = null;
            }
        }

        void OnDisable()
        {
            if (gameObject != null)
            {                
                EffectEnd();
            }
        }
    }
