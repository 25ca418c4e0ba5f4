// Stand-in for UnityEngine.Transform (Unity engine): the hierarchy (parent, children, Find by
// path, foreach over children) and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentValue;
        private Vector3 localPositionValue = Vector3.zero;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;

        #region Hierarchy

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentValue == null ? this : parentValue.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentValue)
            {
                return;
            }
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            SceneData oldScene = gameObject.scene;

            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            if (newParent == null)
            {
                gameObject.ownScene = oldScene;
            }

            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = parentValue == null ? Vector3.one : parentValue.lossyScale;
                localScale = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                EngineLoop.ActivationChanged(gameObject, !wasActive);
            }
        }

        /// <summary>Finds a child, active or not, by name or by a path such as "a/b".</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part && !child.destroyed)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            // The loop runs over a copy taken at this point, so a foreach does not see children
            // added or removed inside it. Unity's enumerator reads the live children by index as
            // it goes.
            return new List<Transform>(children).GetEnumerator();
        }

        #endregion

        #region Position, rotation, scale

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotationValue.eulerAngles; }
            set { localRotationValue = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        /// <summary>
        /// Unity also lets right and up be set; here both are read-only.
        /// </summary>
        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
            return parentValue == null ? local : parentValue.TransformPoint(local);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentValue == null ? point : parentValue.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
            return new Vector3(Div(unrotated.x, localScaleValue.x), Div(unrotated.y, localScaleValue.y), Div(unrotated.z, localScaleValue.z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            LookAt(target.position, worldUp);
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(direction, worldUp);
            }
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        #endregion
    }
}
